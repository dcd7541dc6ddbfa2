namespace dalrimex.CustomField.Core.Domain.Fields.FieldBasics;

/// <summary>
/// An upload field; it has only the members every field has.
/// </summary>
public interface IUpload : IFieldBasic
{
}
