/*
 * Maps check-box field entities onto the shared Field table in the customfields schema. Configure
 * sets that table and then calls ConfigureEntity, which adds no column settings of its own.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class CheckBoxConfiguration<TCheckBox> :
    IEntityTypeConfiguration<TCheckBox>
    where TCheckBox : class, ICheckBox
{
    public virtual void Configure(EntityTypeBuilder<TCheckBox> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    /// <summary>
    /// Protected, so only derived configurations can create instances; because the class is
    /// abstract, a concrete subclass is needed to register the mapping.
    /// </summary>
    protected CheckBoxConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<TCheckBox> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
