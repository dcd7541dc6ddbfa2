/*
 * Integer field settings with optional lower and upper bounds, typed decimal like those of
 * INumeric.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

public interface IInteger : IFieldBasic
{
    decimal? LowerBound { get; set; }
    decimal? UpperBound { get; set; }
}
