namespace dalrimex.CustomField.Core.Domain.Fields;

/// <summary>
/// A field that only shows content and holds no value.
/// </summary>
public interface ILabel : IField
{
}
