// Stand-in for the maker's framework (Lanlavik.Data.Provider): the mark of the provider a licence module's activation runs
// through (the GC's ActivationModuleDataProvider, for the cellar register). No caller names a member of it.
namespace Lanlavik.Data.Provider
{
    public interface IActivationModuleBusinessDataProvider
    {
    }
}
