/*
 * Gives items the same two key regexes as forms: one finds single disallowed characters, and the
 * other checks that a whole key contains only allowed ones.
 */
using System.Text.RegularExpressions;

namespace dalrimex.CustomField.Core.Persistence;

public abstract partial class ItemConfiguration
{
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();

    [GeneratedRegex(@"^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();

    protected ItemConfiguration() { }
}
