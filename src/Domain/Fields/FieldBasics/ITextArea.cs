/*
 * Text area settings; Rows is a plain int, so it is never null.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

public interface ITextArea : IFieldBasic
{
    int Rows { get; set; }
}
