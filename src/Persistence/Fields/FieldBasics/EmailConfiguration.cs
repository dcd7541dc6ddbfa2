/*
 * Sends email field entities to customfields.Field, the table that every field type here shares.
 * Configure names that table and then runs the empty ConfigureEntity.
 */
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace dalrimex.CustomField.Core.Persistence.Fields.FieldBasics;

public abstract class EmailConfiguration<TEmail> :
    IEntityTypeConfiguration<TEmail>
    where TEmail : class, IEmail
{
    public virtual void Configure(EntityTypeBuilder<TEmail> builder)
    {
        builder
            .ToTable(Table.Name, Table.Schema);

        ConfigureEntity(builder);
    }

    protected EmailConfiguration()
    {
    }

    protected void ConfigureEntity(EntityTypeBuilder<TEmail> builder)
    {
    }

    /// <summary>
    /// These values match the Table constants of the other configurations, which is what puts every
    /// field type in one table.
    /// </summary>
    internal struct Table
    {
        public const string Schema = "customfields";
        public const string Name = "Field";
    }
}
