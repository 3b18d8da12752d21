using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Collection de lot inter opérationnel.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class LotCollection : List<LotInterop>
    {
    }
}
