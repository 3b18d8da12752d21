// Stand-in for the maker's framework (Lanlavik.ServiceModel): what the GC's WCF service contracts
// are marked with.
using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>Common interface of the GC's service contracts and of their proxies.</summary>
    public partial interface IServiceBase
    {
    }

    /// <summary>
    /// Marks a service contract as one whose operations report failures as standard WCF faults
    /// (the GC server start sends the exception's details in them).
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public partial class StandardFaultsAttribute : Attribute
    {
    }
}
