namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// A checkbox field; it has only the members every field has.
/// </summary>
public interface ICheckBox : IFieldBasic
{
}
