/*
 * Declares the entity classes the library stores: forms, sections, subsections, items, and one
 * class per field kind. Form, Section, SubSection and Field share Element's members, while Item
 * has its own, without DisplayConfiguration and with a FieldListId. Field.ClassByKind ties each
 * FieldKind to its class. The mapping uses it to pick the class a message becomes, and the EF
 * model uses it for the discriminator values.
 */
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Fields.Labels;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.CustomField.Core.Domain.Items;
using dalrimex.CustomField.Core.Domain.Sections;
using dalrimex.CustomField.Core.Domain.SubSections;

namespace dalrimex.CustomField.Example;

/// <summary>
/// The members that forms, sections, subsections and fields share.
/// </summary>
public abstract class Element : ICustomFieldElement
{
    public Guid Id { get; set; }
    public Guid OperationId { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Label { get; set; } = string.Empty;
    /// <summary>
    /// A ushort, so an order runs from 0 to 65535; Program sorts every table by it.
    /// </summary>
    public ushort Order { get; set; }
    public string? DisplayConfiguration { get; set; }
    public string? ExternalReference { get; set; }
    public string CreatedBy { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public string? LastModifiedBy { get; set; }
    public DateTime LastModifiedAt { get; set; }
}

public class Form : Element, IForm
{
    public Scope Scope { get; set; }
}

public class Section : Element, ISection
{
    /// <summary>
    /// The parent form; subsections point to sections through SectionId and fields to subsections
    /// through SubSectionId.
    /// </summary>
    public Guid FormId { get; set; }
}

public class SubSection : Element, ISubSection
{
    public Guid SectionId { get; set; }
}

public class Item : IItem
{
    public Guid Id { get; set; }
    public Guid OperationId { get; set; }
    public string Key { get; set; } = string.Empty;
    public string Label { get; set; } = string.Empty;
    public ushort Order { get; set; }
    public Guid FieldListId { get; set; }
    public string? ExternalReference { get; set; }
    public string CreatedBy { get; set; } = string.Empty;
    public DateTime CreatedAt { get; set; }
    public string? LastModifiedBy { get; set; }
    public DateTime LastModifiedAt { get; set; }
}

/// <summary>
/// The columns every field kind shares; each kind is a class of its own in the one "Field" table,
/// told apart by Kind.
/// </summary>
public abstract class Field : Element, IField
{
    /// <summary>
    /// The class of each kind: the one here that implements the interface the library's catalogue
    /// names for that kind.
    /// </summary>
    public static readonly IReadOnlyDictionary<FieldKind, Type> ClassByKind =
        Core.CustomField.FieldTypesByFieldKind.ToDictionary(x => x.Key,
            x => typeof(Field).Assembly.GetTypes().Single(t => !t.IsAbstract && x.Value.IsAssignableFrom(t)));

    /// <summary>
    /// Stored as the discriminator of the one Field table, so it must name the kind of the object's
    /// own class; MappingProfile keeps the two in step by creating the object from Kind.
    /// </summary>
    public FieldKind Kind { get; set; }
    public string? PlaceHolder { get; set; }
    public string? Tooltip { get; set; }
    public string? Legend { get; set; }
    public DisplayScope DisplayScope { get; set; }
    public RequiredScope Required { get; set; }
    public Guid SubSectionId { get; set; }
    public ReadOnlyScope IsReadOnly { get; set; }
}

/// <summary>
/// Each concrete class here must be the only non-abstract class in the assembly that implements its
/// kind's interface: ClassByKind finds it with Single, which throws on none or two and so fails
/// Field's type initializer.
/// </summary>
public class CheckBoxField : Field, ICheckBox;

public class CountryField : Field, ICountry;

public class DateField : Field, IDate;

public class HourField : Field, IHour;

public class EmailField : Field, IEmail;

public class TextField : Field, IText;

public class SelectField : Field, ISelect;

/// <summary>
/// NumericField and IntegerField carry the same pair of bounds, each null where no bound is given.
/// </summary>
public class NumericField : Field, INumeric
{
    public decimal? LowerBound { get; set; }
    public decimal? UpperBound { get; set; }
}

public class IntegerField : Field, IInteger
{
    public decimal? LowerBound { get; set; }
    public decimal? UpperBound { get; set; }
}

public class TextAreaField : Field, ITextArea
{
    public int Rows { get; set; }
}

public class HtmlField : Field, IHtml
{
    public string Content { get; set; } = string.Empty;
}

public class RadioField : Field, IRadio
{
    public Orientation Orientation { get; set; }
}
