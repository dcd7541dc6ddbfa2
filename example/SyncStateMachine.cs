/*
 * Runs the full sync as a MassTransit state machine with a single instance. CustomFieldIsUp moves
 * it into Syncing, and from then on each get-all response runs the library activity for its
 * entity. Plain responses run an activity with no type argument; ids responses run a generic one
 * closed over the example's entity class. The state lives in SagaState and, through the in-memory
 * repository set up in Build, only in memory.
 */
using dalrimex.Bus.Saga;
using dalrimex.CustomField.Core;
using dalrimex.CustomField.Core.Bus.Saga.Fields;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Bus.Saga.Items;
using dalrimex.CustomField.Core.Bus.Saga.Sections;
using dalrimex.CustomField.Core.Bus.Saga.SubSections;
using MassTransit;

namespace dalrimex.CustomField.Example;

/// <summary>
/// The full sync: CustomFieldIsUp starts it; while it runs, each get-all response stores the rows
/// it brings, and each ids response removes the local rows it no longer lists. The service has one
/// sync, so every message correlates with the same instance.
/// </summary>
public class SyncStateMachine : MassTransitStateMachine<SagaState>
{
    public static readonly Guid SyncId = new("c0570f1e-1d00-4000-8000-000000000001");

    public State Syncing { get; private set; } = null!;
    public Event<CustomFieldIsUp> IsUp { get; private set; } = null!;
    public Event<FormGetAll.Response> Forms { get; private set; } = null!;
    public Event<FormGetAll.IdsResponse> FormIds { get; private set; } = null!;
    public Event<SectionGetAll.Response> Sections { get; private set; } = null!;
    public Event<SectionGetAll.IdsResponse> SectionIds { get; private set; } = null!;
    public Event<SubSectionGetAll.Response> SubSections { get; private set; } = null!;
    public Event<SubSectionGetAll.IdsResponse> SubSectionIds { get; private set; } = null!;
    public Event<FieldGetAll.Response> Fields { get; private set; } = null!;
    public Event<FieldGetAll.IdsResponse> FieldIds { get; private set; } = null!;
    public Event<ItemGetAll.Response> Items { get; private set; } = null!;
    public Event<ItemGetAll.IdsResponse> ItemIds { get; private set; } = null!;

    public SyncStateMachine()
    {
        // The state's name is kept as a string in SagaState.CurrentState.
        InstanceState(x => x.CurrentState);
        Event(() => IsUp, x => x.CorrelateById(_ => SyncId));
        Event(() => Forms, x => x.CorrelateById(_ => SyncId));
        Event(() => FormIds, x => x.CorrelateById(_ => SyncId));
        Event(() => Sections, x => x.CorrelateById(_ => SyncId));
        Event(() => SectionIds, x => x.CorrelateById(_ => SyncId));
        Event(() => SubSections, x => x.CorrelateById(_ => SyncId));
        Event(() => SubSectionIds, x => x.CorrelateById(_ => SyncId));
        Event(() => Fields, x => x.CorrelateById(_ => SyncId));
        Event(() => FieldIds, x => x.CorrelateById(_ => SyncId));
        Event(() => Items, x => x.CorrelateById(_ => SyncId));
        Event(() => ItemIds, x => x.CorrelateById(_ => SyncId));

        // Only IsUp is accepted in the initial state, so it creates the instance; the get-all
        // events are wired only for Syncing and act only after it.
        Initially(When(IsUp).TransitionTo(Syncing));

        // No event here leaves Syncing, so the instance stays in it and each later response is
        // applied as it comes.
        During(Syncing,
            When(Forms).Activity(x => x.OfType<FormGetAllActivityBase>()),
            When(FormIds).Activity(x => x.OfType<FormGetAllIdsActivityBase<Form>>()),
            When(Sections).Activity(x => x.OfType<SectionGetAllActivityBase>()),
            When(SectionIds).Activity(x => x.OfType<SectionGetAllIdsActivityBase<Section>>()),
            When(SubSections).Activity(x => x.OfType<SubSectionGetAllActivityBase>()),
            When(SubSectionIds).Activity(x => x.OfType<SubSectionGetAllIdsActivityBase<SubSection>>()),
            When(Fields).Activity(x => x.OfType<FieldGetAllActivityBase>()),
            When(FieldIds).Activity(x => x.OfType<FieldGetAllIdsActivityBase<Field>>()),
            When(Items).Activity(x => x.OfType<ItemGetAllActivityBase>()),
            When(ItemIds).Activity(x => x.OfType<ItemGetAllIdsActivityBase<Item>>()));
    }
}
