/*
 * Base EF Core mapping for rating fields: Configure places the entity in the shared
 * customfields.Field table, and ConfigureEntity maps the three rating columns as required.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class RatingConfiguration<TRating> : IEntityTypeConfiguration<TRating> where TRating : class, IRating
{
    public virtual void Configure(EntityTypeBuilder<TRating> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Kept apart from the virtual Configure so an override can choose another table yet still call
    /// this to keep the column mappings.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TRating> builder)
    {
        builder.Property(t => t.EmptyIcon).HasColumnName(Columns.EmptyIcon).IsRequired();
        builder.Property(t => t.FilledIcon).HasColumnName(Columns.FilledIcon).IsRequired();
        builder.Property(t => t.Number).HasColumnName(Columns.Number).IsRequired();
    }

    internal struct Columns
    {
        internal const string EmptyIcon = "EmptyIcon";
        internal const string FilledIcon = "FilledIcon";
        internal const string Number = "Number";
    }

    /// <summary>
    /// Same schema and table as the other field configurations, so these columns sit beside theirs.
    /// </summary>
    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
