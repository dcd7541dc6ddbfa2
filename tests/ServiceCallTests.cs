/*
 * Exercises the consumer services' single and batch calls directly, each call through its own DI
 * scope via With. The resulting rows are checked with a separate no-tracking read. The tests cover
 * add-then-update by id, a subsection linked to its section, a batch that separates inserted from
 * updated records, range removal, and deletes of ids that were never stored.
 */
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Bus.Replication.Sections;
using dalrimex.CustomField.Core.Bus.Replication.SubSections;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Domain.Forms;
using dalrimex.CustomField.Core.Domain.Sections;
using dalrimex.CustomField.Core.Domain.SubSections;
using dalrimex.CustomField.Example;
using static dalrimex.CustomField.Tests.Messages;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// The consumer services' public calls, on the services the example registers.
/// </summary>
public class ServiceCallTests : ServiceTest
{
    [Fact]
    public async Task Section_and_subsection_services_add_update_and_remove()
    {
        var section = Section("person");
        // The subsection record carries the section's id, which the stored subsection row must
        // keep.
        var subSection = SubSection("names") with { SectionId = section.Id };
        await With<ISectionConsumerService, ISection>(x => x.AddOrUpdateAsync(section, default));
        // This record has the same id as the first, so it updates the stored row instead of adding
        // one; only one row, with the new label, remains.
        await With<ISectionConsumerService, ISection>(x => x.AddOrUpdateAsync(section with { Label = "Renamed" }, default));
        await With<ISubSectionConsumerService, ISubSection>(x => x.AddOrUpdateAsync(subSection, default));
        Assert.Equal("Renamed", Assert.Single(await Rows<Section>()).Label);
        Assert.Equal(section.Id, Assert.Single(await Rows<SubSection>()).SectionId);

        // The section is removed while its subsection row still points to it, and both tables end
        // up empty.
        await With<ISectionConsumerService, bool>(x => x.RemoveAsync(section.Id, default));
        await With<ISubSectionConsumerService, bool>(x => x.RemoveAsync(subSection.Id, default));
        Assert.Empty(await Rows<Section>());
        Assert.Empty(await Rows<SubSection>());
    }

    [Fact]
    public async Task Batch_calls_tell_inserted_from_updated_and_remove_a_range()
    {
        var (known, fresh) = (Form("known"), Form("fresh"));
        await With<IFormConsumerService, IForm>(x => x.AddOrUpdateAsync(known, default));

        // The batch holds one record whose id is already stored and one new record. The call
        // returns the inserted entities and the updated entities as two separate sequences.
        var (created, updated) = await With<IFormConsumerService, (IEnumerable<IForm>, IEnumerable<IForm>)>(x =>
            x.AddOrUpdateRangeAsync<FormGetAll.Response, FormGetAll.Data>(
                new FormGetAll.Response { Data = [known with { Label = "Renamed" }, fresh] }, default));
        Assert.Equal(fresh.Id, Assert.Single(created).Id);
        // The pattern match copies the single updated entity's id and label into a tuple, so one
        // assertion checks both.
        Assert.Equal((known.Id, "Renamed"), Assert.Single(updated) is var u ? (u.Id, u.Label) : default);
        Assert.Equal(2, (await Rows<Form>()).Count);

        // The range names only the known form, so only the fresh form should remain afterwards.
        await With<IFormConsumerService, bool>(x => x.RemoveRangeAsync([known.Id], default));
        Assert.Equal(fresh.Id, Assert.Single(await Rows<Form>()).Id);
    }

    [Fact]
    public async Task Deleting_unknown_ids_succeeds_and_changes_nothing()
    {
        await With<IFormConsumerService, IForm>(x => x.AddOrUpdateAsync(Form("kept"), default));

        // A delete event for an id that was never stored passes through the mediator without
        // throwing.
        await Send(new FormEvent.Deleted { Id = Guid.NewGuid() });
        // RemoveRangeAsync reports true even though none of the given ids exist.
        Assert.True(await With<IFormConsumerService, bool>(x => x.RemoveRangeAsync([Guid.NewGuid()], default)));
        Assert.Single(await Rows<Form>());
    }
}
