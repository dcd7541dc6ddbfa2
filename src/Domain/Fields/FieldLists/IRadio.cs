/*
 * Radio list settings, which add a layout Orientation to the list base.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldLists;

public interface IRadio : IFieldList
{
    Orientation Orientation { get; set; }
}
