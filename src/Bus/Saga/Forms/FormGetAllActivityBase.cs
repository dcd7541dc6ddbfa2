/*
 * Stores the forms carried by a FormGetAll response, then continues through the base activity and
 * returns which forms were inserted and which were updated.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Domain.Forms;
using MassTransit;

namespace dalrimex.CustomField.Core.Bus.Saga.Forms;

public class FormGetAllActivityBase : ActivityBase<SagaState, FormGetAll.Response>
{
    private readonly IFormConsumerService _consumerService;

    public FormGetAllActivityBase(IFormConsumerService consumerService)
        => _consumerService = consumerService;

    public override async Task<(IEnumerable<IForm> EntitiesInserted, IEnumerable<IForm> EntitiesUpdated)> Execute(
        BehaviorContext<SagaState, FormGetAll.Response> context,
        IBehavior<SagaState, FormGetAll.Response> next)
    {
        // The consumer service merges the whole message into storage, and the two lists it returns
        // are passed back to the caller unchanged.
        var (entitiesInserted, entitiesUpdated) =
            await _consumerService.AddOrUpdateRangeAsync<FormGetAll.Response, FormGetAll.Data>(context.Message, context.CancellationToken);

        // Runs only after the merge has been awaited.
        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
