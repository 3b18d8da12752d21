// Stands in for the maker's service provider contract (Lanlavik.ServiceModel.IServiceProvider), which a screen names
// (in a using alias) beside System.IServiceProvider; no member of it is called.
namespace Lanlavik.ServiceModel
{
    public partial interface IServiceProvider
    {
    }
}
