/*
 * A List of VinAlc, serialized as a collection contract in the empty XML namespace.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System.Runtime.Serialization;

    [CollectionDataContract(Namespace = "")]
    public class VinAlcCollection : List<VinAlc>
    {
    }
}
