/*
 * Two layout directions for radio lists; Horizontal is 0 and so the default value.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldLists;

public enum Orientation
{
    Horizontal,
    Vertical
}
