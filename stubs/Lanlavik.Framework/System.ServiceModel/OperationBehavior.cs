// Stand-in for the maker's framework (Lanlavik.ServiceModel.OperationBehaviorAttribute and the ClientValidationMode it
// takes, which the framework declares in System.ServiceModel): a service operation's declared behaviour. It is not an
// IOperationBehavior (Mono's WCF would add it twice to an operation's behaviours); the operations' transaction is the one
// their data-access session opens and commits on Complete.
using System;

namespace System.ServiceModel
{
    /// <summary>Who validates the entities an operation receives: Manual, the operation itself.</summary>
    public enum ClientValidationMode
    {
        Manual
    }
}

namespace Lanlavik.ServiceModel
{
    [AttributeUsage(AttributeTargets.Method)]
    public partial class OperationBehaviorAttribute : Attribute
    {
        public bool TransactionScopeRequired { get; set; }

        public System.ServiceModel.ClientValidationMode ValidationMode { get; set; }
    }
}
