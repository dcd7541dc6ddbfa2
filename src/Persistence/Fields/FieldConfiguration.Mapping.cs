/*
 * Maps the columns common to every field onto customfields.Field. Configure names the table and
 * adds a check constraint on key. ConfigureEntity then sets the primary key, column names,
 * required flags and string conversions, taking names from the Columns constants. It finishes by
 * adding the auditable properties through a shared persistence extension.
 */
using System.Linq.Expressions;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields;

public abstract class FieldConfiguration<TField> : FieldConfiguration,
    IEntityTypeConfiguration<TField>
    where TField : class, IField
{
    public virtual void Configure(EntityTypeBuilder<TField> builder)
    {
        // The constraint uses the PostgreSQL ~ regex match. The C# "\\-" becomes \- in SQL, so
        // keys may hold only letters, digits, underscores and hyphens: "first_name-2" passes,
        // "first name" fails on the space, and an empty key fails because + needs at least one
        // character.
        builder
            .ToTable(Table.Name, Table.Schema,
                t => { t.HasCheckConstraint("chk_field_key", "key ~ '^[a-zA-Z0-9_\\-]+$'"); });

        ConfigureEntity(builder);
    }

    /// <summary>
    /// This is not virtual, so a subclass method of the same name hides it, and Configure still
    /// runs this one.
    /// </summary>
    protected void ConfigureEntity(EntityTypeBuilder<TField> builder)
    {
        builder.HasKey(t => t.Id);
        // When no value is sent, the database fills Id with uuid_generate_v4(), so that function
        // must exist in the PostgreSQL database.
        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .IsRequired()
            .HasDefaultValueSql("uuid_generate_v4()");
        // Kind is stored as its string form rather than a number, as Required, DisplayScope and
        // IsReadOnly are below.
        builder.Property(t => t.Kind)
            .HasColumnName(Columns.Kind)
            .IsRequired()
            .HasConversion<string>();
        builder.Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId)
            .IsRequired();
        builder.Property(t => t.Key)
            .HasColumnName(Columns.Key)
            .IsRequired();
        builder.Property(t => t.Label)
            .HasColumnName(Columns.Label)
            .IsRequired();
        builder.Property(t => t.PlaceHolder)
            .HasColumnName(Columns.PlaceHolder)
            .IsRequired();
        builder.Property(t => t.Tooltip)
            .HasColumnName(Columns.Tooltip)
            .IsRequired();
        builder.Property(t => t.Legend)
            .HasColumnName(Columns.Legend)
            .IsRequired();
        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order)
            .IsRequired();
        builder.Property(t => t.Required)
            .HasColumnName(Columns.Required)
            .IsRequired()
            .HasConversion<string>();
        builder.Property(t => t.DisplayScope)
            .HasColumnName(Columns.DisplayScope)
            .IsRequired()
            .HasConversion<string>();
        builder.Property(t => t.SubSectionId)
            .HasColumnName(Columns.SubSectionId)
            .IsRequired();
        builder.Property(t => t.IsReadOnly)
            .HasColumnName(Columns.IsReadOnly)
            .IsRequired()
            .HasConversion<string>();
        // Neither this column nor ExternalReference is marked required, so whether they allow null
        // follows the property types.
        builder.Property(t => t.DisplayConfiguration)
            .HasColumnName(Columns.DisplayConfiguration);
        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        // The auditable columns come from the shared persistence extension and are added after the
        // field's own mappings.
        builder.AddAuditableProperties();
    }

    /// <summary>
    /// Column names are written exactly as the property names, so the database columns keep their
    /// casing; only Key is lower case, the name the key check constraint uses unquoted.
    /// </summary>
    internal struct Columns
    {
        public const string Id = "Id";
        public const string Kind = "Kind";
        public const string OperationId = "OperationId";
        public const string Key = "key";
        public const string Label = "Label";
        public const string PlaceHolder = "PlaceHolder";
        public const string Tooltip = "Tooltip";
        public const string Legend = "Legend";
        public const string Order = "Order";
        public const string Required = "Required";
        public const string DisplayScope = "DisplayScope";
        public const string SubSectionId = "SubSectionId";
        public const string IsReadOnly = "IsReadOnly";
        public const string DisplayConfiguration = "DisplayConfiguration";
        public const string ExternalReference = "ExternalReference";
    }

    public struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
