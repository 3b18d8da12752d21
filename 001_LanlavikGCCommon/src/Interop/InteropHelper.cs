using System.Collections.Generic;
using System.Linq;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Conversions of the values exchanged with the native managers, which take and give XML.
    /// </summary>
    public static partial class InteropHelper
    {
        public static string SerializerObjet(this object objet)
        {
            return SerializeHelper.Serialize(objet);
        }

        public static IntegerCollectionContainer IEnumerableIntToIntegerCollectionContainer(IEnumerable<int> entiers)
        {
            var container = new IntegerCollectionContainer();
            container.Items.AddRange(entiers.Select(entier => new IntegerContainer { Valeur = entier }));
            return container;
        }

        public static void DeserialiseString<T>(string xml, out T objet)
        {
            objet = SerializeHelper.Deserialize<T>(xml);
        }

        public static StringCollectionContainer2 IEnumerableStringToStringCollectionContainer2(this IEnumerable<string> chaines)
        {
            var container = new StringCollectionContainer2();
            container.Items.AddRange(chaines.Select(chaine => new StringContainer2 { Valeur = chaine }));
            return container;
        }

        public static List<string> StringCollectionContainer2ToListString(StringCollectionContainer2 container)
        {
            return container.Items.Select(item => item.Valeur).ToList();
        }
    }
}
