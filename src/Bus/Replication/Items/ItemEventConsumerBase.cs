/*
 * Binds each item replication message to a consumer that passes it to IItemConsumerService inside
 * the base class's Consume wrapper, given the SagaBusContext. Created and Updated both call
 * AddOrUpdateAsync and so are handled identically. Deleted calls RemoveAsync with the item Id.
 */
using dalrimex.Bus.Replication;
using dalrimex.Bus.Saga.Services;
using dalrimex.CustomField.Core.Domain.Items;
using MassTransit;

namespace dalrimex.CustomField.Core.Bus.Replication.Items;

public static class ItemEventConsumerBase
{
    public class Created(
        SagaBusContext sagaBusContext,
        IItemConsumerService consumerService
    ) : MessageConsumerBase<ItemEvent.Created, IItem>(sagaBusContext)
    {
        /// <summary>
        /// The message is passed directly as the IItem, with the context's cancellation token; the
        /// trailing ! suppresses the nullable warning on the returned task.
        /// </summary>
        public override Task<IItem?> Consume(ConsumeContext<ItemEvent.Created> context)
            => Consume(context, (ctx) => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken)!);
    }

    public class Updated(
        SagaBusContext sagaBusContext,
        IItemConsumerService consumerService
    ) : MessageConsumerBase<ItemEvent.Updated, IItem>(sagaBusContext)
    {
        public override Task<IItem?> Consume(ConsumeContext<ItemEvent.Updated> context)
            => Consume(context, (ctx) => consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken)!);
    }

    public class Deleted(
        SagaBusContext sagaBusContext,
        IItemConsumerService consumerService
    ) : MessageConsumerBase<ItemEvent.Deleted, bool>(sagaBusContext)
    {
        /// <summary>
        /// Only the message Id reaches RemoveAsync, and its bool result becomes the consumer's
        /// result.
        /// </summary>
        public override Task<bool> Consume(ConsumeContext<ItemEvent.Deleted> context)
            => Consume(context, (ctx) => consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken)!);
    }
}
