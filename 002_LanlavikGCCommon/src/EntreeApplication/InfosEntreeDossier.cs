using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Parametres;

namespace Lanlavik.GC.Common.EntreeApplication
{
    /// <summary>
    /// Flags sent back when a folder is opened. Each boolean that is false means nothing is pending
    /// for that check.
    /// </summary>
    [DataContract]
    public class InfosEntreeDossier
    {
        /// <summary>
        /// Indique si il existe des connecteurs avec des fichiers en attentes de réception
        /// </summary>
        [DataMember]
        public bool EtatConnecteursAttenteReception { get; set; }

        /// <summary>
        /// Indique si il à des écrtiures ERPA synchronisé?
        /// </summary>
        [DataMember]
        public bool ExisteMvtERPASynchroniser { get; set; }

        /// <summary>
        /// Indique si il à des écrtiures ERPA en cours de suppression?
        /// </summary>
        [DataMember]
        public bool ExisteMvtERPASupprimer { get; set; }

        /// <summary>
        /// Indique si il à des transferts de lot stock comercialisable en attente?
        /// </summary>
        [DataMember]
        public bool ExisteTransfertStockCommercialisable { get; set; }


        /// <summary>
        /// Fenêtre affichée par défaut pour la cuverie.
        /// </summary>
        [DataMember]
        public FenetreParDefautCuverieEnum FenetreParDefautCuverie { get; set; }


    }
}
