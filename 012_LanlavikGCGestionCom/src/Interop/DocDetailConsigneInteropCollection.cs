using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Typed collection
    /// </summary>
	[CollectionDataContract(Namespace = "")]
    public class DocDetailConsigneInteropCollection : List<DocDetailConsigneInterop> { }
}
