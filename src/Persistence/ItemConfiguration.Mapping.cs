using dalrimex.CustomField.Core.Domain.Items;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence;

/// <summary>
/// Defines a shared configuration for the entity framework configuration for specific item type
/// Column names are currently redefined here. For greater certainty during changes,
/// I will not reference the properties of the entity but define these here. Changes to the model
/// and the name must then be additionally adapted here and vice versa. (Another possibility would be
/// tests to detect deviations)
/// </summary>
/// <typeparam name="TItem"></typeparam>
public abstract class ItemConfiguration<TItem> : ItemConfiguration, IEntityTypeConfiguration<TItem> where TItem : class, IItem
{
    /// <inheritdoc />
    public virtual void Configure(EntityTypeBuilder<TItem> builder)
    {
        // The key check is enforced by the database as well as in code, so rows written outside EF
        // Core must also pass it. "~" is the PostgreSQL regex match operator, and "+" requires at
        // least one character. The C# literal "\\-" reaches SQL as "\-", a literal dash.
        builder.ToTable(Table.Name, Table.Schema, t => t.HasCheckConstraint("chk_item_key", "key ~ '^[a-zA-Z0-9_\\-]+$'"));
        // The table mapping stays in Configure, so a derived configuration that maps onto another
        // table can call ConfigureEntity alone.
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Methode to use act as normal <see cref="Configure"/> method.
    /// Can be used if table name should exist twice
    /// </summary>
    /// <param name="builder"></param>
    protected void ConfigureEntity(EntityTypeBuilder<TItem> builder)
    {
        builder.HasKey(t => t.Id);

        // The database generates the ID with uuid_generate_v4(), so inserts that omit Id still get
        // a key. The function must exist in the target PostgreSQL database.
        builder.Property(x => x.Id)
            .IsRequired()
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()");
        
        builder.Property(x => x.OperationId)
            .IsRequired()
            .HasColumnName(Columns.OperationId);

        builder.Property(x => x.Key).IsRequired().HasColumnName(Columns.Key);

        builder.Property(x => x.Label).IsRequired().HasColumnName(Columns.Label);

        builder.Property(x => x.Order).IsRequired().HasColumnName(Columns.Order);

        builder.Property(x => x.FieldListId)
            .IsRequired()
            .HasColumnName(Columns.FieldListId);

        // This is the only mapped column without IsRequired, so it stays nullable.
        builder.Property(x => x.ExternalReference).HasColumnName(Columns.ExternalReference);

        // This adds the shared audit columns after the item-specific ones.
        builder.AddAuditableProperties();
    }

    /// <summary>
    /// These names are written out rather than taken from the entity properties, so renaming a
    /// property does not rename its column. Each name has to be kept in step with the model by
    /// hand.
    /// </summary>
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string OperationId = nameof(OperationId);
        public const string Key = "key";
        public const string Label = nameof(Label);
        public const string Order = nameof(Order);
        public const string FieldListId = nameof(FieldListId);
        public const string ExternalReference = nameof(ExternalReference);
    }

    /// <summary>
    /// The table and schema are shared by every item type configured through this class.
    /// </summary>
    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Item";
    }
}
