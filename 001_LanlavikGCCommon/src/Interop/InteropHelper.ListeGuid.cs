using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common.Interop
{
    // Missing from the first commit, written from its callers (part 009's article and lot interop services,
    // part 015's lot interop manager): a list of Guids exchanged with the native managers as the XML of a
    // GuidCollectionContainer.
    public static partial class InteropHelper
    {
        public static string SerializeListeGuid(IEnumerable<Guid> listeGuid)
        {
            var container = new GuidCollectionContainer();
            container.Items.AddRange(listeGuid.Select(guid => new GuidContainer { GuidId = guid }));
            return SerializerObjet(container);
        }

        public static List<Guid> DeserializeListeGuid(string xml)
        {
            GuidCollectionContainer container;
            DeserialiseString(xml, out container);
            return container.Items.Select(item => item.GuidId).ToList();
        }
    }
}
