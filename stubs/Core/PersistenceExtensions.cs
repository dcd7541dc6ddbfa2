// Stand-in for the maker's package dalrimex.Core.Extensions.Persistence, which no registry serves:
// only the members that this library calls.
using dalrimex.Core.Interfaces.Entity;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Npgsql.NameTranslation;

namespace dalrimex.Core.Extensions.Persistence;

public static class PersistenceExtensions
{
    /// <summary>
    /// Snake-cases each dot-separated part with Npgsql's own translator, so "customfields.FieldKind"
    /// becomes "customfields.field_kind", the name HasPostgresEnum gives that type.
    /// </summary>
    public static string ToSnakeCase(this string name) =>
        string.Join('.', name.Split('.').Select(part =>
            NpgsqlSnakeCaseNameTranslator.ConvertToSnakeCase(part, System.Globalization.CultureInfo.InvariantCulture)));

    /// <summary>
    /// Maps the four audit columns; EF Core names them like their properties.
    /// </summary>
    public static EntityTypeBuilder<T> AddAuditableProperties<T>(this EntityTypeBuilder<T> builder)
        where T : class, IAuditable
    {
        builder.Property(x => x.CreatedBy).IsRequired();
        builder.Property(x => x.CreatedAt).IsRequired();
        builder.Property(x => x.LastModifiedBy);
        builder.Property(x => x.LastModifiedAt).IsRequired();
        return builder;
    }
}
