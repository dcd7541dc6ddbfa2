/*
 * Where an element is shown: None, back office, front office or Both.
 */
namespace dalrimex.CustomField.Core.Domain.Forms;

public enum DisplayScope
{
    None,
    BackOffice,
    FrontOffice,
    Both
}
