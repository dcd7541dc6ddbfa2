/*
 * Contract for a rating field with empty and filled icon strings plus a Number setting.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
public interface IRating : IFieldBasic
{
    string EmptyIcon { get; set; }
    string FilledIcon { get; set; }
    int Number { get; set; }
}
