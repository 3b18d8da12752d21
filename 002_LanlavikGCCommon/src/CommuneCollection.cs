/*
 * List of CommuneInteropGC, serialized as a collection contract in the empty XML namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [CollectionDataContract(Namespace = "")]
    public class CommuneCollection : List<CommuneInteropGC> { }
}
