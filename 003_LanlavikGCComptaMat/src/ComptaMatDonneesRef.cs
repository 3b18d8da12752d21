/*
 * Bundles the reference lists the ComptaMat screens draw on into one serializable object. Each
 * list property wraps a backing field that starts as an empty list. Only members marked DataMember
 * are serialized. Every list property has a private setter, and the common reference data is the
 * only member assigned whole through a public setter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Données de base nécessaires dans l'IHM.
    /// </summary>
    [DataContract]
    public class ComptaMatDonneesRef : Common.DonneesRefBase
    {
        /// <summary>
        /// Has no initializer, so CommonDonneesRef returns null until its setter is called or the
        /// member is deserialized.
        /// </summary>
        private Common.CommonDonneesRef _commonDonneesRef;

        #region Parametres de ComptaMat
        /// <summary>
        /// The serializer writes through the private setter. DataContractSerializer does not run
        /// the field initializers below, so a list missing from the payload comes back null rather
        /// than empty.
        /// </summary>
        [DataMember]
        public List<TypeVinAlc> TypesVinAlc
        {
            get
            {
                // Returns the live list, so items added through this reference become part of what
                // this instance serializes.
                return _typesVinAlc;
            }

            private set
            {
                _typesVinAlc = value;
            }
        }

        [DataMember]
        public List<QualiteAlc> QualitesAlc
        {
            get
            {
                return _qualitesAlc;
            }

            private set
            {
                _qualitesAlc = value;
            }
        }

        [DataMember]
        public List<Couleur> Couleurs
        {
            get
            {
                return _couleurs;
            }

            private set
            {
                _couleurs = value;
            }
        }
        #endregion

        #region Parametres de ComptaMat

        /// <summary>
        /// The only member here with a public setter, so the common data is replaced as a whole
        /// rather than filled in place.
        /// </summary>
        [DataMember]
        public Common.CommonDonneesRef CommonDonneesRef
        {
            get
            {
                return _commonDonneesRef;
            }
            set
            {
                _commonDonneesRef = value;
            }
        }

        [DataMember]
        public List<MisesBtMotifEcart> MisesBtMotifEcarts
        {
            get
            {
                return _misesBtMotifEcarts;
            }

            private set
            {
                _misesBtMotifEcarts = value;
            }
        }

        [DataMember]
        public List<CouleurCapsule> CouleurCapsule
        {
            get
            {
                return _couleurCapsule;
            }

            private set
            {
                _couleurCapsule = value;
            }
        }

        [DataMember]
        public List<TypeCapsule> TypeCapsule
        {
            get
            {
                return _typeCapsule;
            }

            private set
            {
                _typeCapsule = value;
            }
        }

        [DataMember]
        public List<VinAlc> VinAlc
        {
            get
            {
                return _vinAlc;
            }

            private set
            {
                _vinAlc = value;
            }
        }

        [DataMember]
        public List<ProduitDerive> ProduitDerive
        {
            get
            {
                return _produitDerive;
            }

            private set
            {
                _produitDerive = value;
            }
        }

        [DataMember]
        public List<EntrFisc> EntrFisc
        {
            get
            {
                return _entrFisc;
            }

            private set
            {
                _entrFisc = value;
            }
        }

        [DataMember]
        public List<Millesime> Millesime
        {
            get
            {
                return _millesime;
            }

            private set
            {
                _millesime = value;
            }
        }

        [DataMember]
        public List<EtatFiscalLoge> EtatFiscalLoges
        {
            get
            {
                return _etatFiscalLoges;
            }

            private set
            {
                _etatFiscalLoges = value;
            }
        }

        [DataMember]
        public List<DetentionDroit> DetentionDroit
        {
            get
            {
                return _detentionDroit;
            }

            private set
            {
                _detentionDroit = value;
            }
        }

        #endregion

        /// <summary>
        /// Each backing field starts as an empty list, so a newly constructed instance hands out
        /// empty lists, not null.
        /// </summary>
        private List<TypeVinAlc> _typesVinAlc = new List<TypeVinAlc>();
        private List<QualiteAlc> _qualitesAlc = new List<QualiteAlc>();
        private List<Couleur> _couleurs = new List<Couleur>();

        /// <summary>
        /// These seven fields are public but carry no DataMember attribute, so they travel only
        /// through their matching properties. Assigning one directly replaces the list its property
        /// returns.
        /// </summary>
        public List<MisesBtMotifEcart> _misesBtMotifEcarts = new List<MisesBtMotifEcart>();
        public List<CouleurCapsule> _couleurCapsule = new List<CouleurCapsule>();
        public List<TypeCapsule> _typeCapsule = new List<TypeCapsule>();
        public List<VinAlc> _vinAlc = new List<VinAlc>();
        public List<ProduitDerive> _produitDerive = new List<ProduitDerive>();
        public List<EntrFisc> _entrFisc = new List<EntrFisc>();
        public List<Millesime> _millesime = new List<Millesime>();
        private List<EtatFiscalLoge> _etatFiscalLoges = new List<EtatFiscalLoge>();
        private List<DetentionDroit> _detentionDroit = new List<DetentionDroit>();
    }
}
