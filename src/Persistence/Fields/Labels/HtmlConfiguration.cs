/*
 * Maps HTML label entities onto customfields.Field and adds their Content column. Configure sets
 * the table, then ConfigureEntity maps Content under the name held in Columns.
 */
using dalrimex.CustomField.Core.Domain.Fields.Labels;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.Labels;

public abstract class HtmlConfiguration<THtml> : IEntityTypeConfiguration<THtml>
    where THtml : class, IHtml
{
    public virtual void Configure(EntityTypeBuilder<THtml> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        // Properties
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<THtml> builder)
    {
        // Content is not marked required, so whether the column allows null follows the property's
        // type; no maximum length is set either.
        builder.Property(t => t.Content)
            .HasColumnName(Columns.Content);
    }

    internal struct Columns
    {
        public const string Content = "Content";
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
