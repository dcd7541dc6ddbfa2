/*
 * A field definition adds to the common element its kind, optional placeholder, tooltip and legend
 * texts, three scope settings and the Guid of its owning subsection.
 */
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.Fields;

public interface IField : ICustomFieldElement, IKey, IExternalReference, IAuditable
{
    FieldKind Kind { get; set; }
    string? PlaceHolder { get; set; }
    string? Tooltip { get; set; }
    string? Legend { get; set; }
    DisplayScope DisplayScope { get; set; }
    RequiredScope Required { get; set; }
    Guid SubSectionId { get; set; }
    /// <summary>
    /// Read-only has no back-office-only value, unlike the required and display scopes.
    /// </summary>
    public ReadOnlyScope IsReadOnly { get; set; }
}
