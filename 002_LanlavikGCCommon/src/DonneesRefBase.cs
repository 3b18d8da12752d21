namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
    using Lanlavik.Data;
    
    /// <summary>
    /// Classe de base des données de référence
    /// </summary>
    [DataContract()]
    public class DonneesRefBase
    {
    }
}
