/*
 * List field contract that adds an Orientation value to IFieldList.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldLists;
public interface ICheckBoxList : IFieldList
{
    Orientation Orientation { get; set; }

}
