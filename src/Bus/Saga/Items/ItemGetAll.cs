/*
 * Message contracts for fetching every item, in the same shape as the form contracts: IdsCommand
 * and IdsResponse carry identifiers only, while Command and Response carry full Data records.
 */
using System;
using dalrimex.Bus.Saga;
using dalrimex.CustomField.Core.Domain.Items;

namespace dalrimex.CustomField.Core.Bus.Saga.Items
{
	public static class ItemGetAll
	{
		public sealed record IdsCommand; // Empty on purpose

		public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;

		public sealed record Command; // Empty on purpose

		public sealed record Response : EntityResponseGetAllBase<Data>;

		/// <summary>
		/// Mutable record implementing IItem. Unset Guid properties stay Guid.Empty and timestamps
		/// stay DateTime.MinValue, because default! only silences nullability warnings.
		/// </summary>
		public sealed record Data : IItem
		{
			public Guid Id { get; set; } = default!;

			public Guid OperationId { get; set; } = default!;

			public string Key { get; set; } = string.Empty;

			public string Label { get; set; } = string.Empty;

			public ushort Order { get; set; } = default!;

			public Guid FieldListId { get; set; } = default!;
			
			public string? ExternalReference { get; set; } = default!;

			public string CreatedBy { get; set; } = string.Empty;

			public DateTime CreatedAt { get; set; } = default!;

			public string LastModifiedBy { get; set; } = string.Empty;

			public DateTime LastModifiedAt { get; set; } = default!;
		}
	}
}
