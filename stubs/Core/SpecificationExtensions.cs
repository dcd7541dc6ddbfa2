// Stand-in for Ardalis.Specification.EntityFrameworkCore, which the registry does not serve: only
// WithSpecification, handing on to Ardalis.Specification's own WhereEvaluator.
namespace Ardalis.Specification.EntityFrameworkCore;

public static class SpecificationExtensions
{
    public static IQueryable<T> WithSpecification<T>(this IQueryable<T> source, ISpecification<T> specification)
        where T : class
        => WhereEvaluator.Instance.GetQuery(source, specification);
}
