using System.Text.RegularExpressions;
using dalrimex.CustomField.Core.Domain.SubSections;
using dalrimex.Core.Extensions.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence;

/// <summary>
/// Defines a shared configuration for the entity framework configuration for specific section type
/// Column names are currently redefined here. For greater certainty during changes,
/// I will not reference the properties of the entity but define these here. Changes to the model
/// and the name must then be additionally adapted here and vice versa. (Another possibility would be
/// tests to detect deviations)
/// </summary>
/// <typeparam name="TSection"></typeparam>
public abstract class SubSectionConfiguration<TSection> : SubSectionConfiguration, IEntityTypeConfiguration<TSection>
    where TSection : class, ISubSection
{
    /// <inheritdoc />
    public virtual void Configure(EntityTypeBuilder<TSection> builder)
    {
        // The subsection key is checked by the database with the same pattern, under its own
        // constraint name. The C# "\\-" becomes "\-" in the SQL.
        builder.ToTable(Table.Name, Table.Schema,
            t => t.HasCheckConstraint("chk_subsection_key", "key ~ '^[a-zA-Z0-9_\\-]+$'"));
        // The table mapping is kept out of ConfigureEntity, so derived types can call
        // ConfigureEntity alone against another table.
        ConfigureEntity(builder);
    }

    /// <summary>
    /// Methode to use act as normal <see cref="Configure"/> method.
    /// Can be used if table name should exist twice
    /// </summary>
    /// <param name="builder"></param>
    protected void ConfigureEntity(EntityTypeBuilder<TSection> builder)
    {
        builder.HasKey(t => t.Id);

        // PostgreSQL generates the Id via uuid_generate_v4() when the insert leaves it out.
        builder.Property(x => x.Id)
            .IsRequired()
            .HasColumnName(Columns.Id)
            .HasDefaultValueSql("uuid_generate_v4()");
        
        builder.Property(x => x.OperationId)
            .IsRequired()
            .HasColumnName(Columns.OperationId);
        
        // SectionId is required, so every subsection must reference a section.
        builder.Property(x => x.SectionId)
            .IsRequired()
            .HasColumnName(Columns.SectionId);

        builder.Property(x => x.Key).IsRequired().HasColumnName(Columns.Key);

        builder.Property(x => x.Label)
            .IsRequired()
            .HasColumnName(Columns.Label);

        builder.Property(x => x.Order).IsRequired().HasColumnName(Columns.Order);

        // DisplayConfiguration and ExternalReference are left nullable because they have no
        // IsRequired.
        builder.Property(x => x.DisplayConfiguration)
            .HasColumnName(Columns.DisplayConfiguration);

        builder.Property(x => x.ExternalReference).HasColumnName(Columns.ExternalReference);

        // This appends the audit columns shared by all auditable entities.
        builder.AddAuditableProperties();
    }

    /// <summary>
    /// These names are independent of the entity property names. Any rename on either side has to
    /// be mirrored here manually.
    /// </summary>
    internal struct Columns
    {
        public const string Id = nameof(Id);
        public const string OperationId = nameof(OperationId);
        public const string SectionId = nameof(SectionId);
        public const string Key = "key";
        public const string Label = nameof(Label);
        public const string Order = nameof(Order);
        public const string DisplayConfiguration = nameof(DisplayConfiguration);
        public const string ExternalReference = nameof(ExternalReference);
    }

    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "SubSection";
    }
}

/// <summary>
/// base class of <see cref="SubSectionConfiguration{TSection}"/> for code-generated regex's 
/// </summary>
public abstract partial class SubSectionConfiguration
{
    /// <summary>
    /// This matches each character not allowed in a key. Replacing the matches turns "a.b c" into
    /// "a_b_c" when "_" is the replacement.
    /// </summary>
    [GeneratedRegex(@"[^a-zA-Z0-9_\-]", RegexOptions.Compiled)]
    public static partial Regex KeyReplaceRegex();

    /// <summary>
    /// This is anchored with ^ and $, so the whole key must consist of letters, digits, underscores
    /// or dashes.
    /// </summary>
    [GeneratedRegex(@"^[a-zA-Z0-9_-]*$", RegexOptions.Compiled)]
    public static partial Regex KeyRegex();
}
