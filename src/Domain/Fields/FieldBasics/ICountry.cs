namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// A country field; it has only the members every field has.
/// </summary>
public interface ICountry : IFieldBasic
{
}
