// Stand-in for the maker's framework (Lanlavik.Data): more of the business results (the
// arguments of a violation, replacing a message, the results of simple and external services)
// and the error codes of the framework's own areas.
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Data
{
    public partial class BusinessViolation
    {
        /// <summary>The values the message was formatted with.</summary>
        [DataMember] public object[] Arguments { get; set; }
    }

    public partial class BusinessResult
    {
        public bool HasViolations()
        {
            return Violations.Count > 0;
        }

        /// <summary>Gives the violations of this kind the message newMessage, formatted with their arguments.</summary>
        public void ChangerMessageViolation(int errorKind, string newMessage)
        {
            foreach (var violation in Violations.Where(v => v.ErrorKind == errorKind))
            {
                violation.Message = violation.Arguments != null && violation.Arguments.Length > 0 && newMessage != null
                    ? string.Format(newMessage, violation.Arguments)
                    : newMessage;
            }
        }
    }

    /// <summary>The result of a simple service call.</summary>
    [DataContract]
    public partial class SimpleBusinessResult : BusinessResult
    {
    }

    public static partial class BusinessResultHelper
    {
        public static readonly int ExternalServiceError = BusinessErrorKinds.GetNewId(990000, 3);

        /// <summary>A business result holding the violations of an external service's result.</summary>
        public static BusinessResult CreateFrom(SimpleBusinessResultV2 external)
        {
            var result = new BusinessResult();
            foreach (var violation in external.Violations)
            {
                if (violation.Level == SimpleViolationLevelV2.ERROR)
                {
                    result.AddError(ExternalServiceError, violation.Message);
                }
                else
                {
                    result.AddWarning(ExternalServiceError, violation.Message);
                }
            }
            return result;
        }
    }

    public partial class BusinessErrorKinds
    {
        public static class DashBoard
        {
            public static readonly int UnknowActionTypeError = GetNewId(991000, 1);
        }

        public static class DatabaseRef
        {
            public static readonly int DatabaseRefDoesNotExist = GetNewId(992000, 1);
            // named by callers (a query that ran out of time); no file shows its number
            public static readonly int Timeout = GetNewId(992000, 2);
        }
    }
}
