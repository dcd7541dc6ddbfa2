/*
 * Numeric field settings with optional lower and upper bounds, both nullable decimals.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

public interface INumeric : IFieldBasic
{
    decimal? LowerBound { get; set; }
    decimal? UpperBound { get; set; }
}
