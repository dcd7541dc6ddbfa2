/*
 * Merges the items from an ItemGetAll response into storage through the item consumer service,
 * then hands the context to the base activity and reports which items were inserted and which were
 * updated.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Bus.Replication.Items;
using dalrimex.CustomField.Core.Domain.Items;
using MassTransit;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Saga.Items;

public class ItemGetAllActivityBase : ActivityBase<SagaState, ItemGetAll.Response>
{
    private readonly IItemConsumerService _consumerService;

    public ItemGetAllActivityBase(IItemConsumerService consumerService)
        => _consumerService = consumerService;

    public override async Task<(IEnumerable<IItem> EntitiesInserted, IEnumerable<IItem> EntitiesUpdated)> Execute(
        BehaviorContext<SagaState, ItemGetAll.Response> context,
        IBehavior<SagaState, ItemGetAll.Response> next)
    {
        // The generic arguments name the response type and its ItemGetAll.Data entry type, and the
        // behavior context's token lets the merge be cancelled.
        var (entitiesInserted, entitiesUpdated) =
            await _consumerService.AddOrUpdateRangeAsync<ItemGetAll.Response, ItemGetAll.Data>(context.Message, context.CancellationToken);

        await base.Execute(context, next);

        return (entitiesInserted, entitiesUpdated);
    }
}
