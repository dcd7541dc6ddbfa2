/*
 * Checks the key rules without a database. Each entity configuration's match pattern must accept
 * and reject the same sample keys, and its replace pattern must turn the disallowed characters
 * into underscores. The tests also check that the field-kind catalogue covers every FieldKind and
 * sorts kinds into its lists.
 */
using System.Text.RegularExpressions;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Persistence;
using dalrimex.CustomField.Core.Persistence.Fields;
using CustomFieldCatalogue = dalrimex.CustomField.Core.CustomField;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// The key rules of the configurations and the field-kind catalogue; no database needed.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Pairs each configuration's match-pattern factory with its replace-pattern factory, so the
    /// theory runs five times, once per pair.
    /// </summary>
    public static TheoryData<Func<Regex>, Func<Regex>> KeyRules => new()
    {
        { FormConfiguration.KeyRegex, FormConfiguration.KeyReplaceRegex },
        { SectionConfiguration.KeyRegex, SectionConfiguration.KeyReplaceRegex },
        { SubSectionConfiguration.KeyRegex, SubSectionConfiguration.KeyReplaceRegex },
        { ItemConfiguration.KeyRegex, ItemConfiguration.KeyReplaceRegex },
        { FieldConfiguration.KeyRegex, FieldConfiguration.KeyReplaceRegex },
    };

    [Theory]
    [MemberData(nameof(KeyRules))]
    public void Key_rules_accept_letters_digits_underscore_and_dash_and_replace_the_rest(Func<Regex> keyRegex, Func<Regex> keyReplaceRegex)
    {
        Assert.Matches(keyRegex(), "Contact_details-2");
        Assert.DoesNotMatch(keyRegex(), "my key!");
        // The space and the exclamation mark are each replaced by one underscore, so "my key!"
        // becomes "my_key_" while the letters stay unchanged.
        Assert.Equal("my_key_", keyReplaceRegex().Replace("my key!", "_"));
    }

    [Fact]
    public void The_catalogue_names_every_kind_and_sorts_them_into_lists()
    {
        // Both sides are ordered before comparing, so only the set of kinds counts; a FieldKind
        // without a catalogue entry fails here.
        Assert.Equal(Enum.GetValues<FieldKind>().Order(), CustomFieldCatalogue.FieldTypesByFieldKind.Keys.Order());
        // These three lists are compared as sequences, so the order of their entries is checked
        // too.
        Assert.Equal([FieldKind.Radio, FieldKind.Select], CustomFieldCatalogue.FieldKindList);
        Assert.Equal([FieldKind.Html], CustomFieldCatalogue.WithoutValueFieldKinds);
        Assert.Equal([FieldKind.Date, FieldKind.Hour], CustomFieldCatalogue.FieldKindToTicks);
    }
}
