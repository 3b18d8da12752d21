// Stands in for more of the maker's progress window (Lanlavik.Wait.Start()): a start with no option, step count nor
// message (the shipment entry's refresh of its pallets' SSCC); no window here, it is marked started until Stop.
namespace Lanlavik
{
    public partial class Wait
    {
        public void Start()
        {
            Start(default(WaitOptions), 0, null, null);
        }
    }
}
