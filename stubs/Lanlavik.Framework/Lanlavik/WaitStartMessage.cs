// Stands in for more of the maker's progress window (Lanlavik.Wait): a start with options, a maximum and a message
// (no title); no window here, it keeps the step reached out of the maximum.
namespace Lanlavik
{
    public partial class Wait
    {
        public void Start(WaitOptions options, int maximumStep, string message)
        {
            Start(options, maximumStep, null, message);
        }
    }
}
