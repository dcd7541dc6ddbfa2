/*
 * Deletes every stored TForm whose Id is missing from the ID list in a FormGetAll.IdsResponse,
 * saves that change and then runs the base activity.
 */
using MassTransit;
using dalrimex.Bus.Saga;
using Microsoft.EntityFrameworkCore;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core.Bus.Saga.Forms;

public class FormGetAllIdsActivityBase<TForm> : ActivityBase<SagaState, FormGetAll.IdsResponse>
    where TForm : class, IForm
{
    private readonly DbContext _dbContext;

    public FormGetAllIdsActivityBase(
        DbContext dbContext
    )
    {
        _dbContext = dbContext;
    }

    public override async Task Execute(
        BehaviorContext<SagaState, FormGetAll.IdsResponse> context,
        IBehavior<SagaState, FormGetAll.IdsResponse> next
    )
    {
        // Reads only the IDs of the forms stored now, without tracking.
        var dbIds = await _dbContext
            .Set<TForm>()
            .AsNoTracking()
            .Select(x => x.Id)
            .ToListAsync(context.CancellationToken);

        // Local IDs minus the received ones name the forms to delete. For example, local {5,6} and
        // received {6} remove form 5. Received IDs with no local row add nothing.
        var entities = _dbContext
            .Set<TForm>()
            .Where(x => dbIds.Except(context.Message.Data).Contains(x.Id)
        );
        _dbContext.RemoveRange(entities);
        
        // The removals are saved in one call before control moves to the base activity.
        await _dbContext.SaveChangesAsync(context.CancellationToken);
        
        await base.Execute(context, next);
    }
}
