/*
 * Defines a query filter over items that selects one id or every id in a collection.
 */
using Ardalis.Specification;

namespace dalrimex.CustomField.Core.Domain.Items.Specifications
{
    public class ItemByIdSpec : Specification<IItem>
    {
        public ItemByIdSpec(Guid id)
        {
            _ = Query.Where(x => x.Id == id);
        }

        /// <summary>
        /// An empty collection selects nothing.
        /// </summary>
        public ItemByIdSpec(IEnumerable<Guid> ids)
        {
            _ = Query.Where(x => ids.Contains(x.Id));
        }
    }
}
