/*
 * Deletes every stored TItem whose Id is missing from the id list in an ItemGetAll.IdsResponse,
 * saves that deletion, and only then passes control to the base activity.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Items;
using MassTransit;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Saga.Items;

public class ItemGetAllIdsActivityBase<TItem> : ActivityBase<SagaState, ItemGetAll.IdsResponse>
    where TItem : class, IItem
{
    private readonly DbContext _dbContext;

    public ItemGetAllIdsActivityBase(DbContext dbContext)
        => _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, ItemGetAll.IdsResponse> context,
        IBehavior<SagaState, ItemGetAll.IdsResponse> next)
    {
        var dbIds = await _dbContext
            .Set<TItem>()
            .AsNoTracking()
            .Select(x => x.Id)
            .ToListAsync(context.CancellationToken);
        
        // This query is deferred. For stored ids {1,2,3} and message Data {2,3,4},
        // dbIds.Except(Data) is {1}, so only item 1 is selected; ids that appear only in the
        // message are ignored.
        var entities = _dbContext
            .Set<TItem>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));
    
        _dbContext.RemoveRange(entities);

        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
