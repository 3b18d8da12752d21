using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Objet représentant les correspondances d'un connecteur pour les documents à réceptionner
    /// </summary>
    [DataContract]
    public class CorrespondancesReceptionConnecteur
    {
        /// <summary>
        /// These initializers only apply to instances built with new. When the object is
        /// deserialized they are skipped, and any missing list stays null.
        /// </summary>
        private List<CorrespondanceModeReglementConnecteur> _listeCorrespondancesModesReglement = new List<CorrespondanceModeReglementConnecteur>();
        private List<CorrespondancePaysConnecteur> _listeCorrespondancesPays = new List<CorrespondancePaysConnecteur>();
        private List<CorrespondanceTVAConnecteur> _listeCorrespondancesTVA = new List<CorrespondanceTVAConnecteur>();
        private List<CorrespondanceUniteVenteConnecteur> _listeCorrespondancesUniteVente = new List<CorrespondanceUniteVenteConnecteur>();

        /// <summary>
        /// Obtient ou définit l'id du connecteur
        /// </summary>
        [DataMember]
        public Guid ConnecteurId
        {
            // Same connector as the ConnecteurId of each mapping in the lists below.
            get;
            set;
        }

        /// <summary>
        /// Liste des correspondances de mode règlement
        /// </summary>
        [DataMember]
        public List<CorrespondanceModeReglementConnecteur> ListeCorrespondancesModesReglement
        {
            // The setter is public and takes null, so check for null before enumerating.
            get { return _listeCorrespondancesModesReglement; }
            set { _listeCorrespondancesModesReglement = value; }
        }

        /// <summary>
        /// Liste des correspondances de pays
        /// </summary>
        [DataMember]
        public List<CorrespondancePaysConnecteur> ListeCorrespondancesPays
        {
            // Maps external country keys to GC country codes.
            get { return _listeCorrespondancesPays; }
            set { _listeCorrespondancesPays = value; }
        }

        /// <summary>
        /// Liste des correspondances de TVA
        /// </summary>
        [DataMember]
        public List<CorrespondanceTVAConnecteur> ListeCorrespondancesTVA
        {
            // Maps external VAT keys to GC codes and rates.
            get { return _listeCorrespondancesTVA; }
            set { _listeCorrespondancesTVA = value; }
        }

        /// <summary>
        /// Liste des correspondances d'unité de vente
        /// </summary>
        [DataMember]
        public List<CorrespondanceUniteVenteConnecteur> ListeCorrespondancesUniteVente
        {
            // Maps external unit keys to GC sale-unit codes.
            get { return _listeCorrespondancesUniteVente; }
            set { _listeCorrespondancesUniteVente = value; }
        }
    }
}
