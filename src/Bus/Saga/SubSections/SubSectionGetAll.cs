using System;
using dalrimex.Bus.Saga;

namespace dalrimex.CustomField.Core.Bus.Saga.SubSections
{
	/// <summary>
	/// Groups the get-all messages for subsections, as for forms and items: ids only, or full Data
	/// records.
	/// </summary>
	public static class SubSectionGetAll
	{
		public sealed record IdsCommand; // Empty on purpose

		public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;

		public sealed record Command; // Empty on purpose

		public sealed record Response : EntityResponseGetAllBase<Data>;

		public sealed record Data : Domain.SubSections.ISubSection
		{
			public Guid Id { get; set; }

			public Guid OperationId { get; set; }

			public Guid SectionId { get; set; }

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
