/*
 * Maps text area field types into the shared customfields.Field table and stores their row count.
 * Configure sets the table first and then applies the column mapping in ConfigureEntity.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics
{
    public abstract class TextAreaConfiguration<TTextArea> : IEntityTypeConfiguration<TTextArea> where TTextArea : class, ITextArea
    {
        protected TextAreaConfiguration()
        {
        }

        public virtual void Configure(EntityTypeBuilder<TTextArea> builder)
        {
            builder.ToTable(Table.Name, Table.Schema);
            ConfigureEntity(builder);
        }

        internal struct Columns
        {
            /// <summary>
            /// nameof makes the column name follow the property name, so renaming Rows on ITextArea
            /// also renames the column.
            /// </summary>
            internal const string Rows = nameof(ITextArea.Rows);
        }

        internal struct Table
        {
            internal const string Schema = "customfields";
            internal const string Name = "Field";
        }

        protected void ConfigureEntity(EntityTypeBuilder<TTextArea> builder)
        {
            // IsRequired makes the column non-nullable, so every text area row needs a Rows value
            // when it is saved.
            _ = builder.Property(t => t.Rows)
               .HasColumnName(Columns.Rows)
               .IsRequired();
        }
    }
}
