/*
 * Base EF Core mapping for slider fields, storing Range as a required column in the shared
 * customfields.Field table.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class SliderConfiguration<TSlider> : IEntityTypeConfiguration<TSlider> where TSlider : class, ISlider
{
    public virtual void Configure(EntityTypeBuilder<TSlider> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TSlider> builder)
    {
        // Npgsql maps NpgsqlRange<int> to the PostgreSQL int4range type, so both bounds go into
        // this single column.
        builder.Property(t => t.Range).HasColumnName(Columns.Range).IsRequired();
    }

    internal struct Columns
    {
        internal const string Range = "Range";
    }

    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
