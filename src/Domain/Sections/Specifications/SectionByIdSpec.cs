/*
 * Defines a query filter over sections that selects one id or every id in a collection.
 */
using Ardalis.Specification;

namespace dalrimex.CustomField.Core.Domain.Sections.Specifications
{
    public class SectionByIdSpec : Specification<ISection>
    {
        public SectionByIdSpec(Guid id)
        {
            _ = Query.Where(x => x.Id == id);
        }

        /// <summary>
        /// An empty collection selects nothing.
        /// </summary>
        public SectionByIdSpec(IEnumerable<Guid> ids)
        {
            _ = Query.Where(x => ids.Contains(x.Id));
        }
    }
}
