/*
 * Where a field must be filled in: None, back office, front office or Both.
 */
namespace dalrimex.CustomField.Core.Domain.Fields;

public enum RequiredScope
{
    None,
    BackOffice,
    FrontOffice,
    Both
}
