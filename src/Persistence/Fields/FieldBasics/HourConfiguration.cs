/*
 * Maps hour field entities onto customfields.Field. Configure sets the table and schema before
 * calling ConfigureEntity, which is empty here.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class HourConfiguration<THour> :
    IEntityTypeConfiguration<THour>
    where THour : class, IHour
{
    /// <summary>
    /// Virtual, so a derived configuration can add hour-specific columns; an override that skips
    /// base.Configure also skips the table mapping.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<THour> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected HourConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<THour> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
