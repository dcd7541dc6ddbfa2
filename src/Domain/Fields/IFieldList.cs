namespace dalrimex.CustomField.Core.Domain.Fields;

/// <summary>
/// A field whose value is chosen from its list of items.
/// </summary>
public interface IFieldList : IField
{
}
