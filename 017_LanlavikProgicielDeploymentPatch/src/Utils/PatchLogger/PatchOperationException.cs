using System;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// An error met while patching, with the code that names its kind (for example
    /// "ApplicationStillRunning").
    /// </summary>
    [Serializable]
    public class PatchOperationException : Exception
    {
        public string ErrorCode { get; private set; }

        public PatchOperationException(string message, string errorCode)
            : this(message, errorCode, null)
        {
        }

        public PatchOperationException(string message, string errorCode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }
    }
}
