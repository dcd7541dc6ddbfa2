/*
 * Registers the custom-field enum types with PostgreSQL on two sides. RegisterCustomFieldEnums
 * maps the CLR enums on the Npgsql data source so values are sent and read as database enums.
 * UseCustomFieldEnums declares the same enums in the EF Core model so migrations create them in
 * the schema. Both should be called with the same schema so the mapped type names line up.
 */
using Microsoft.EntityFrameworkCore;
using Npgsql;

using dalrimex.Core.Extensions.Persistence;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core;
public static class Extensions
{
    /// <summary>
    /// Must run before the data source is built, because Npgsql applies these mappings to the
    /// source it builds.
    /// </summary>
    public static void RegisterCustomFieldEnums(this NpgsqlDataSourceBuilder dataSourceBuilder, string schema = "customfields")
    {
        dataSourceBuilder.MapEnum<FieldKind>((schema + ".FieldKind").ToSnakeCase());
        dataSourceBuilder.MapEnum<DateKind>((schema + ".DateKind").ToSnakeCase());
        dataSourceBuilder.MapEnum<Orientation>((schema + ".Orientation").ToSnakeCase());
        dataSourceBuilder.MapEnum<Scope>((schema + ".Scope").ToSnakeCase());
        dataSourceBuilder.MapEnum<DisplayScope>((schema + ".DisplayScope").ToSnakeCase());
        dataSourceBuilder.MapEnum<RequiredScope>((schema + ".RequiredScope").ToSnakeCase());
    }

    public static void UseCustomFieldEnums(this ModelBuilder modelBuilder, string schema = "customfields")
    {
        modelBuilder.HasPostgresEnum<FieldKind>(schema);
        modelBuilder.HasPostgresEnum<DateKind>(schema);
        modelBuilder.HasPostgresEnum<Orientation>(schema);
        modelBuilder.HasPostgresEnum<Scope>(schema);
        modelBuilder.HasPostgresEnum<DisplayScope>(schema);
        modelBuilder.HasPostgresEnum<RequiredScope>(schema);
    }
}
