using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Référentiel interloire utilisé pour la démat
    /// </summary>
    [DataContract]
    public class DRMDematReferentielInterloire
    {
        /// <summary>
        /// Identifiant de la vin interloire
        /// </summary>
        [DataMember]
        [Key]
        public string Id { get; set; }

        /// <summary>
        /// le libelle du vin
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Indique si le vin est hors interpro
        /// </summary>
        [DataMember]
        public bool EstHorsInterpro { get; set; }
    }
}
