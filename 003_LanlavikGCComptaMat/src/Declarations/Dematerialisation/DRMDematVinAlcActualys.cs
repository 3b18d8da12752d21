using Lanlavik.Data;
using System.Runtime.Serialization;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Référentiel Actualys utilisé pour la démat
    /// ref #205692
    /// </summary>
    [DataContract]
    public class DRMDematVinAlcActualys
    {
        /// <summary>
        /// Dénomination du vin par Portail
        /// </summary>
        [DataMember]
        [Key]
        public TypeDRMPortailDemat Portail { get; set; }

        /// <summary>
        /// Identifiant du vin par portail
        /// </summary>
        [DataMember]
        [Key]
        public string Id { get; set; }
        /// <summary>
        /// Appellation du vin
        /// </summary>
        [DataMember]
        public string Appellation { get; set; }
        /// <summary>
        /// Complément du libellé du vin
        /// </summary>
        [DataMember]
        public string Complement { get; set; }

        /// <summary>
        /// Libelle du vin complet
        /// </summary>
        [DataMember]
        public string LibelleComplet { get; set; }

        /// <summary>
        /// Indique si la ligne est en hors interpro réintegré
        /// </summary>
        [DataMember]
        public bool EstHorsInterpro { get; set; }
    }
}
