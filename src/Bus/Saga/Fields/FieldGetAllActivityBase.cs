/*
 * Stores the fields carried by a FieldGetAll.Response by passing the whole message to the consumer
 * service's AddOrUpdateRangeAsync. It then runs the base activity and returns the inserted and
 * updated fields as a pair.
 */
using MassTransit;
using dalrimex.Bus.Saga;
using Microsoft.EntityFrameworkCore;
using dalrimex.CustomField.Core.Bus.Replication.Fields;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Core.Bus.Saga.Fields;

public class FieldGetAllActivityBase : ActivityBase<SagaState, FieldGetAll.Response>
{
    private readonly IFieldConsumerService _consumerService;

    public FieldGetAllActivityBase(
        IFieldConsumerService consumerService)
    {
        _consumerService = consumerService;
    }
    public override async Task<(IEnumerable<IField>, IEnumerable<IField>)> Execute(
        BehaviorContext<SagaState, FieldGetAll.Response> context,
        IBehavior<SagaState, FieldGetAll.Response> next
    )
    {
        // The service gets the message and the saga's cancellation token, and it decides which
        // fields count as inserted and which as updated.
        var (
            entitiesInserted,
            entitiesUpdated
        ) = await _consumerService.AddOrUpdateRangeAsync<FieldGetAll.Response, FieldGetAll.Data>(context.Message, context.CancellationToken);

        // The base activity runs only after the save finishes, so a failing save skips it.
        await base.Execute(context, next);

        return (
            entitiesInserted,
            entitiesUpdated
        );
    }
}
