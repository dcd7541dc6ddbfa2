// Stand-in for the maker's package dalrimex.Bus.Replication, which no registry serves: only the
// members that this library calls, as a MassTransit consumer.
using dalrimex.Bus.Saga.Services;
using MassTransit;

namespace dalrimex.Bus.Replication;

/// <summary>
/// A MassTransit consumer of TMessage whose Consume runs the given work and returns its result.
/// </summary>
public abstract class MessageConsumerBase<TMessage, TResult> : IConsumer<TMessage>
    where TMessage : class
{
    protected MessageConsumerBase(SagaBusContext sagaBusContext)
    {
    }

    public abstract Task<TResult?> Consume(ConsumeContext<TMessage> context);

    protected async Task<TResult?> Consume(ConsumeContext<TMessage> context,
        Func<ConsumeContext<TMessage>, Task<TResult>> work)
        => await work(context);

    Task IConsumer<TMessage>.Consume(ConsumeContext<TMessage> context) => Consume(context);
}
