/*
 * Handles a saga's SubSectionGetAll response by storing the received sub-sections through the
 * sub-section consumer service, then passing the message on down the saga behavior chain and
 * returning the inserted and updated sub-sections as two separate sequences.
 */
using MassTransit;
using dalrimex.CustomField.Core.Bus.Replication.SubSections;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Bus.Saga;

namespace dalrimex.CustomField.Core.Bus.Saga.SubSections
{
    public class SubSectionGetAllActivityBase : ActivityBase<SagaState, SubSectionGetAll.Response>
    {
        private readonly ISubSectionConsumerService _consumerService;

        public SubSectionGetAllActivityBase(ISubSectionConsumerService consumerService)
        {
            _consumerService = consumerService;
        }

        public async override Task<(IEnumerable<Domain.SubSections.ISubSection>, IEnumerable<Domain.SubSections.ISubSection>)> Execute(BehaviorContext<SagaState, SubSectionGetAll.Response> context, IBehavior<SagaState, SubSectionGetAll.Response> next)
        {
            // save the entities related to the response
            var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<SubSectionGetAll.Response, SubSectionGetAll.Data>(context.Message, context.CancellationToken);

            // The save is awaited first, so the next behavior only runs once the sub-sections are
            // stored, and a failed save stops the chain here.
            await base.Execute(context, next);

            return (entitiesInserted, entitiesUpdated);
        }
    }
}
