/*
 * Data contract pairing the code of a new dossier with the code of the dossier used as its
 * reference.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    [DataContract]
    public class InitialisationDossierInterop
    {
        [DataMember]
        public string NouveauCodeDossier { get; set; }

        [DataMember]
        public string CodeDossierReference { get; set; }
    }
}
