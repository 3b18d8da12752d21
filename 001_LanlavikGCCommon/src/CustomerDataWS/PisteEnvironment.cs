namespace Lanlavik.GC.Common.CustomerDataWS {
    using System.Runtime.Serialization;
    using System;

    /// <summary>
    /// Environment
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PisteEnvironment", Namespace = "http://schemas.datacontract.org/2004/07/XX_ws_CustomerDataService")]
    public enum PisteEnvironment
    {
        /// <summary>
        /// Sandbox
        /// </summary>
        [EnumMember]
        Sandbox = 0,
        /// <summary>
        /// Production
        /// </summary>
        [EnumMember]
        Production = 1,
        // named by callers (ChorusProWebServiceHelper): the production gateway under another name
        PROD = Production
    }
}
