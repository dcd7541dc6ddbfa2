/*
 * Where a field is read-only; the default is None, and there is no back-office-only option.
 */
namespace dalrimex.CustomField.Core.Domain.Fields;

public enum ReadOnlyScope
{
    None,
    FrontOffice,
    Both
}
