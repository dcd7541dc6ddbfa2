// Stand-in for the maker's packages dalrimex.Bus.Contracts and dalrimex.Bus.Saga.Contracts, which
// no registry serves: only the members that this library calls.
namespace dalrimex.Bus.Contracts
{
    /// <summary>A message that carries a sequence of data records.</summary>
    public interface IDataMessage<TData>
    {
        IEnumerable<TData> Data { get; }
    }
}

namespace dalrimex.Bus.Saga.Contracts
{
    /// <summary>Base of the messages by which a service announces that it is up.</summary>
    public record IsUpCommand;
}
