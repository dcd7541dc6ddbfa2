using MassTransit;
using dalrimex.Bus.Saga;
using Microsoft.EntityFrameworkCore;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Forms;

namespace dalrimex.CustomField.Core.Bus.Saga.Forms;

/// <summary>
/// Applies the full form list received from the other service to the local store, then lets the
/// rest of the saga behavior run.
/// </summary>
public class FormGetAllActivityBase : ActivityBase<SagaState, FormGetAll.Response>
{
    private readonly IFormConsumerService _consumerService;

    public FormGetAllActivityBase(
        IFormConsumerService consumerService)
    {
        _consumerService = consumerService;
    }
    public override async Task<(IEnumerable<IForm>, IEnumerable<IForm>)> Execute(
        BehaviorContext<SagaState, FormGetAll.Response> context,
        IBehavior<SagaState, FormGetAll.Response> next
    )
    {
        var (
            entitiesInserted,
            entitiesUpdated
        ) = await _consumerService.AddOrUpdateRangeAsync<FormGetAll.Response, FormGetAll.Data>(context.Message, context.CancellationToken);

        // Runs only after the add-or-update finishes, so later steps see the stored forms; an
        // exception above skips them.
        await base.Execute(context, next);

        return (
            entitiesInserted,
            entitiesUpdated
        );
    }
}
