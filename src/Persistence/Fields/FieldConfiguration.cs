/*
 * Source-generated regexes for field keys: one finds characters to replace, the other validates a
 * whole key.
 */
using System.Text.RegularExpressions;
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Core.Persistence.Fields;

public abstract partial class FieldConfiguration
{
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();

    /// <summary>
    /// The * quantifier also accepts an empty key.
    /// </summary>
    [GeneratedRegex(@"^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();
}
