/*
 * Source-generated regex that matches a whole string made only of letters, digits, underscores and
 * hyphens, including the empty string.
 */
using System.Text.RegularExpressions;

namespace dalrimex.CustomField.Core.Persistence;

public abstract partial class FormConfiguration
{
    [GeneratedRegex(@"^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();
}
