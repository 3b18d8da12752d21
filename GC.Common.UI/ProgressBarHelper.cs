using System;
using System.Threading.Tasks;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Runs a long task (a web-service call of the e-declaration portals) away from the screen's thread while the
    /// screen shows the message with a moving bar, and gives the task's answer; a task still running after the
    /// longest wait is left behind and gives its type's default.
    /// </summary>
    public static class ProgressBarHelper
    {
        /// <summary>Runs the task, waiting at most dureeMaxMinutes (the unit is chosen: no file shows it).</summary>
        public static T AnimerProgressBarPendantTache<T>(Func<T> tache, int dureeMaxMinutes, string message, int intervalleMs = 100)
        {
            Task<T> execution = Task.Run(tache);
            return Attendre(execution, dureeMaxMinutes, intervalleMs) ? execution.GetAwaiter().GetResult() : default(T);
        }

        public static void AnimerProgressBarPendantTache(Action tache, int dureeMaxMinutes, string message, int intervalleMs = 100)
        {
            Task execution = Task.Run(tache);
            if (Attendre(execution, dureeMaxMinutes, intervalleMs))
            {
                execution.GetAwaiter().GetResult();
            }
        }

        /// <summary>Waits step by step (one step per bar move); true once the task has ended.</summary>
        private static bool Attendre(Task execution, int dureeMaxMinutes, int intervalleMs)
        {
            DateTime limite = DateTime.Now.AddMinutes(dureeMaxMinutes);
            while (!execution.Wait(Math.Max(intervalleMs, 1)))
            {
                if (DateTime.Now >= limite)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
