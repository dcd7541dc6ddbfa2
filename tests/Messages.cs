/*
 * Builds the get-all data records that the tests feed to the service, with one factory per entity
 * kind. Each call draws a fresh Guid as id, copies the key into the label, and stamps the shared
 * operation id and timestamp. Tests derive variants with `with` expressions, such as a new label
 * or a parent section id.
 */
using dalrimex.CustomField.Core.Bus.Saga.Fields;
using dalrimex.CustomField.Core.Bus.Saga.Forms;
using dalrimex.CustomField.Core.Bus.Saga.Items;
using dalrimex.CustomField.Core.Bus.Saga.Sections;
using dalrimex.CustomField.Core.Bus.Saga.SubSections;
using dalrimex.CustomField.Core.Domain.Fields;

namespace dalrimex.CustomField.Tests;

/// <summary>
/// Get-all records with a new id, the key as label and UTC audit times, as the owner sends them.
/// </summary>
public static class Messages
{
    /// <summary>
    /// Set once when the class is first used, so every record built during a test run carries the
    /// same operation id.
    /// </summary>
    public static readonly Guid OperationId = Guid.NewGuid();
    /// <summary>
    /// One UTC instant serves as both creation and last-modified time, so the two stamps of a
    /// record always match.
    /// </summary>
    public static readonly DateTime Now = DateTime.UtcNow;

    public static FormGetAll.Data Form(string key) => new()
        { Id = Guid.NewGuid(), OperationId = OperationId, Key = key, Label = key, CreatedAt = Now, LastModifiedAt = Now };

    public static SectionGetAll.Data Section(string key) => new()
        { Id = Guid.NewGuid(), OperationId = OperationId, Key = key, Label = key, CreatedAt = Now, LastModifiedAt = Now };

    public static SubSectionGetAll.Data SubSection(string key) => new()
        { Id = Guid.NewGuid(), OperationId = OperationId, Key = key, Label = key, CreatedAt = Now, LastModifiedAt = Now };

    /// <summary>
    /// Fields also need a kind, which the caller chooses; an Html record, for example, can then be
    /// given content.
    /// </summary>
    public static FieldGetAll.Data Field(FieldKind kind, string key) => new()
        { Id = Guid.NewGuid(), Kind = kind, OperationId = OperationId, Key = key, Label = key, CreatedAt = Now, LastModifiedAt = Now };

    public static ItemGetAll.Data Item(string key) => new()
        { Id = Guid.NewGuid(), OperationId = OperationId, Key = key, Label = key, CreatedAt = Now, LastModifiedAt = Now };
}
