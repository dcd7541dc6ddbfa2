using System;
using dalrimex.Bus.Saga;
using dalrimex.CustomField.Core.Domain.Sections;

namespace dalrimex.CustomField.Core.Bus.Saga.Sections
{
	/// <summary>
	/// Groups the get-all messages for sections, as for forms and items: ids only, or full Data
	/// records.
	/// </summary>
	public static class SectionGetAll
	{
		public sealed record IdsCommand; // Empty on purpose

		public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;

		public sealed record Command; // Empty on purpose

		public sealed record Response : EntityResponseGetAllBase<Data>;

		public sealed record Data : ISection
		{
			public Guid Id { get; set; }

			public Guid OperationId { get; set; }

			public Guid FormId { get; set; }

			public string Key { get; set; } = string.Empty;

			public string Label { get; set; } = string.Empty;

			public ushort Order { get; set; }

			public string? DisplayConfiguration { get; set; }

			public string? ExternalReference { get; set; }

			public string CreatedBy { get; set; } = string.Empty;

			public DateTime CreatedAt { get; set; }

			public string? LastModifiedBy { get; set; } = string.Empty;

			public DateTime LastModifiedAt { get; set; }
		}
	}
}
