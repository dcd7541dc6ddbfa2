/*
 * Maps field-list entities onto customfields.Field, the table shared by the field configurations.
 * Configure names the table and then calls ConfigureEntity, which sets nothing.
 */
using dalrimex.CustomField.Core.Domain.Fields;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields;

public abstract class FieldListConfiguration<TFieldList> :
    IEntityTypeConfiguration<TFieldList>
    where TFieldList : class, IFieldList
{
    public virtual void Configure(EntityTypeBuilder<TFieldList> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    /// <summary>
    /// This is non-virtual and empty, so list-specific columns belong in an override of Configure.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TFieldList> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
