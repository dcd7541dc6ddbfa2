namespace dalrimex.CustomField.Core.Domain.Fields;

/// <summary>
/// A field that holds a single value.
/// </summary>
public interface IFieldBasic : IField
{
}
