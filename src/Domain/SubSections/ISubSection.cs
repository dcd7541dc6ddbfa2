/*
 * A subsection is a common element linked to its section by SectionId; fields point here through
 * SubSectionId.
 */
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.SubSections;

public interface ISubSection : ICustomFieldElement, IKey, IExternalReference, IAuditable
{
    Guid SectionId { get; set; }
}
