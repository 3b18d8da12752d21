// Stands in for the maker's progress window (Lanlavik.Wait used as an instance: Start, Progress, Stop); no
// window here, it keeps the step reached out of the maximum.
namespace Lanlavik
{
    /// <summary>Options of a progress window (none used here).</summary>
    public enum WaitOptions
    {
        None = 0,
        // named by callers; no file shows its code
        Default = 1,
        NeverDelayShow = 2,
        Cancellable = 3,
        NoResult = 4,
        HideViewMode = 5,
        // named by callers (the stock consultation); no file shows their codes
        ShowProgress = 6,
        IgnoreCancel = 7,
        EvaluateProgressValue = 8,
        // named by callers (the stock valuation's background work); no file shows their codes
        Determined = 9,
        EnableCancelButton = 10,
    }

    public partial class Wait
    {
        public int MaximumStep { get; private set; }

        public int Position { get; set; }

        public bool IsStarted { get; private set; }

        public void Start(WaitOptions options, int maximumStep, string title, string message)
        {
            MaximumStep = maximumStep;
            Position = 0;
            IsStarted = true;
        }

        public void Progress(int steps)
        {
            Position += steps;
        }

        public void Stop()
        {
            IsStarted = false;
        }
    }
}
