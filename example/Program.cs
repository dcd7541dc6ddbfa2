/*
 * Runs the example end to end: reads a JSON array of messages, builds the service and recreates
 * its database. It then sends each message through the mediator and prints what each table holds.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dalrimex.CustomField.Example;
using MassTransit.Mediator;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- INPUT.json");
    return 2;
}

// Web defaults match property names case-insensitively, in camelCase; enums may be given by name,
// such as "TextArea".
var json = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
var messages = JsonSerializer.Deserialize<List<InputMessage>>(File.ReadAllText(args[0]), json) ?? [];

var connectionString = Environment.GetEnvironmentVariable("CUSTOMFIELD_CONNECTION") ?? CustomFieldService.DefaultConnection;
await using var provider = CustomFieldService.Build(connectionString);
await CustomFieldService.RecreateDatabaseAsync(provider);

// Each message is handled before the next is sent; one that fails is reported, and the rest go on.
var mediator = provider.GetRequiredService<IMediator>();
foreach (var input in messages)
{
    try
    {
        // A Type missing from MessageTypes throws KeyNotFoundException here and is reported like
        // any other failure.
        var message = input.Body.Deserialize(CustomFieldService.MessageTypes[input.Type], json)!;
        await mediator.Send(message);
        Console.WriteLine($"{input.Type}: done");
    }
    catch (Exception exception)
    {
        Console.WriteLine($"{input.Type}: failed: {exception.GetBaseException().Message.Split('\n')[0]}");
    }
}

var dataSource = provider.GetRequiredService<NpgsqlDataSource>();
foreach (var table in new[] { "Form", "Section", "SubSection", "Field", "Item" })
{
    Console.WriteLine($"customfields.\"{table}\":");
    await using var reader = await dataSource
        .CreateCommand($"SELECT * FROM customfields.\"{table}\" ORDER BY \"Order\"").ExecuteReaderAsync();
    while (await reader.ReadAsync())
    {
        // Leaves out NULL columns and the audit columns, whose names end in At or By.
        var columns = Enumerable.Range(0, reader.FieldCount)
            .Where(i => !reader.IsDBNull(i) && !reader.GetName(i).EndsWith("At") && !reader.GetName(i).EndsWith("By"))
            .Select(i => $"{reader.GetName(i)}={reader.GetValue(i)}");
        Console.WriteLine("  " + string.Join(", ", columns));
    }
}
// Zero even when some messages failed; only a wrong argument count gives 2.
return 0;

/// <summary>
/// One message of the input: its type's short name, such as FormEvent.Created, and its body.
/// </summary>
internal record InputMessage(string Type, JsonElement Body);
