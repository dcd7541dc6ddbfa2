/*
 * Declares the messages of a field get-all exchange: two empty commands, and two responses that
 * carry either field ids or full Data records through EntityResponseGetAllBase. Data holds one
 * field of any kind, with the members of every kind nullable.
 */
using System;
using dalrimex.Bus.Saga;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core.Bus.Saga.Fields
{
	/// <summary>
	/// Groups the get-all messages for fields, as for forms and items; Data carries what
	/// FieldEvent.Created carries.
	/// </summary>
	public static class FieldGetAll
	{
		public sealed record IdsCommand; // Empty on purpose

		public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;

		public sealed record Command; // Empty on purpose

		public sealed record Response : EntityResponseGetAllBase<Data>;

		/// <summary>
		/// Implements IField, so MappingProfile maps it into the class that ClassByKind gives for
		/// its Kind.
		/// </summary>
		public sealed record Data : IField
		{
			public Guid Id { get; set; }

			public FieldKind Kind { get; set; }

			public Guid OperationId { get; set; }

			public string Key { get; set; } = string.Empty;

			public string Label { get; set; } = string.Empty;

			/// <summary>
			/// When left out of a message, these three stay empty strings, not null.
			/// </summary>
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

			/// <summary>
			/// Used only by the kinds that have them, such as Rows for a text area; the classes of
			/// other kinds lack these members.
			/// </summary>
			public int? Rows { get; set; }

			public string? Content { get; set; }

			public Orientation? Orientation { get; set; }

			public decimal? LowerBound { get; set; }

			public decimal? UpperBound { get; set; }

			public string CreatedBy { get; set; } = string.Empty;

			public DateTime CreatedAt { get; set; }

			public string? LastModifiedBy { get; set; } = string.Empty;

			public DateTime LastModifiedAt { get; set; }
		}
	}
}
