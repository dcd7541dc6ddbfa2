/*
 * Message contracts for fetching every form: IdsCommand and IdsResponse carry identifiers only,
 * while Command and Response carry full Data records; both responses share one generic base and
 * differ only in element type.
 */
using System;
using dalrimex.Bus.Saga;
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core.Bus.Saga.Forms
{
	public static class FormGetAll
	{
		/// <summary>
		/// Has no members, so the request names no filter.
		/// </summary>
		public sealed record IdsCommand; // Empty on purpose

		public sealed record IdsResponse : EntityResponseGetAllBase<Guid>;

		public sealed record Command; // Empty on purpose

		public sealed record Response : EntityResponseGetAllBase<Data>;

		public sealed record Data : IForm
		{
			public Guid Id { get; set; } = default!;

			public Guid OperationId { get; set; } = default!;

			public Scope Scope { get; set; } = default!;

			public string Label { get; set; } = string.Empty;

			public string Key { get; set; } = string.Empty;

			public ushort Order { get; set; } = default!;

			/// <summary>
			/// Unlike the other string properties, this one defaults to null through default!, not
			/// to string.Empty.
			/// </summary>
			public string DisplayConfiguration { get; set; } = default!;
			
			public string? ExternalReference { get; set; } = default!;

			public string CreatedBy { get; set; } = string.Empty;

			public DateTime CreatedAt { get; set; } = default!;

			public string LastModifiedBy { get; set; } = string.Empty;

			public DateTime LastModifiedAt { get; set; } = default!;
		}
	}
}
