/*
 * A CRD detail movement: the inherited CategorieMvt and TypeMouvement plus a whole-number
 * Quantite.
 */
using Lanlavik.GC.Common.Entities.SysConfig;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys
{
    [DataContract]
    public class DRMDematLigneDetailCRD : DRMDematLigneActualys
    {
        [DataMember]
        public int Quantite { get; set; }
    }
}
