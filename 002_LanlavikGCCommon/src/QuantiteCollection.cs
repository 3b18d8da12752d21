namespace Lanlavik.GC.Common
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	
	/// <summary>
	/// Ensemble de quantité <see cref="Quantite"/>
	/// </summary>
    [CollectionDataContract(Namespace="")]
    public class QuantiteCollection : List<Quantite>
	{
        
	}
}
