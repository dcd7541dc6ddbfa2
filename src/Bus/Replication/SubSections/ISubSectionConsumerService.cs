/*
 * Contract for applying subsection messages, covering single and batch add-or-update plus single
 * and batch removal by Guid.
 */
using dalrimex.CustomField.Core.Domain.SubSections;

namespace dalrimex.CustomField.Core.Bus.Replication.SubSections
{
    public interface ISubSectionConsumerService
    {
        Task<ISubSection> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : ISubSection;

        /// <summary>
        /// The batch form takes a data message over TData and returns created and updated
        /// subsections as two separate sequences.
        /// </summary>
        Task<(IEnumerable<ISubSection> created, IEnumerable<ISubSection> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : dalrimex.Bus.Contracts.IDataMessage<TData> where TData : ISubSection;

        Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

        Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
    }
}
