/*
 * Maps a form entity type onto the customfields.Form table for Entity Framework Core. Configure
 * names the table and adds a key check constraint, then calls ConfigureEntity. ConfigureEntity
 * sets the primary key, a unique index, and each column's name and requiredness, and finishes with
 * the shared auditable properties. The non-generic base class holds the key regexes, and each
 * generic subclass configures one form type.
 */
using dalrimex.Core.Extensions.Persistence;
using dalrimex.Core.Interfaces.Entity;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Forms;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence;

public abstract partial class FormConfiguration
{
    protected FormConfiguration() { }
}

public abstract class FormConfiguration<TForm> : FormConfiguration, IEntityTypeConfiguration<TForm>
    where TForm : class, IForm
{
    public virtual void Configure(EntityTypeBuilder<TForm> builder)
    {
        // The constraint uses PostgreSQL's ~ regex operator, and its + quantifier rejects an empty
        // key.
        builder.ToTable(Table.Name, Table.Schema, t => t.HasCheckConstraint("chk_form_key", @"key ~ '^[a-zA-Z0-9_\-]+$'"));
        ConfigureEntity(builder);
    }

    protected void ConfigureEntity(EntityTypeBuilder<TForm> builder)
    {
        builder.HasKey(t => t.Id);

        // A key must be unique only within one combination of operation and scope, so the same key
        // may appear under another scope.
        builder.HasIndex(t => new { t.OperationId, t.Scope, t.Key }).IsUnique(true);

        builder.Property(t => t.Id)
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()")
            .IsRequired(true);

        builder.Property(t => t.OperationId)
            .HasColumnName(Columns.OperationId)
            .IsRequired(true);

        builder.Property(t => t.Scope)
            .HasColumnName(Columns.Scope)
            .HasConversion<string>()
            .IsRequired(true);

        builder.Property(t => t.Label)
            .HasColumnName(Columns.Label)
            .IsRequired(true);

        builder.Property(t => t.Key)
            .HasColumnName(Columns.Key)
            .IsRequired(true);

        builder.Property(t => t.Order)
            .HasColumnName(Columns.Order)
            .IsRequired(true);

        builder.Property(t => t.DisplayConfiguration)
            .HasColumnName(Columns.DisplayConfiguration);

        builder.Property(t => t.ExternalReference)
            .HasColumnName(Columns.ExternalReference);

        builder.AddAuditableProperties();
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Form";
    }

    internal struct Columns
    {
        public const string Id = nameof(IForm.Id);
        public const string Scope = nameof(IForm.Scope);
        public const string Label = nameof(ICustomFieldElement.Label);
        /// <summary>
        /// This is lowercase, unlike the nameof-based names, because the check constraint refers to
        /// the column as key unquoted, and PostgreSQL folds unquoted identifiers to lowercase.
        /// </summary>
        public const string Key = "key";
        public const string Order = nameof(ICustomFieldElement.Order);
        public const string OperationId = nameof(ICustomFieldElement.OperationId);
        public const string DisplayConfiguration = nameof(ICustomFieldElement.DisplayConfiguration);
        public const string ExternalReference = nameof(IExternalReference.ExternalReference);
    }
}
