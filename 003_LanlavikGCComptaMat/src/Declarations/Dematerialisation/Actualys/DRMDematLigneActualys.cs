/*
 * Base class for the CAVE and CRD detail lines, supplying the CategorieMvt and TypeMouvement
 * strings they share.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneActualys
    {

        [DataMember]
        public string CategorieMvt { get; set; }

        [DataMember]
        public string TypeMouvement { get; set; }
    }
}
