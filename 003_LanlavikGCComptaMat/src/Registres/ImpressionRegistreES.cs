using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Informations pour demande d'impression du registre ES.
    /// </summary>
    [DataContract]
    public class ImpressionRegistreES
    {
        #region Attributs privés    
        private ImpressionRegistreCommun _impressionRegistreCommun = new ImpressionRegistreCommun();
        private List<Guid> listePdtId = new List<Guid>();
        private List<int> listeCodeBalise = new List<int>();
        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Indique si il faut intégrer les produits acquités
        /// </summary>
        [DataMember]
        public bool ArticlesAcquites
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si il faut intégrer les produits suspendus
        /// </summary>
        [DataMember]
        public bool ArticlesSuspendus
        {
            get;
            set;
        }

        /// <summary>
        /// Indique le mois de la DRM pour l'impression de l'HISTODRM
        /// </summary>
        [DataMember]
        public DateTime? DRMMois
        { get; set; }

        /// <summary>
        /// Indique si il faut filtrer sur une capsule
        /// </summary>
        [DataMember]
        public bool SelectionAvanceeCapsule
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des Id des Capsules
        /// </summary>
        [DataMember]
        public List<string> ListeCapsule
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si il faut filtrer sur des produits derives
        /// </summary>
        [DataMember]
        public bool SelectionAvanceePdtDervive
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des Id des produits derives
        /// </summary>
        [DataMember]
        public List<string> ListePDtDerives
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si il faut filtrer sur un vinAlc
        /// </summary>
        [DataMember]
        public bool SelectionAvanceeVinAlc
        {
            get;
            set;
        }

        /// <summary>
        /// Liste des Identifiants des VinAlc
        /// </summary>
        [DataMember]
        public List<Guid> ListeVinAlcId
        {
            get;
            set;
        }


        /// <summary>
        /// Les informations pour demande d'impression du registre ES
        /// </summary>
        [DataMember]
        public RegistreCst.TypeRegistreES TypeRegistreES
        {
            get;
            set;
        }
        [DataMember]
        public ImpressionRegistreCommun ImpressionRegistreCommun
        {
            get { return _impressionRegistreCommun; }
            private set
            {
                _impressionRegistreCommun = value;
            }
        }
        /// <summary>
        /// Identifie l'inclusion des artciels non mouvementés
        /// </summary>
        [DataMember]
        public bool SelectionArtsNonMvt
        {
            get;
            set;

        }
        /// <summary>
        /// Indique de triée les artieles non mouvementés en fonction des millesimes
        /// </summary>
        [DataMember]
        public bool TriMillesime
        {
            get;
            set;

        }

        /// <summary>
        /// These three booleans are independent settings, so nothing here prevents them being
        /// combined.
        /// </summary>
        [DataMember]
        public bool ImpressionDepuisJustificatif
        {
            get;
            set;
        }


        [DataMember]
        public bool ImpressionJustificatifBaseSurHistoDRM
        {
            get;
            set;
        }

        [DataMember]
        public bool ImpressionJustificatifBaseSurDRMEnCours
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty and can only be replaced by deserialization, so callers add product ids to
        /// it.
        /// </summary>
        [DataMember]
        public List<Guid> ListePdtId
        {
            get { return listePdtId; }
            private set
            {
                listePdtId = value;
            }
        }

        /// <summary>
        /// The paired code list below starts empty, so setting this flag with no codes gives an
        /// empty filter list.
        /// </summary>
        [DataMember]
        public bool FiltrerCodeBalise2
        {
            get;
            set;
        }

        [DataMember]
        public List<int> ListeCodeBalise
        {
            get { return listeCodeBalise; }
            private set
            {
                listeCodeBalise = value;
            }
        }
        #endregion
    }
}
