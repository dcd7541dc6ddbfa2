/*
 * HTML label field whose markup sits in Content, declared non-nullable.
 */
namespace dalrimex.CustomField.Core.Domain.Fields.Labels;

public interface IHtml : ILabel
{
    string Content { get; set; }
}
