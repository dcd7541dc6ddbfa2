/*
 * Base EF Core mapping for toggle lists, mapping Text and Icon onto columns of the shared
 * customfields.Field table.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldLists;

public abstract class ToggleListConfiguration<TToggleList> : IEntityTypeConfiguration<TToggleList> where TToggleList : class, IToggleList
{
    public virtual void Configure(EntityTypeBuilder<TToggleList> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TToggleList> builder)
    {
        // Unlike the rating and slider mappings, these columns are not marked required, so their
        // nullability follows EF Core conventions for the property types.
        builder.Property(t => t.Text).HasColumnName(Columns.Text);
        builder.Property(t => t.Icon).HasColumnName(Columns.Icon);
    }

    internal struct Columns
    {
        internal const string Text = "Text";
        internal const string Icon = "Icon";
    }

    /// <summary>
    /// Shares schema and table name with every other field configuration here.
    /// </summary>
    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
