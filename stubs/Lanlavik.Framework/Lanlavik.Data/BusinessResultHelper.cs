// Stand-in for the maker's framework (Lanlavik.Data.BusinessResultHelper.CreateFrom of a typed external result, which part 014's
// stock services take as a typed business result): the external service's violations under the error kind, with its value.

namespace Lanlavik.Data
{
    public static partial class BusinessResultHelper
    {
        public static BusinessResult<T> CreateFrom<T>(SimpleBusinessResultV2<T> external, int errorKind)
        {
            var result = new BusinessResult<T> { Value = external.Value };
            result.Merge(CreateFrom((SimpleBusinessResultV2)external, errorKind));
            return result;
        }
    }
}
