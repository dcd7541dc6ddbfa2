namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// A date field; it has only the members every field has.
/// </summary>
public interface IDate : IFieldBasic
{
}
