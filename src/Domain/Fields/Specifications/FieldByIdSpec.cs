/*
 * Defines a query filter over fields that matches either one id or any id in a given collection.
 */
using dalrimex.CustomField.Core.Domain.Fields;
using Ardalis.Specification;

namespace dalrimex.CustomField.Core.Domain.Fields.Specifications
{
    public class FieldByIdSpec : Specification<IField>
    {
        public FieldByIdSpec(Guid id)
        {
            _ = Query.Where(x => x.Id == id);
        }

        /// <summary>
        /// An empty collection matches no fields.
        /// </summary>
        public FieldByIdSpec(IEnumerable<Guid> ids)
        {
            _ = Query.Where(x => ids.Contains(x.Id));
        }
    }
}
