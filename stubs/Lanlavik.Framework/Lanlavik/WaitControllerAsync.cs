// Stands in for the maker's background-work controller of the progress window (Lanlavik.WaitControllerAsync<T>,
// WaitWorkEventArgs<T>, WaitFinishedEventArgs): Start runs the DoWork handlers on a worker thread with the caller's
// parameter, Cancel asks the work to stop, and Finished is raised back on the starting thread's context with the
// work's result and whether it was cancelled. No window here: the progress reached and its text are kept.
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanlavik.Data;

namespace Lanlavik
{
    public partial class Wait
    {
        /// <summary>True while the window is started.</summary>
        public bool Active { get { return IsStarted; } }
    }

    /// <summary>Runs a piece of work in the background, with a progress and a cancel.</summary>
    public class WaitControllerAsync<T> : IDisposable
    {
        private SynchronizationContext _context;
        private volatile bool _isCanceled;
        private volatile bool _isActive;

        public event EventHandler<WaitWorkEventArgs<T>> DoWork;

        public event EventHandler Canceled;

        public event EventHandler<WaitFinishedEventArgs> Finished;

        /// <summary>True while the work runs.</summary>
        public bool IsActive { get { return _isActive; } }

        /// <summary>True once a cancel was asked for the running work.</summary>
        public bool IsCanceled { get { return _isCanceled; } }

        public WaitOptions Options { get; private set; }

        public int Maximum { get; private set; }

        public int Position { get; private set; }

        public string Message { get; private set; }

        /// <summary>Starts the work: the DoWork handlers run on a worker thread with param.</summary>
        public void Start(WaitOptions options, int maximum, string message, T param)
        {
            if (_isActive)
            {
                throw new InvalidOperationException("The work is already running.");
            }
            Options = options;
            Maximum = maximum;
            Position = 0;
            Message = message;
            _isCanceled = false;
            _isActive = true;
            _context = SynchronizationContext.Current;
            var args = new WaitWorkEventArgs<T>(param);
            Task.Factory.StartNew(() => Run(args), CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        private void Run(WaitWorkEventArgs<T> args)
        {
            Exception error = null;
            try
            {
                var handler = DoWork;
                if (handler != null)
                {
                    handler(this, args);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            _isActive = false;
            var finished = new WaitFinishedEventArgs(args.Result, args.Cancel || _isCanceled, error);
            Post(() =>
            {
                if (finished.Error != null)
                {
                    throw new System.Reflection.TargetInvocationException(finished.Error);
                }
                var handler = Finished;
                if (handler != null)
                {
                    handler(this, finished);
                }
            });
        }

        private void Post(Action action)
        {
            if (_context != null)
            {
                _context.Post(_ => action(), null);
            }
            else
            {
                action();
            }
        }

        /// <summary>Asks the running work to stop (it reads IsCanceled between its steps).</summary>
        public void Cancel()
        {
            _isCanceled = true;
            var handler = Canceled;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void ProgressTo(int position)
        {
            Position = position;
        }

        public void ProgressTo(int position, string message)
        {
            Position = position;
            Message = message;
        }

        public void Dispose()
        {
            if (_isActive)
            {
                _isCanceled = true;
            }
            DoWork = null;
            Canceled = null;
            Finished = null;
        }
    }

    /// <summary>What the background work receives and hands back.</summary>
    public class WaitWorkEventArgs<T> : EventArgs
    {
        public WaitWorkEventArgs(T param)
        {
            Param = param;
        }

        public T Param { get; private set; }

        /// <summary>The work's result, handed to the Finished handlers.</summary>
        public BusinessResult Result { get; set; }

        /// <summary>Set by the work when it stopped on a cancel.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>How the background work ended.</summary>
    public class WaitFinishedEventArgs : EventArgs
    {
        public WaitFinishedEventArgs(BusinessResult result, bool isCanceled, Exception error)
        {
            Result = result;
            IsCanceled = isCanceled;
            Error = error;
        }

        public BusinessResult Result { get; private set; }

        public bool IsCanceled { get; private set; }

        public Exception Error { get; private set; }
    }
}
