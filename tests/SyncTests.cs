/*
 * Drives the example's sync saga through the mediator. Get-all responses are ignored until a
 * CustomFieldIsUp message starts the sync, and after that each entity's response is stored. A
 * second test stores two records per entity and then sends ids responses, which keep only the rows
 * they list. Each test starts on its own empty database.
 */
using dalrimex.CustomField.Core;
using dalrimex.CustomField.Core.Bus.Saga.Fields;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Bus.Saga.Items;
using dalrimex.CustomField.Core.Bus.Saga.Sections;
using dalrimex.CustomField.Core.Bus.Saga.SubSections;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Example;
using static dalrimex.CustomField.Tests.Messages;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// The example's sync saga, which runs the library's get-all activities.
/// </summary>
public class SyncTests : ServiceTest
{
    [Fact]
    public async Task CustomFieldIsUp_starts_the_sync_that_stores_each_get_all_response()
    {
        // The same response is sent before and after the sync starts; the first send must leave no
        // rows.
        var forms = new FormGetAll.Response { Data = [Form("travel")] };
        await Send(forms);
        Assert.Empty(await Rows<Form>());

        await Send(new CustomFieldIsUp());
        await Send(forms);
        await Send(new SectionGetAll.Response { Data = [Section("person")] });
        await Send(new SubSectionGetAll.Response { Data = [SubSection("names")] });
        // An Html field carries content, and it reads back as an HtmlField row with that content.
        await Send(new FieldGetAll.Response { Data = [Field(FieldKind.Html, "notice") with { Content = "<p>Hi</p>" }] });
        await Send(new ItemGetAll.Response { Data = [Item("mr")] });

        Assert.Equal("travel", Assert.Single(await Rows<Form>()).Key);
        Assert.Equal("person", Assert.Single(await Rows<Section>()).Key);
        Assert.Equal("names", Assert.Single(await Rows<SubSection>()).Key);
        Assert.Equal("<p>Hi</p>", Assert.IsType<HtmlField>(Assert.Single(await Rows<Field>())).Content);
        Assert.Equal("mr", Assert.Single(await Rows<Item>()).Key);
    }

    [Fact]
    public async Task Ids_responses_remove_the_rows_they_do_not_list()
    {
        // Each entity gets a record to keep here, and a second record to drop is added in each
        // response below, so every ids response has a row to remove.
        var (form, section, subSection, field, item) =
            (Form("kept"), Section("kept"), SubSection("kept"), Field(FieldKind.Text, "kept"), Item("kept"));
        await Send(new CustomFieldIsUp());
        await Send(new FormGetAll.Response { Data = [form, Form("gone")] });
        await Send(new SectionGetAll.Response { Data = [section, Section("gone")] });
        await Send(new SubSectionGetAll.Response { Data = [subSection, SubSection("gone")] });
        // The field to drop uses the Email kind while the kept one is Text, so the removal covers
        // more than one field kind.
        await Send(new FieldGetAll.Response { Data = [field, Field(FieldKind.Email, "gone")] });
        await Send(new ItemGetAll.Response { Data = [item, Item("gone")] });

        // Each ids response lists only the kept id, so the record added alongside it is removed.
        await Send(new FormGetAll.IdsResponse { Data = [form.Id] });
        await Send(new SectionGetAll.IdsResponse { Data = [section.Id] });
        await Send(new SubSectionGetAll.IdsResponse { Data = [subSection.Id] });
        await Send(new FieldGetAll.IdsResponse { Data = [field.Id] });
        await Send(new ItemGetAll.IdsResponse { Data = [item.Id] });

        // In every table, only the kept row remains.
        Assert.Equal(form.Id, Assert.Single(await Rows<Form>()).Id);
        Assert.Equal(section.Id, Assert.Single(await Rows<Section>()).Id);
        Assert.Equal(subSection.Id, Assert.Single(await Rows<SubSection>()).Id);
        Assert.Equal(field.Id, Assert.Single(await Rows<Field>()).Id);
        Assert.Equal(item.Id, Assert.Single(await Rows<Item>()).Id);

        // An empty list removes every row.
        await Send(new ItemGetAll.IdsResponse { Data = [] });
        Assert.Empty(await Rows<Item>());
    }
}
