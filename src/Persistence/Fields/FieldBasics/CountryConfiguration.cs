/*
 * Maps country field entities to the same customfields.Field table as the other field
 * configurations. The virtual Configure names the table and then runs the empty ConfigureEntity
 * step.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class CountryConfiguration<TCountry> :
    IEntityTypeConfiguration<TCountry>
    where TCountry : class, ICountry
{
    public virtual void Configure(EntityTypeBuilder<TCountry> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected CountryConfiguration()
    {
    }

    /// <summary>
    /// This is not virtual, so a derived method with the same name hides it, and Configure still
    /// calls this empty one.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TCountry> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
