// Stands in for the framework's IDataProvider (Lanlavik.Data): the contract under which client data providers are exported through MEF.
namespace Lanlavik.Data
{
    public interface IDataProvider
    {
    }

    public abstract partial class BusinessDataProviderBase : IDataProvider
    {
    }
}
