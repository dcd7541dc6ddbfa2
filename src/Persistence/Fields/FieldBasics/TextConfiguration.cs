/*
 * Maps text field types into the shared customfields.Field table. No extra columns are configured,
 * so only the table mapping and EF Core conventions apply.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics
{
    public abstract class TextConfiguration<TText> : IEntityTypeConfiguration<TText> where TText : class, IText
    {
        protected TextConfiguration()
        {
        }

        internal struct Table
        {
            internal const string Schema = "customfields";
            internal const string Name = "Field";
        }

        public virtual void Configure(EntityTypeBuilder<TText> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);
            ConfigureEntity(builder);
        }

        /// <summary>
        /// Adds no mappings, so a text entity gets only the columns EF Core infers by convention.
        /// </summary>
        protected void ConfigureEntity(EntityTypeBuilder<TText> builder)
        {
        }
    }
}
