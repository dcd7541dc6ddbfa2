/*
 * Defines a query filter over forms that matches a single id or any id in a supplied collection.
 */
using dalrimex.CustomField.Core.Domain.Forms;
using Ardalis.Specification;

namespace dalrimex.CustomField.Core.Domain.Forms.Specifications
{
    public class FormByIdSpec : Specification<IForm>
    {
        public FormByIdSpec(Guid id)
        {
            _ = Query.Where(x => x.Id == id);
        }

        /// <summary>
        /// Passing no ids yields no forms.
        /// </summary>
        public FormByIdSpec(IEnumerable<Guid> ids)
        {
            _ = Query.Where(x => ids.Contains(x.Id));
        }
    }
}
