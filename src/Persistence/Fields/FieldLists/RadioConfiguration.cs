/*
 * Maps radio field entities onto customfields.Field and adds their Orientation column. Configure
 * sets the table first and then calls ConfigureEntity to map that column.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldLists;

public abstract class RadioConfiguration<TRadio> :
    IEntityTypeConfiguration<TRadio>
    where TRadio : class, IRadio
{
    public virtual void Configure(EntityTypeBuilder<TRadio> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected RadioConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<TRadio> builder)
    {
        // Orientation is required and is saved as its string form rather than a number, so the
        // stored text depends on the value's name.
        builder.Property(t => t.Orientation)
            .HasColumnName(Columns.Orientation)
            .IsRequired()
            .HasConversion<string>();
    }

    internal struct Columns
    {
        public const string Orientation = "Orientation";
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
