/*
 * A list option shaped like the common element but without display configuration, tied to its list
 * through FieldListId.
 */
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.Items;

public interface IItem : IKey, IExternalReference, IAuditable
{
    Guid Id { get; set; }
    Guid OperationId { get; set; }
    string Label { get; set; }
    ushort Order { get; set; }
    Guid FieldListId { get; set; }
}
