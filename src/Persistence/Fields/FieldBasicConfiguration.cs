using dalrimex.CustomField.Core.Domain.Fields;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields;

/// <summary>
/// Defines a shared configuration for the entity framework configuration for specific field list type
/// Column names are currently redefined here. For greater certainty during changes,
/// I will not reference the properties of the entity but define these here.
/// 
/// For fields, the configuration is generic other than other entities. This is because
/// Fields can be shared with field uses and the mapping of the discriminator is handled
/// by the actual field lists.
/// 
/// I still use this to make it easier to adjust this configuration later if this should be necessary for specific
/// field types. (Another possibility would be tests to detect deviations)
/// </summary>
/// <typeparam name="TFieldBasic"></typeparam>
public abstract class FieldBasicConfiguration<TFieldBasic> : IEntityTypeConfiguration<TFieldBasic>
    where TFieldBasic: class, IFieldBasic
{
    /// <inheritdoc />
    public virtual void Configure(EntityTypeBuilder<TFieldBasic> builder)
    {
        // Unlike items, sections and subsections, the field table gets no key check constraint
        // here.
        builder.ToTable(Table.Name, Table.Schema);
        // ConfigureEntity currently maps nothing. Columns, the key and the discriminator are left
        // to the field list configurations that share this table.
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Methode to use act as normal <see cref="Configure"/> method.
    /// Can be used if table name should exist twice
    /// </summary>
    /// <param name="builder"></param>
    protected void ConfigureEntity(EntityTypeBuilder<TFieldBasic> builder)
    {
    }

    /// <summary>
    /// All field types map to the single "Field" table in the "customfields" schema.
    /// </summary>
    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
