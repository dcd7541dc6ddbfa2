/*
 * Contract for applying field messages, covering single and batch add-or-update plus single and
 * batch removal by Guid.
 */
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Core.Bus.Replication.Fields
{
    public interface IFieldConsumerService
    {
        Task<IField> AddOrUpdateAsync<TMessage>(TMessage message, CancellationToken cancellationToken) where TMessage : IField;

        /// <summary>
        /// The batch form takes a data message over TData and returns created and updated fields as
        /// two separate sequences.
        /// </summary>
        Task<(IEnumerable<IField> created, IEnumerable<IField> updated)> AddOrUpdateRangeAsync<TMessage, TData>(TMessage message, CancellationToken cancellationToken) where TMessage : dalrimex.Bus.Contracts.IDataMessage<TData> where TData : IField;

        Task<bool> RemoveAsync(Guid id, CancellationToken cancellationToken);

        Task<bool> RemoveRangeAsync(IEnumerable<Guid> ids, CancellationToken cancellationToken);
    }
}
