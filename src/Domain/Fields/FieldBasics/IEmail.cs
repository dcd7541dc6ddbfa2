namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// An email field; it has only the members every field has.
/// </summary>
public interface IEmail : IFieldBasic
{
}
