/*
 * Deletes every stored TField whose Id is missing from the ID list in a FieldGetAll.IdsResponse,
 * saves that change and then runs the base activity.
 */
using MassTransit;
using dalrimex.Bus.Saga;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Core.Bus.Saga.Fields;

public class FieldGetAllIdsActivityBase<TField> : ActivityBase<SagaState, FieldGetAll.IdsResponse>
    where TField : class, IField
{
    private readonly DbContext _dbContext;

    public FieldGetAllIdsActivityBase(
        DbContext dbContext
    )
    {
        _dbContext = dbContext;
    }

    public override async Task Execute(
        BehaviorContext<SagaState, FieldGetAll.IdsResponse> context,
        IBehavior<SagaState, FieldGetAll.IdsResponse> next
    )
    {
        // Reads only the local IDs, without tracking, to learn which fields exist now.
        var dbIds = await _dbContext
            .Set<TField>()
            .AsNoTracking()
            .Select(x => x.Id)
            .ToListAsync(context.CancellationToken);

        // Local IDs minus the received ones are the fields to drop. For example, local {1,2,3} and
        // received {2,3,4} leave {1}, so field 1 is removed and 4 is not added. An empty list
        // removes them all.
        var entities = _dbContext
            .Set<TField>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id)
        );
        _dbContext.RemoveRange(entities);

        // One save commits all the removals together, before the base activity runs.
        await _dbContext.SaveChangesAsync(context.CancellationToken);
        
        await base.Execute(context, next);
    }
}
