/*
 * Contact and Participant take 0 and 1, then values jump to 3, so no member has value 2.
 */
namespace dalrimex.CustomField.Core.Domain.Forms;

public enum Scope
{
    Contact,
    Participant,
    Chair = 3,
    Speaker = 4,
    Session = 5,
    Presentation = 6
}
