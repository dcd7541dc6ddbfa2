/*
 * Removes every stored TSection whose Id the SectionGetAll.IdsResponse no longer lists, commits
 * the removal, then hands on to the base activity.
 */
using dalrimex.Bus.Saga;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.CustomField.Core.Domain.Sections;
using MassTransit;
using Microsoft.EntityFrameworkCore;

namespace dalrimex.CustomField.Core.Bus.Saga.Sections;

public class SectionGetAllIdsActivityBase<TSection> : ActivityBase<SagaState, SectionGetAll.IdsResponse>
    where TSection : class, ISection
{
    private readonly DbContext _dbContext;

    public SectionGetAllIdsActivityBase(DbContext dbContext)
        => _dbContext = dbContext;

    public override async Task Execute(BehaviorContext<SagaState, SectionGetAll.IdsResponse> context,
        IBehavior<SagaState, SectionGetAll.IdsResponse> next)
    {
        var dbIds = await _dbContext
            .Set<TSection>()
            .AsNoTracking()
            .Select(x => x.Id)
            .ToListAsync(context.CancellationToken);
         
        // Stored ids {5,6,7} against Data {6} give an Except of {5,7}, so those two sections are
        // marked deleted when RemoveRange enumerates this query.
        var entities = _dbContext
            .Set<TSection>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id));
             
        _dbContext.RemoveRange(entities);

        // Deletions are written here, before the base activity runs; an empty Data list removes
        // every stored section.
        await _dbContext.SaveChangesAsync(context.CancellationToken);

        await base.Execute(context, next);
    }
}
