/*
 * Base EF Core mapping for checkbox lists, storing Orientation in a required column of the shared
 * customfields.Field table.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldLists;

public abstract class CheckBoxListConfiguration<TCheckBoxList> : IEntityTypeConfiguration<TCheckBoxList> where TCheckBoxList : class, ICheckBoxList
{
    public virtual void Configure(EntityTypeBuilder<TCheckBoxList> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TCheckBoxList> builder)
    {
        // Orientation is a CLR enum, stored as the PostgreSQL enum declared by UseCustomFieldEnums
        // when the enum mappings in Extensions are applied.
        builder.Property(t => t.Orientation).IsRequired().HasColumnName(Columns.Orientation);
    }

    internal struct Columns
    {
        internal const string Orientation = "Orientation";
    }

    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
