using System.Collections.Generic;
using System.Diagnostics;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// Collects the errors of one patch run. Each error is traced as it is added.
    /// </summary>
    public class PatchErrorManager
    {
        private readonly List<PatchOperationException> _errors = new List<PatchOperationException>();

        public IList<PatchOperationException> Errors
        {
            get { return _errors; }
        }

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        public void AddGenericError(PatchOperationException error)
        {
            _errors.Add(error);
            Trace.TraceError("{0}: {1}", error.ErrorCode, error.Message);
        }
    }
}
