/*
 * Removes local sub-sections that no longer exist in the external source. It reads every stored
 * TSubSection id, keeps the ids missing from the id list in the IdsResponse, deletes those rows,
 * saves, and then passes the message down the saga behavior chain.
 */
using MassTransit;
using Microsoft.EntityFrameworkCore;
using dalrimex.CustomField.Core.Bus.Replication.SubSections;
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Bus.Saga;

namespace dalrimex.CustomField.Core.Bus.Saga.SubSections
{
    public class SubSectionGetAllIdsActivityBase<TSubSection> : ActivityBase<SagaState, SubSectionGetAll.IdsResponse> where TSubSection : class, Domain.SubSections.ISubSection
    {
        private readonly DbContext _dbContext;

        public SubSectionGetAllIdsActivityBase(DbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async override Task Execute(BehaviorContext<SagaState, SubSectionGetAll.IdsResponse> context, IBehavior<SagaState, SubSectionGetAll.IdsResponse> next)
        {
            // delete all entities that are not in the external database list
            var dbIds = await _dbContext.Set<TSubSection>().AsNoTracking().Select(x => x.Id).ToListAsync(context.CancellationToken);
            var subSectionsToDelete = await _dbContext.Set<TSubSection>()
                .Where(x => dbIds
                .Except(context.Message.Data).Contains(x.Id))
                .ToListAsync();

            _dbContext.RemoveRange(subSectionsToDelete);
            // The deletions are saved before base.Execute, so later steps run against the pruned
            // table.
            await _dbContext.SaveChangesAsync(context.CancellationToken);

            await base.Execute(context, next);
        }
    }
}
