// Missing from the first commit, written from its callers (the screens of part 015 that keep their entries in a
// window state, EtatFenetre.ZoneDeSaisie): each entry is stored as the value's data-contract XML, and read back from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Lanlavik.GC.Common
{
    /// <summary>Turns a window state's entries into text and back (data-contract XML, UTF-8).</summary>
    public static class EtatFenetreHelper
    {
        /// <summary>The value as XML; null for null.</summary>
        public static string Serialiser<T>(T valeur)
        {
            if (valeur == null)
            {
                return null;
            }
            using (var flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(flux, valeur);
                return Encoding.UTF8.GetString(flux.ToArray());
            }
        }

        /// <summary>The value of the XML that <see cref="Serialiser{T}"/> wrote; default for no text.</summary>
        public static T Deserialiser<T>(string valeur)
        {
            if (string.IsNullOrEmpty(valeur))
            {
                return default(T);
            }
            using (var flux = new MemoryStream(Encoding.UTF8.GetBytes(valeur)))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(flux);
            }
        }

        public static DateTime? DeserialiserDate(string valeur) { return Deserialiser<DateTime?>(valeur); }

        public static bool? DeserialiserBool(this string valeur) { return Deserialiser<bool?>(valeur); }

        public static int? DeserialiserInt(string valeur) { return Deserialiser<int?>(valeur); }

        public static Guid? DeserialiserGuid(string valeur) { return Deserialiser<Guid?>(valeur); }

        /// <summary>The list stored; an empty list for no text.</summary>
        public static List<Guid> DeserialiserListeGuid(string valeur) { return Deserialiser<List<Guid>>(valeur) ?? new List<Guid>(); }

        /// <summary>The list stored; an empty list for no text.</summary>
        public static List<string> DeserialiserListeString(string valeur) { return Deserialiser<List<string>>(valeur) ?? new List<string>(); }
    }
}
