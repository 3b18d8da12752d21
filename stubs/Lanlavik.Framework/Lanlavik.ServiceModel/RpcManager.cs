// Stands in for the framework's Lanlavik.ServiceModel.RpcManager, which StockDAL opens with "using static"; no member of it is called.
namespace Lanlavik.ServiceModel
{
    public static partial class RpcManager
    {
    }
}
