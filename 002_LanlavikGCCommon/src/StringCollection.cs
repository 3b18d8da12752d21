namespace Lanlavik.GC.Common
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Liste de strings
    /// </summary>
    [CollectionDataContract(Namespace="")]
    public class StringCollection : List<String>
    {
    }  
}
