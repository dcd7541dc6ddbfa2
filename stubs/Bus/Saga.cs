// Stand-in for the maker's packages dalrimex.Bus.Saga, dalrimex.Bus.Saga.Services and
// dalrimex.Bus.Saga.Persistence.Base, which no registry serves: only the members that this library
// calls, on MassTransit's own state-machine types.
using dalrimex.Bus.Contracts;
using MassTransit;

namespace dalrimex.Bus.Saga
{
    /// <summary>The answer to a get-all command: the records it carries.</summary>
    public abstract record EntityResponseGetAllBase<T> : IDataMessage<T>
    {
        public IEnumerable<T> Data { get; init; } = [];
    }

    /// <summary>The instance of a sync saga.</summary>
    public class SagaState : SagaStateMachineInstance
    {
        public Guid CorrelationId { get; set; }
        public string CurrentState { get; set; } = string.Empty;
    }
}

namespace dalrimex.Bus.Saga.Services
{
    /// <summary>The bus context handed to every event consumer; it carries nothing here.</summary>
    public class SagaBusContext;
}

namespace dalrimex.Bus.Saga.Persistence.Base
{
    /// <summary>
    /// A state-machine activity whose Execute hands on to the next behavior; derived activities do
    /// their work around that call.
    /// </summary>
    public abstract class ActivityBase<TSaga, TMessage> : IStateMachineActivity<TSaga, TMessage>
        where TSaga : class, SagaStateMachineInstance
        where TMessage : class
    {
        public virtual Task Execute(BehaviorContext<TSaga, TMessage> context, IBehavior<TSaga, TMessage> next)
            => next.Execute(context);

        public Task Faulted<TException>(BehaviorExceptionContext<TSaga, TMessage, TException> context,
            IBehavior<TSaga, TMessage> next) where TException : Exception
            => next.Faulted(context);

        public void Probe(ProbeContext context) => context.CreateScope(GetType().Name);

        public void Accept(StateMachineVisitor visitor) => visitor.Visit(this);
    }
}
