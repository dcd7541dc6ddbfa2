/*
 * Source-generated regex that matches any single character other than a letter, digit, underscore
 * or hyphen.
 */
using System.Text.RegularExpressions;

namespace dalrimex.CustomField.Core.Persistence;

public abstract partial class FormConfiguration
{
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();
}
