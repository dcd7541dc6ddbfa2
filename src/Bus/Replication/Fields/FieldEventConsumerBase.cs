/*
 * Three nested MassTransit consumers turn field created, updated and deleted messages into calls
 * on IFieldConsumerService. Each receives a SagaBusContext for its base class and a consumer
 * service through its constructor. Each overrides Consume by passing the context and a delegate to
 * the base class's two-argument Consume. Created and Updated both call AddOrUpdateAsync with the
 * whole message, typed as IField. Deleted calls RemoveAsync with the message Id only and yields a
 * Boolean.
 */
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.Bus.Saga.Services;

namespace dalrimex.CustomField.Core.Bus.Replication.Fields
{

    /// <summary>
    /// Static holder only; the nested classes are the consumers, grouped by event kind.
    /// </summary>
    public static class FieldEventConsumerBase
    {
        public class Created : dalrimex.Bus.Replication.MessageConsumerBase<FieldEvent.Created, IField>
        {
            private readonly IFieldConsumerService _consumerService;

            public Created(SagaBusContext sagaBusContext, IFieldConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            /// <summary>
            /// The message's cancellation token is forwarded to the service call rather than a new
            /// one.
            /// </summary>
            public override Task<IField> Consume(MassTransit.ConsumeContext<FieldEvent.Created> context) =>
                base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }

        public class Updated : dalrimex.Bus.Replication.MessageConsumerBase<FieldEvent.Updated, IField>
        {
            private readonly IFieldConsumerService _consumerService;

            public Updated(SagaBusContext sagaBusContext, IFieldConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            public override Task<IField> Consume(MassTransit.ConsumeContext<FieldEvent.Updated> context) =>
                base.Consume(context, ctx => _consumerService.AddOrUpdateAsync(ctx.Message, ctx.CancellationToken));
        }

        public class Deleted : dalrimex.Bus.Replication.MessageConsumerBase<FieldEvent.Deleted, Boolean>
        {
            private readonly IFieldConsumerService _consumerService;

            public Deleted(SagaBusContext sagaBusContext, IFieldConsumerService consumerService) : base(sagaBusContext)
            {
                _consumerService = consumerService;
            }

            /// <summary>
            /// Only the Id is read from the Deleted message here.
            /// </summary>
            public override Task<Boolean> Consume(MassTransit.ConsumeContext<FieldEvent.Deleted> context) =>
                base.Consume(context, ctx => _consumerService.RemoveAsync(ctx.Message.Id, ctx.CancellationToken));
        }
    }
    
}
