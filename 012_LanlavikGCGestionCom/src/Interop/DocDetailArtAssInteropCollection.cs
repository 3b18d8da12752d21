using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Collection des articles associés
    /// </summary>
	[CollectionDataContract(Namespace = "")]
	public class DocDetailArtAssInteropCollection : List<DocDetailArtAssInterop> { }
}
