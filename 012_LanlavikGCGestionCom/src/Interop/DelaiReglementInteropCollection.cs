using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Collection de délais de règlements
    /// </summary>
	[CollectionDataContract(Namespace = "")]
	public class DelaiReglementInteropCollection : List<DelaiReglementInterop> { }
}
