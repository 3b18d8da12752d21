using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Gamma.Commun
{
    /// <summary>
    /// Excise details of an operator. The activity dates are kept as strings, so no date format is
    /// checked here.
    /// </summary>
    [DataContract]
    public class InfoAccise
    {
        /// <summary>
        /// Numéro Accise
        /// </summary>
        [DataMember]
        public string NrAccise { get; set; }

        /// <summary>
        /// Type de l'opérateur
        /// </summary>
        [DataMember]
        public TypeOperateur TypeOperateur { get; set; }

        /// <summary>
        /// Numéro TVA
        /// </summary>
        [DataMember]
        public string NrTVA { get; set; }

        /// <summary>
        /// Date de début d'activité
        /// </summary>
        [DataMember]
        public string DateDebutActivite { get; set; }

        /// <summary>
        /// Date de fin d'activité
        /// </summary>
        [DataMember]
        public string DateFinActivite { get; set; }

        /// <summary>
        /// Bureau d'accise
        /// </summary>
        [DataMember]
        public string BureauAccise { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Adresse
        /// </summary>
        [DataMember]
        public string Adresse { get; set; }

        /// <summary>
        /// Adresse (Complément)
        /// </summary>
        [DataMember]
        public string AdresseCompl { get; set; }

        /// <summary>
        /// Code postal
        /// </summary>
        [DataMember]
        public string CodePostal { get; set; }

        /// <summary>
        /// Ville
        /// </summary>
        [DataMember]
        public string Ville { get; set; }

        /// <summary>
        /// Pays
        /// </summary>
        [DataMember]
        public string Pays { get; set; }

        /// <summary>
        /// Liste d'entrepôts
        /// </summary>
        [DataMember]
        public List<string> ListeEntrepots { get; set; }

        /// <summary>
        /// Initialised so ListeProduitsAutorises is never null after construction, and callers can
        /// add to it without creating it first.
        /// </summary>
        private List<ProduitAccise> _ListeProduitsAutorises = new List<ProduitAccise>();
        /// <summary>
        /// Liste des produits autorisés
        /// </summary>
        [DataMember]
        public List<ProduitAccise> ListeProduitsAutorises
        {
            get
            {
                return _ListeProduitsAutorises;
            }

            // The setter is private, so outside code can only fill the existing list, while
            // serializers can still replace it as a whole.
            private set
            {
                _ListeProduitsAutorises = value;
            }
        }
    }
}
