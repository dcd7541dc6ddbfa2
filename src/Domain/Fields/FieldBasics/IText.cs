namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// A text field; it has only the members every field has.
/// </summary>
public interface IText : IFieldBasic
{
}
