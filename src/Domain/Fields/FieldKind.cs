/*
 * Lists the twelve kinds an IField's Kind can take; values are implicit, counting up from 0.
 */
namespace dalrimex.CustomField.Core.Domain.Fields;

public enum FieldKind
{
    CheckBox,
    Date,
    Email,
    Numeric,
    Integer,
    Text,
    TextArea,
    Radio,
    Select,
    Html,
    Hour,
    Country
}
