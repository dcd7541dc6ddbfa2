/*
 * Contract for applying item messages, covering single and batch add-or-update plus single and
 * batch removal by Guid.
 */
using dalrimex.CustomField.Core.Domain.Items;

namespace dalrimex.CustomField.Core.Bus.Replication.Items
{
    public interface IItemConsumerService
    {
        Task<IItem> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : IItem;

        /// <summary>
        /// The batch form takes a data message over TData and returns created and updated items as
        /// two separate sequences.
        /// </summary>
        Task<(IEnumerable<IItem> created, IEnumerable<IItem> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : dalrimex.Bus.Contracts.IDataMessage<TData> where TData : IItem;

        Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

        Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
    }
}
