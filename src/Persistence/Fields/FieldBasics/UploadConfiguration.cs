/*
 * Base EF Core mapping for upload fields; it only assigns the shared customfields.Field table, as
 * ConfigureEntity adds no property mappings.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class UploadConfiguration<TUpload> : IEntityTypeConfiguration<TUpload> where TUpload : class, IUpload
{
    public virtual void Configure(EntityTypeBuilder<TUpload> builder)
    {
        builder.ToTable(Table.Name, Table.Schema);
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Adds nothing; subclasses that override Configure can still call it for a uniform setup.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TUpload> builder)
    {
    }

    internal struct Table
    {
        internal const string Schema = "customfields";
        internal const string Name = "Field";
    }
}
