/*
 * Defines three plain data records, grouped under one static class, that describe a field being
 * created, updated or deleted. Created and Updated carry the same settable properties and both
 * implement IField, so code that accepts IField can take either one. Deleted carries only two
 * identifiers. Being records, instances compare equal when all their property values match, not by
 * reference.
 */
using System;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.CustomField.Core.Domain.SubSections;

namespace dalrimex.CustomField.Core.Bus.Replication.Fields;

public static class FieldEvent
{
    /// <summary>
    /// Holds a full field snapshot. Key, Label, PlaceHolder, Tooltip, Legend, CreatedBy and
    /// LastModifiedBy start as empty strings rather than null, while the other nullable members
    /// stay null until set.
    /// </summary>
    public record Created : IField
    {
        public Guid Id { get; set; }
        public FieldKind Kind { get; set; }
        public Guid OperationId { get; set; }
        public string? Key { get; set; } = string.Empty;
        public string? Label { get; set; } = string.Empty;
        public string? PlaceHolder { get; set; } = string.Empty;
        public string? Tooltip { get; set; } = string.Empty;
        public string? Legend { get; set; } = string.Empty;
        /// <summary>
        /// Being ushort, Order ranges from 0 to 65535 and cannot hold a negative position.
        /// </summary>
        public ushort Order { get; set; }
        public RequiredScope Required { get; set; }
        public DisplayScope DisplayScope { get; set; }
        public Guid SubSectionId { get; set; }
        public ReadOnlyScope IsReadOnly { get; set; }
        public string? DisplayConfiguration { get; set; }
        public string? ExternalReference { get; set; }
        public int? Rows { get; set; }
        public string? Content { get; set; }
        public Orientation? Orientation { get; set; }
        /// <summary>
        /// Both bounds are optional, and nothing in this record checks that LowerBound is at most
        /// UpperBound.
        /// </summary>
        public decimal? LowerBound { get; set; }
        public decimal? UpperBound { get; set; }
        // Auditable
        public string? CreatedBy { get; set; } = string.Empty;
        /// <summary>
        /// An unset CreatedAt keeps the DateTime default, DateTime.MinValue.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public string? LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
    /// <summary>
    /// Mirrors Created property for property, so changing one shape without the other breaks their
    /// interchangeability as IField.
    /// </summary>
    public record Updated : IField
    {
        public Guid Id { get; set; }
        public FieldKind Kind { get; set; }
        public Guid OperationId { get; set; }
        public string? Key { get; set; } = string.Empty;
        public string? Label { get; set; } = string.Empty;
        public string? PlaceHolder { get; set; } = string.Empty;
        public string? Tooltip { get; set; } = string.Empty;
        public string? Legend { get; set; } = string.Empty;
        public ushort Order { get; set; }
        public RequiredScope Required { get; set; }
        public DisplayScope DisplayScope { get; set; }
        public Guid SubSectionId { get; set; }
        public ReadOnlyScope IsReadOnly { get; set; }
        public string? DisplayConfiguration { get; set; }
        public string? ExternalReference { get; set; }
        public int? Rows { get; set; }
        public string? Content { get; set; }
        public Orientation? Orientation { get; set; }
        public decimal? LowerBound { get; set; }
        public decimal? UpperBound { get; set; }
        // Auditable
        public string? CreatedBy { get; set; } = string.Empty;
        public DateTime CreatedAt { get; set; }
        public string? LastModifiedBy { get; set; } = string.Empty;
        public DateTime LastModifiedAt { get; set; }
    }
    /// <summary>
    /// Does not implement IField and has no Kind or audit data, so only Id and OperationId identify
    /// the removal.
    /// </summary>
    public record Deleted
    {
        public Guid Id { get; set; }
        public Guid OperationId { get; set; }
    }
}
