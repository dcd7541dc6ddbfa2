namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// An hour field; it has only the members every field has.
/// </summary>
public interface IHour : IFieldBasic
{
}
