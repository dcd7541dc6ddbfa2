namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// A switch field; it has only the members every field has.
/// </summary>
public interface ISwitch : IFieldBasic
{
}
