using dalrimex.CustomField.Example;
using MassTransit.Mediator;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dalrimex.CustomField.Tests;

/// <summary>
/// Each test gets the example's service anew, on a database of its own created empty.
/// </summary>
public abstract class ServiceTest : IAsyncLifetime
{
    private static readonly string Connection = Environment.GetEnvironmentVariable("CUSTOMFIELD_TEST_CONNECTION")
        ?? "Host=localhost;Username=postgres;Password=postgres;Database=customfields_tests";

    protected ServiceProvider Provider { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        Provider = CustomFieldService.Build(Connection);
        await CustomFieldService.RecreateDatabaseAsync(Provider);
    }

    public async Task DisposeAsync() => await Provider.DisposeAsync();

    protected Task Send(object message) => Provider.GetRequiredService<IMediator>().Send(message);

    protected async Task<List<T>> Rows<T>() where T : class
    {
        await using var scope = Provider.CreateAsyncScope();
        return await scope.ServiceProvider.GetRequiredService<CustomFieldDbContext>().Set<T>().AsNoTracking().ToListAsync();
    }

    /// <summary>Runs work on a service of its own scope, as a caller of the library would.</summary>
    protected async Task<TResult> With<TService, TResult>(Func<TService, Task<TResult>> work) where TService : notnull
    {
        await using var scope = Provider.CreateAsyncScope();
        return await work(scope.ServiceProvider.GetRequiredService<TService>());
    }
}
