/*
 * Maps numeric field types into the shared customfields.Field table and adds their lower and upper
 * bound columns. Configure sets the table and then calls ConfigureEntity for the column mappings.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics
{
    public abstract class NumericConfiguration<TNumeric> : IEntityTypeConfiguration<TNumeric> where TNumeric : class, INumeric
    {
        protected NumericConfiguration()
        {
        }

        /// <summary>
        /// Subclasses can override this to add mappings, but they must keep the ToTable call so the
        /// entity stays in the shared table.
        /// </summary>
        public virtual void Configure(EntityTypeBuilder<TNumeric> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);
            ConfigureEntity(builder);
        }

        internal struct Table
        {
            internal const string Schema = "customfields";
            internal const string Name = "Field";
        }

        protected void ConfigureEntity(EntityTypeBuilder<TNumeric> builder)
        {
            // Precision 18 with scale 6 allows 12 digits before the decimal point and 6 after, so
            // 123456789012.123456 fits but 1234567890123 does not.
            _ = builder.Property(x => x.LowerBound).HasColumnName("lower_bound").HasPrecision(18, 6);
            _ = builder.Property(x => x.UpperBound).HasColumnName("upper_bound").HasPrecision(18, 6);
        }
    }
}
