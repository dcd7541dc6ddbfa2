/*
 * Base EF Core mapping for switch fields; it only puts the entity in the shared customfields.Field
 * table, since ConfigureEntity maps no extra properties.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class SwitchConfiguration<TSwitch> : IEntityTypeConfiguration<TSwitch> where TSwitch : class, ISwitch
{
    public virtual void Configure(EntityTypeBuilder<TSwitch> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Empty hook kept so overrides of Configure can call it like the other field configurations.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TSwitch> builder)
    {
    }

    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
