namespace Lanlavik.GC.Common
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Collection de GuidContainer. <see cref="GuidContainer"/>
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class GuidCollection : List<GuidContainer>
    {
        
    }
}
