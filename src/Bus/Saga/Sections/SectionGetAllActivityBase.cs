/*
 * Handles a saga's SectionGetAll response by storing the received sections through the section
 * consumer service, then passing the message on down the saga behavior chain and returning the
 * sections that were inserted and those that were updated.
 */
using MassTransit;
using dalrimex.CustomField.Core.Bus.Replication.Sections;
using dalrimex.Bus.Saga.Persistence.Base;
using dalrimex.Bus.Saga;

namespace dalrimex.CustomField.Core.Bus.Saga.Sections
{
    public class SectionGetAllActivityBase : ActivityBase<SagaState, SectionGetAll.Response>
    {
        private readonly ISectionConsumerService _consumerService;

        public SectionGetAllActivityBase(ISectionConsumerService consumerService)
        {
            _consumerService = consumerService;
        }

        public async override Task<(IEnumerable<Domain.Sections.ISection>, IEnumerable<Domain.Sections.ISection>)> Execute(BehaviorContext<SagaState, SectionGetAll.Response> context, IBehavior<SagaState, SectionGetAll.Response> next)
        {
            // save the entities related to the response
            var (entitiesInserted, entitiesUpdated) = await _consumerService.AddOrUpdateRangeAsync<SectionGetAll.Response, SectionGetAll.Data>(context.Message, context.CancellationToken);

            // Runs only after the save completes, so later steps in the chain see the stored
            // sections; if the save throws, the chain does not continue.
            await base.Execute(context, next);

            return (entitiesInserted, entitiesUpdated);
        }
    }
}
