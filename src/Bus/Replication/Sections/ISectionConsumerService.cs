/*
 * Contract for applying section messages, covering single and batch add-or-update plus single and
 * batch removal by Guid.
 */
using dalrimex.CustomField.Core.Domain.Sections;

namespace dalrimex.CustomField.Core.Bus.Replication.Sections
{
    public interface ISectionConsumerService
    {
        Task<ISection> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : ISection;

        /// <summary>
        /// The batch form takes a data message over TData and returns created and updated sections
        /// as two separate sequences.
        /// </summary>
        Task<(IEnumerable<ISection> created, IEnumerable<ISection> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : dalrimex.Bus.Contracts.IDataMessage<TData> where TData : ISection;

        Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

        Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
    }
}
