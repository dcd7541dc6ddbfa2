/*
 * Tests the event path for forms, fields and items. Each test sends events through ServiceTest's
 * Send and reads the stored rows back with Rows<T>, checking create, update and delete.
 */
using dalrimex.CustomField.Core.Bus.Replication.Fields;
using dalrimex.CustomField.Core.Bus.Replication.Forms;
using dalrimex.CustomField.Core.Bus.Replication.Items;
using dalrimex.CustomField.Core.Domain.Fields;
using dalrimex.CustomField.Core.Domain.Fields.FieldLists;
using dalrimex.CustomField.Example;
using static dalrimex.CustomField.Tests.Messages;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// Bus events sent through the example's mediator to the library's consumers.
/// </summary>
public class EventTests : ServiceTest
{
    [Fact]
    public async Task Form_events_create_update_and_delete_a_form()
    {
        var id = Guid.NewGuid();
        await Send(new FormEvent.Created { Id = id, Key = "contact", Label = "Contact", CreatedAt = Now, LastModifiedAt = Now });
        // Same Id as the create, so a single row with the new label shows that the update changed
        // the row rather than adding one.
        await Send(new FormEvent.Updated { Id = id, Key = "contact", Label = "Renamed", CreatedAt = Now, LastModifiedAt = Now });
        Assert.Equal("Renamed", Assert.Single(await Rows<Form>()).Label);

        await Send(new FormEvent.Deleted { Id = id });
        // Deleted needs only the Id.
        Assert.Empty(await Rows<Form>());
    }

    [Fact]
    public async Task Field_events_store_each_kind_with_its_own_column()
    {
        var (textAreaId, radioId) = (Guid.NewGuid(), Guid.NewGuid());
        // Two kinds with their own columns, then an update of one, to check that each is stored
        // and read back as its kind's class.
        await Send(new FieldEvent.Created
            { Id = textAreaId, Kind = FieldKind.TextArea, Key = "comment", Rows = 3, CreatedAt = Now, LastModifiedAt = Now });
        await Send(new FieldEvent.Created
            { Id = radioId, Kind = FieldKind.Radio, Key = "salutation", Orientation = Orientation.Vertical, CreatedAt = Now, LastModifiedAt = Now });
        await Send(new FieldEvent.Updated
            { Id = textAreaId, Kind = FieldKind.TextArea, Key = "comment", Rows = 8, CreatedAt = Now, LastModifiedAt = Now });

        var fields = await Rows<Field>();
        // Reading through Field yields the class chosen by Kind, so IsType checks the
        // discriminator; Rows is 8, the updated value, not 3.
        Assert.Equal(8, Assert.IsType<TextAreaField>(fields.Single(x => x.Id == textAreaId)).Rows);
        Assert.Equal(Orientation.Vertical, Assert.IsType<RadioField>(fields.Single(x => x.Id == radioId)).Orientation);

        await Send(new FieldEvent.Deleted { Id = textAreaId });
        // Deleting the text area leaves only the radio.
        Assert.Equal(radioId, Assert.Single(await Rows<Field>()).Id);
    }

    [Fact]
    public async Task Item_events_create_update_and_delete_an_item()
    {
        var (id, listId) = (Guid.NewGuid(), Guid.NewGuid());
        await Send(new ItemEvent.Created
            { Id = id, OperationId = OperationId, Key = "mr", Label = "Mr", Order = 1, FieldListId = listId, CreatedAt = Now, LastModifiedAt = Now });
        await Send(new ItemEvent.Updated
            { Id = id, OperationId = OperationId, Key = "mr", Label = "Mr.", Order = 2, FieldListId = listId, CreatedAt = Now, LastModifiedAt = Now });
        var item = Assert.Single(await Rows<Item>());
        // Order is a ushort, so it is cast to int for the tuple to equal ("Mr.", 2).
        Assert.Equal(("Mr.", 2), (item.Label, (int)item.Order));

        await Send(new ItemEvent.Deleted { Id = id, OperationId = OperationId });
        Assert.Empty(await Rows<Item>());
    }
}
