// Stand-in for the maker's package dalrimex.Core.Interfaces.Entity, which no registry serves:
// only the members that this library calls.
namespace dalrimex.Core.Interfaces.Entity;

public interface IKey
{
    string Key { get; set; }
}

public interface IExternalReference
{
    string? ExternalReference { get; set; }
}

public interface IAuditable
{
    string CreatedBy { get; set; }
    DateTime CreatedAt { get; set; }
    string? LastModifiedBy { get; set; }
    DateTime LastModifiedAt { get; set; }
}
