/*
 * Error reply whose return code maps straight onto HttpStatusCode, so a numeric code becomes an
 * enum value.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    [DataContract]
    public class ChorusProErreur
    {
        [DataMember(Name = "codeRetour")]
        public System.Net.HttpStatusCode CodeRetour { get; set; }

        [DataMember(Name = "libelle")]
        public string Libelle { get; set; }
    }
}
