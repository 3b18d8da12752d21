using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Filtre de la recherche des catégories de mouvements d'espèces de la caisse : site, société, type de catégorie,
    /// et l'ordre à partir duquel les catégories sont proposées.
    /// </summary>
    [DataContract()]
    public class TPVCategorieMvtEspeceListeFilter
    {
        [DataMember()]
        public Guid SiteId { get; set; }

        [DataMember()]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember()]
        public TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse { get; set; }

        [DataMember()]
        public int OrdreDeDepart { get; set; }
    }
}
