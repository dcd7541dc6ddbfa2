/*
 * Runs against a freshly created PostgreSQL database to check the schema the configurations
 * produce. A key with a space and an exclamation mark is refused with a check violation, whether
 * it arrives as a replication event through the mediator or through a consumer service call, and
 * no row is left behind. The customfields schema must hold exactly the five key check constraints.
 * Each customfields enum type's full value range is then read back and compared with its C# enum.
 */
using dalrimex.CustomField.Core.Bus.Replication.Fields;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Bus.Replication.SubSections;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldBasics;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.CustomField.Core.Domain.SubSections;
using dalrimex.CustomField.Example;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using static dalrimex.CustomField.Tests.Messages;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// The schema the configurations create, and the enum types the data source reads.
/// </summary>
public class SchemaTests : ServiceTest
{
    /// <summary>
    /// The example's registered data source, used here for raw SQL queries outside the EF Core
    /// context.
    /// </summary>
    private NpgsqlDataSource DataSource => Provider.GetRequiredService<NpgsqlDataSource>();

    [Fact]
    public async Task A_bad_key_is_refused_by_the_database_check_of_each_table()
    {
        await AssertCheckViolation(() =>
            Send(new FormEvent.Created { Id = Guid.NewGuid(), Key = "bad key!", CreatedAt = Now, LastModifiedAt = Now }));
        await AssertCheckViolation(() =>
            Send(new FieldEvent.Created { Id = Guid.NewGuid(), Kind = FieldKind.Text, Key = "bad key!", CreatedAt = Now, LastModifiedAt = Now }));
        await AssertCheckViolation(() =>
            With<ISubSectionConsumerService, ISubSection>(x => x.AddOrUpdateAsync(SubSection("bad key!"), default)));
        // None of the three refused writes left a row behind.
        Assert.Empty(await Rows<Form>());
        Assert.Empty(await Rows<Field>());
        Assert.Empty(await Rows<SubSection>());

        // Collects the names of the check constraints (contype 'c') in the customfields schema as
        // one sorted text array, so an extra, missing or renamed constraint fails the comparison.
        await using var command = DataSource.CreateCommand(
            "SELECT array_agg(conname::text ORDER BY conname) FROM pg_constraint WHERE connamespace = 'customfields'::regnamespace AND contype = 'c'");
        Assert.Equal(["chk_field_key", "chk_form_key", "chk_item_key", "chk_section_key", "chk_subsection_key"],
            (string[])(await command.ExecuteScalarAsync())!);
    }

    private static async Task AssertCheckViolation(Func<Task> work)
    {
        // Any exception type is accepted because the database error may arrive wrapped;
        // GetBaseException reaches the innermost exception, which must be a PostgresException
        // whose SqlState is the check-violation code.
        var exception = await Assert.ThrowsAnyAsync<Exception>(work);
        Assert.Equal(PostgresErrorCodes.CheckViolation, Assert.IsType<PostgresException>(exception.GetBaseException()).SqlState);
    }

    [Fact]
    public async Task Each_customfields_enum_type_reads_back_as_its_csharp_enum()
    {
        // One call per enum type; each Postgres type name is the snake-case form of its C# enum's
        // name.
        await AssertReadsBack<FieldKind>("field_kind");
        await AssertReadsBack<DateKind>("date_kind");
        await AssertReadsBack<Orientation>("orientation");
        await AssertReadsBack<Scope>("scope");
        await AssertReadsBack<DisplayScope>("display_scope");
        await AssertReadsBack<RequiredScope>("required_scope");
    }

    private async Task AssertReadsBack<TEnum>(string type) where TEnum : struct, Enum
    {
        // enum_range over a typed NULL returns every label of the Postgres enum as a single array,
        // in declaration order.
        await using var command = DataSource.CreateCommand($"SELECT enum_range(NULL::customfields.{type})");
        await using var reader = await command.ExecuteReaderAsync();
        await reader.ReadAsync();
        // Reading the array as TEnum[] relies on the data source's enum mapping. The comparison is
        // ordered, so the Postgres labels must be declared in the same order as the C# members.
        Assert.Equal(Enum.GetValues<TEnum>(), reader.GetFieldValue<TEnum[]>(0));
    }
}
