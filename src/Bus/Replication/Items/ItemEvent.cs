/*
 * Defines the three item replication messages, grouped under one static class. Created and Updated
 * carry the same full set of item fields and implement IItem. Deleted carries only the item Id and
 * an OperationId.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Services;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.CustomField.Core.Domain.Items;
using MassTransit;

namespace dalrimex.CustomField.Core.Bus.Replication.Items;

public static class ItemEvent
{
    /// <summary>
    /// Because this record implements IItem, a consumer can pass the received message itself to a
    /// service that expects an item, without mapping it to another type.
    /// </summary>
    public record Created : IItem
    {
        public required Guid Id { get; set; }
        
        public required Guid OperationId { get; set; }
        
        public required string Key { get; set; } = string.Empty;

        public required string Label { get; set; } = string.Empty;

        /// <summary>
        /// Order is a ushort, so it only holds values from 0 to 65535.
        /// </summary>
        public required ushort Order { get; set; }

        public required Guid FieldListId { get; set; }
        
        /// <summary>
        /// ExternalReference is the only nullable field and is not required, so senders may leave
        /// it unset.
        /// </summary>
        public string? ExternalReference { get; set; }
        
        public string CreatedBy { get; set; } = string.Empty;

        public DateTime CreatedAt { get; set; }
        
        public string LastModifiedBy { get; set; } = string.Empty;
        
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Updated has exactly the members of Created, so a change to one should be mirrored in the
    /// other to keep both messages in the same shape.
    /// </summary>
    public record Updated : IItem
    {
        public required Guid Id { get; set; }
        
        public required Guid OperationId { get; set; }
        
        public required string Key { get; set; } = string.Empty;

        public required string Label { get; set; } = string.Empty;

        public required ushort Order { get; set; }

        public required Guid FieldListId { get; set; }
        
        public string? ExternalReference { get; set; }
        
        public string CreatedBy { get; set; } = string.Empty;

        public DateTime CreatedAt { get; set; }
        
        public string LastModifiedBy { get; set; } = string.Empty;
        
        public DateTime LastModifiedAt { get; set; }
    }

    /// <summary>
    /// Deleted holds no item fields; a removal sends only the identifier and OperationId.
    /// </summary>
    public record Deleted
    {
        public required Guid Id { get; set; }
        
        public required Guid OperationId { get; set; }
    }
}
