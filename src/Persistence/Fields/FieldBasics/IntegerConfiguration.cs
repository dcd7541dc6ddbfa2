/*
 * Maps integer field entities onto customfields.Field and gives their LowerBound and UpperBound
 * columns a fixed decimal precision. Configure sets the table, then ConfigureEntity maps both
 * bound columns.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public class IntegerConfiguration<TInteger> :
    IEntityTypeConfiguration<TInteger>
    where TInteger : class, IInteger
{
    public virtual void Configure(EntityTypeBuilder<TInteger> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TInteger> builder)
    {
        // Precision 18 with scale 6 leaves 12 digits before the decimal point, so
        // 123456789012.123456 fits but a 13-digit whole part does not.
        builder.Property(x => x.LowerBound)
            .HasColumnName("lower_bound")
            .HasPrecision(18, 6);
        builder.Property(x => x.UpperBound)
            .HasColumnName("upper_bound")
            .HasPrecision(18, 6);
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
