/*
 * Points date field entities at customfields.Field. Configure sets the table first and then calls
 * ConfigureEntity, which adds no mappings.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class DateConfiguration<TDate> :
    IEntityTypeConfiguration<TDate>
    where TDate : class, IDate
{
    public virtual void Configure(EntityTypeBuilder<TDate> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected DateConfiguration()
    {
    }

    /// <summary>
    /// Because this is not virtual, derived classes add date columns by overriding Configure and
    /// calling base.Configure, not by redefining this method.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TDate> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
