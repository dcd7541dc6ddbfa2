/*
 * Maps label entities onto the same customfields.Field table as the field types. Configure sets
 * the table, then the empty ConfigureEntity runs.
 */
using dalrimex.CustomField.Core.Domain.Fields;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields;

public abstract class LabelConfiguration<TLabel> :
    IEntityTypeConfiguration<TLabel>
    where TLabel : class, ILabel
{
    /// <summary>
    /// An override must call base.Configure or map the table itself; otherwise labels lose the
    /// Field table mapping.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TLabel> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected LabelConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<TLabel> builder)
    {
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
