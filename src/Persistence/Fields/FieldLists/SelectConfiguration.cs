/*
 * Maps select field entities onto customfields.Field. Configure names the table and schema and
 * then calls ConfigureEntity, which adds no columns.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldLists;

public abstract class SelectConfiguration<TSelect> :
    IEntityTypeConfiguration<TSelect>
    where TSelect : class, ISelect
{
    public virtual void Configure(EntityTypeBuilder<TSelect> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    /// <summary>
    /// Protected, so only derived configurations create instances; because the class is abstract, a
    /// concrete subclass is needed to register the mapping.
    /// </summary>
    protected SelectConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<TSelect> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
