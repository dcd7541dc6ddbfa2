/*
 * List field contract that adds a Text and an Icon string.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldLists;
public interface IToggleList : IFieldList
{
    string Text { get; set; }
    string Icon { get; set; }
}
