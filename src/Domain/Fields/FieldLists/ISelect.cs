namespace dalrimex.CustomField.Core.Domain.Fields.FieldLists;

/// <summary>
/// A select field; it has only the members every list field has.
/// </summary>
public interface ISelect : IFieldList
{
}
