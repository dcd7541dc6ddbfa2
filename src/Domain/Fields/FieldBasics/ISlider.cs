/*
 * Contract for a slider field whose Range is a PostgreSQL integer range.
 */
using NpgsqlTypes;

namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

public interface ISlider : IFieldBasic
{
    NpgsqlRange<int> Range { get; set; }
}
