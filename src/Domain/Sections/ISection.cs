/*
 * A section is a common element linked to its form by FormId.
 */
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.Sections;

public interface ISection : ICustomFieldElement, IKey, IExternalReference, IAuditable
{
    Guid FormId { get; set; }
}
