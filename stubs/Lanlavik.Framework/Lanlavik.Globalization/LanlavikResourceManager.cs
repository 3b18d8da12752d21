// Stands in for the maker's resource manager (Lanlavik.Globalization.LanlavikResourceManager), which the shipment entry's
// commands name through an alias and call no member of.
namespace Lanlavik.Globalization
{
    public class LanlavikResourceManager
    {
    }
}
