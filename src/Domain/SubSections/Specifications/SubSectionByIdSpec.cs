/*
 * Defines a query filter over sub-sections that selects one id or every id in a collection.
 */
using Ardalis.Specification;

namespace dalrimex.CustomField.Core.Domain.SubSections.Specifications
{
    public class SubSectionByIdSpec : Specification<ISubSection>
    {
        public SubSectionByIdSpec(Guid id)
        {
            _ = Query.Where(x => x.Id == id);
        }

        /// <summary>
        /// An empty collection selects nothing.
        /// </summary>
        public SubSectionByIdSpec(IEnumerable<Guid> ids)
        {
            _ = Query.Where(x => ids.Contains(x.Id));
        }
    }
}
