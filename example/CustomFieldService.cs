/*
 * Builds the container that runs the library on PostgreSQL and resets its database. Build wires
 * one Npgsql data source into the EF Core context, AutoMapper, the consumer services over the
 * example's entities and a MassTransit mediator with the event consumers and the sync saga;
 * RecreateDatabaseAsync takes the provider it returns. MessageTypes keys each sendable type by the
 * part of its full name after the last dot, with a nested type's '+' turned into a dot, so
 * FormEvent+Created becomes FormEvent.Created. Two types with the same short name would make
 * ToDictionary throw when the class is first used.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Services;
using dalrimex.CustomField.Core;
using dalrimex.CustomField.Core.Bus.Replication.Fields;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Bus.Replication.Items;
using dalrimex.CustomField.Core.Bus.Replication.Sections;
using dalrimex.CustomField.Core.Bus.Replication.SubSections;
using dalrimex.CustomField.Core.Bus.Saga.Fields;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Bus.Saga.Items;
using dalrimex.CustomField.Core.Bus.Saga.Sections;
using dalrimex.CustomField.Core.Bus.Saga.SubSections;
using dalrimex.CustomField.Core.Configuration;
using MassTransit;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace dalrimex.CustomField.Example;

/// <summary>
/// Joins the library's parts into one service: its DbContext on PostgreSQL, the mapping, the
/// consumer services and MassTransit's mediator with the library's consumers and the sync saga.
/// </summary>
public static class CustomFieldService
{
    public const string DefaultConnection =
        "Host=localhost;Username=postgres;Password=postgres;Database=customfields_example";

    /// <summary>
    /// The messages that the service takes, by their short names, such as FormEvent.Created.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, Type> MessageTypes = new[]
    {
        typeof(FormEvent.Created), typeof(FormEvent.Updated), typeof(FormEvent.Deleted),
        typeof(FieldEvent.Created), typeof(FieldEvent.Updated), typeof(FieldEvent.Deleted),
        typeof(ItemEvent.Created), typeof(ItemEvent.Updated), typeof(ItemEvent.Deleted),
        typeof(CustomFieldIsUp),
        typeof(FormGetAll.Response), typeof(FormGetAll.IdsResponse),
        typeof(SectionGetAll.Response), typeof(SectionGetAll.IdsResponse),
        typeof(SubSectionGetAll.Response), typeof(SubSectionGetAll.IdsResponse),
        typeof(FieldGetAll.Response), typeof(FieldGetAll.IdsResponse),
        typeof(ItemGetAll.Response), typeof(ItemGetAll.IdsResponse),
    }.ToDictionary(t => t.FullName!.Split('.').Last().Replace('+', '.'));

    public static ServiceProvider Build(string connectionString)
    {
        var services = new ServiceCollection();
        // A singleton, so every context shares one data source and its connection pool; the enums
        // are registered on the builder, before Build, under the same schema that OnModelCreating
        // passes to UseCustomFieldEnums.
        services.AddSingleton(_ =>
        {
            var dataSourceBuilder = new NpgsqlDataSourceBuilder(connectionString);
            dataSourceBuilder.RegisterCustomFieldEnums(Constants.Postgres.Schema);
            return dataSourceBuilder.Build();
        });
        services.AddDbContext<CustomFieldDbContext>((provider, options) =>
            options.UseNpgsql(provider.GetRequiredService<NpgsqlDataSource>()));
        // Forwards plain DbContext to the scoped CustomFieldDbContext, so within one scope a
        // service asking for either gets the same instance and change tracker.
        services.AddScoped<DbContext>(provider => provider.GetRequiredService<CustomFieldDbContext>());
        services.AddAutoMapper(config => config.AddProfile<MappingProfile>());
        services.AddScoped<SagaBusContext>();
        services.AddScoped<IFormConsumerService, FormConsumerServiceBase<Form>>();
        services.AddScoped<ISectionConsumerService, SectionConsumerServiceBase<Section>>();
        services.AddScoped<ISubSectionConsumerService, SubSectionConsumerServiceBase<SubSection>>();
        services.AddScoped<IFieldConsumerService, FieldConsumerServiceBase<Field>>();
        services.AddScoped<IItemConsumerService, ItemConsumerServiceBase<Item>>();
        // Only form, field and item events get consumers; the get-all responses reach the library
        // through the saga instead.
        services.AddMediator(mediator =>
        {
            mediator.AddConsumer<FormEventConsumerBase.Created>();
            mediator.AddConsumer<FormEventConsumerBase.Updated>();
            mediator.AddConsumer<FormEventConsumerBase.Deleted>();
            mediator.AddConsumer<FieldEventConsumerBase.Created>();
            mediator.AddConsumer<FieldEventConsumerBase.Updated>();
            mediator.AddConsumer<FieldEventConsumerBase.Deleted>();
            mediator.AddConsumer<ItemEventConsumerBase.Created>();
            mediator.AddConsumer<ItemEventConsumerBase.Updated>();
            mediator.AddConsumer<ItemEventConsumerBase.Deleted>();
            // The sync instance lives only as long as this provider.
            mediator.AddSagaStateMachine<SyncStateMachine, SagaState>().InMemoryRepository();
        });
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Drops the database and creates it anew, with the schema the configurations describe.
    /// </summary>
    public static async Task RecreateDatabaseAsync(IServiceProvider provider)
    {
        await using var scope = provider.CreateAsyncScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<CustomFieldDbContext>();
        // Deleting first makes EnsureCreatedAsync build the whole schema from the current model,
        // since it does nothing to a database that already exists; all stored data is lost.
        await dbContext.Database.EnsureDeletedAsync();
        await dbContext.Database.EnsureCreatedAsync();
    }
}
