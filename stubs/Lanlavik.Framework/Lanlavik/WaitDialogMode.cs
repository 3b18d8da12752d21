// Stands in for more of the maker's progress window (Lanlavik.Wait): its display modes, the shared window
// (DefaultWaitService), a start with a mode, one step at a time and the status line; no window here.
namespace Lanlavik
{
    /// <summary>How the progress window shows itself.</summary>
    public enum WaitDialogMode
    {
        // named by callers; no file shows its code
        Default = 0,
        None = 1,
        Normal = 2,
        Countdown = 3,
        Determinate = 4,
        Indeterminate = 5,
        Unlimited = 6,
        Progress = 7,
        Incremental = 8,
        Monitored = 9,
        Modal = 10,
        Centered = 11,
        Hide = 12,
        HideCancel = 13,
        NoProgressErrorOnStop = 14,
        Execuded = 15,
    }

    public partial class Wait
    {
        private static readonly Wait _defaultWaitService = new Wait();

        /// <summary>The application's shared progress window.</summary>
        public static Wait DefaultWaitService { get { return _defaultWaitService; } }

        public WaitDialogMode Mode { get; private set; }

        /// <summary>The status line the window shows under its title.</summary>
        public string Status { get; set; }

        public void Start(WaitDialogMode mode)
        {
            Start(mode, WaitOptions.None, 0, null, null);
        }

        public void Start(WaitDialogMode mode, WaitOptions options, string message)
        {
            Start(mode, options, 0, null, message);
        }

        /// <summary>Starts the window in a mode; a resource key stands for the message where no text is given.</summary>
        public void Start(WaitDialogMode mode, WaitOptions options, int maximumStep = 0, string title = null, string message = null, string textResourceKey = null)
        {
            Mode = mode;
            Status = message ?? textResourceKey;
            Start(options, maximumStep, title, Status);
        }

        /// <summary>Moves the window one step on.</summary>
        public void ProgressOne()
        {
            Progress(1);
        }
    }
}
