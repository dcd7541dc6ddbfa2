/*
 * Common members that forms, sections, subsections and fields all inherit, including ids, label, a
 * ushort order and an optional display configuration.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.Common;

public interface ICustomFieldElement : IKey, IExternalReference, IAuditable
{
    Guid Id { get; set; }
    Guid OperationId { get; set; }
    string Label { get; set; }
    ushort Order { get; set; }
    string? DisplayConfiguration { get; set; }
}
