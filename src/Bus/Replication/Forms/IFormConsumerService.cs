/*
 * Contract for applying form messages, covering single and batch add-or-update plus single and
 * batch removal by Guid.
 */
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core.Bus.Replication.Forms
{
    public interface IFormConsumerService
    {
        Task<IForm> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : IForm;

        /// <summary>
        /// The batch form takes a data message over TData and returns created and updated forms as
        /// two separate sequences.
        /// </summary>
        Task<(IEnumerable<IForm> created, IEnumerable<IForm> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : dalrimex.Bus.Contracts.IDataMessage<TData> where TData : IForm;

        Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

        Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
    }
}
