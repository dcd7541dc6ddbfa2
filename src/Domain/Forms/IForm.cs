/*
 * A form is the common element plus a single Scope setting.
 */
using dalrimex.CustomField.Core.Domain.Common;
using dalrimex.Core.Interfaces.Entity;

namespace dalrimex.CustomField.Core.Domain.Forms;

public interface IForm : ICustomFieldElement, IKey, IExternalReference, IAuditable
{
    Scope Scope { get; set; }
}
