using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Print-oriented extension of a movement detail. Many fields apply only to certain movement
    /// TYPE codes or to the bottling register and stay at their defaults otherwise.
    /// </summary>
    [DataContract]
    public class ImpressionMvtComptaMatDetail : Declarations.MvtComptaMatDetail
    {
        #region Attributs privés
        /// <summary>
        /// The dictionary holds nested details of the same type keyed by Guid, so an entry can
        /// itself contain further entries.
        /// </summary>
        private Dictionary<Guid, ImpressionMvtComptaMatDetail> _dictionnaireInfosProduitDetails = new Dictionary<Guid, ImpressionMvtComptaMatDetail>();
        #endregion
            #region Propriétés publiques
        /// <summary>
        /// Code du fournisseur - Utilisé pour TYPE=1, TYPE=45 et TYPE=47
        /// </summary>
        //Utilisé pour TYPE=1 (Entrée ayant pour origine un fournisseur), TYPE=45 (Entrée de vin ayant pour origine un fournisseur ou une propriété) et TYPE=47 (Fiche Mouvement de détention de vin mousseux)
        [DataMember]
        public string FournisseurCode { get; set; }

        /// <summary>
        /// Nom du fournisseur - Utilisé pour TYPE=1, TYPE=45 et TYPE=47
        /// </summary>
        //Utilisé pour TYPE=1 (Entrée ayant pour origine un fournisseur), TYPE=45 (Entrée de vin ayant pour origine un fournisseur ou une propriété) et TYPE=47 (Fiche Mouvement de détention de vin mousseux)
        [DataMember]
        public string FournisseurNom { get; set; }

        /// <summary>
        /// Adresse du fournisseur - Utilisé pour TYPE=1, TYPE=45 et TYPE=47
        /// </summary>
        //Utilisé pour TYPE=1 (Entrée ayant pour origine un fournisseur), TYPE=45 (Entrée de vin ayant pour origine un fournisseur ou une propriété) et TYPE=47 (Fiche Mouvement de détention de vin mousseux)
        [DataMember]
        public string FournisseurAdresse { get; set; }

        /// <summary>
        /// Adresse du fournisseur au format Chapta - Utilisé pour TYPE=1, TYPE=45 et TYPE=47
        /// </summary>
        //Utilisé pour TYPE=1 (Entrée ayant pour origine un fournisseur), TYPE=45 (Entrée de vin ayant pour origine un fournisseur ou une propriété) et TYPE=47 (Fiche Mouvement de détention de vin mousseux)
        [DataMember]
        public string FournisseurAdresseChapta { get; set; }

        /// <summary>
        /// Commentaire à coté du nom du fournisseur - Utilisé pour TYPE=1
        /// </summary>
        //Utilisé pour TYPE=1 (Entrée ayant pour origine un fournisseur)
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// Numéro du titre de mouvement - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public string NumTitreMvt { get; set; }

        /// <summary>
        /// Taux avant chapta - Utilisé pour TYPE=11 (Opération ayant modifié le TAV) et TYPE=45
        /// </summary>
        //Utilisé pour TYPE=11 (Opération ayant modifié le TAV) et TYPE=45 (Entrée de vin de boisson)
        [DataMember]
        public decimal TavAvantChapt { get; set; }

        /// <summary>
        /// Taux après chapta - Utilisé pour TYPE=11 (Opération ayant modifié le TAV) et TYPE=45
        /// </summary>
        //Utilisé pour TYPE=11 (Opération ayant modifié le TAV) et TYPE=45 (Entrée de vin de boisson)
        [DataMember]
        public decimal TavApresChapt { get; set; }

        /// <summary>
        /// Volume avant chapta - Utilisé pour TYPE=11 (Opération ayant modifié le TAV)
        /// </summary>
        //Utilisé pour TYPE=11 (Opération ayant modifié le TAV)
        [DataMember]
        public decimal VolumeAvantChapta { get; set; }

        /// <summary>
        /// Volume après chapta - Utilisé pour TYPE=11 (Opération ayant modifié le TAV)
        /// </summary>
        //Utilisé pour TYPE=11 (Opération ayant modifié le TAV)
        [DataMember]
        public decimal VolumeApresChapta { get; set; }

        /// <summary>
        /// Identifiant du produit manipulé chapta - Utilisé pour TYPE=2 et TYPE=13
        /// </summary>
        //Utilisé pour TYPE=2 (Mademouillage) et TYPE=13 (Mise en bouteilles pour envoi à un autre établissement)
        [DataMember]
        public string ProduitManipuleChaptaId { get; set; }

        /// <summary>
        /// Identifiant du Contenant - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public Guid ContenantId { get; set; }

        /// <summary>
        /// Heure - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public TimeSpan Heure { get; set; }

        /// <summary>
        /// Identifiant du lot - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public Guid LotId { get; set; }

        /// <summary>
        /// Commentaire - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public string Commentaires { get; set; }

        /// <summary>
        /// Identifiant du collaborateur - Utilisé pour le registre embouteillage
        /// </summary>
        [DataMember]
        public Guid CollaborateurId { get; set; }

        /// <summary>
        /// identifiant AppelationId INAO pour le vinAlc
        /// </summary>
        [DataMember]
        public int InaoAppellationId { get; set; }

        /// <summary>
        /// Libelle Couleur
        /// </summary>
        [DataMember]
        public string LibelleCouleurFamille { get; set; }

        /// <summary>
        /// Code Couleur INAO
        /// </summary>
        [DataMember]
        public string CodeCouleurFamille { get; set; }

        /// <summary>
        /// Nom du collaborateur
        /// </summary>
        [DataMember]
        public string NomCollaborateur { get; set; }

        /// <summary>
        /// These print labels carry no documentation of their source. They are plain strings filled
        /// for display.
        /// </summary>
        [DataMember]
        public string CodeArticle { get; set; }
        [DataMember]
        public string LibelleArticle { get; set; }
        [DataMember]
        public string LibelleConditionnement { get; set; }
        [DataMember]
        public string TypeTraitementPdtOenoLibelle { get; set; }
        /// <summary>
        /// This is a string, not a bool, so its text form is chosen by whoever fills it.
        /// </summary>
        [DataMember]
        public string EstAlcool { get; set; }

        /// <summary>
        /// The private setter only allows deserialization to replace the dictionary. Callers add
        /// entries to the instance they get back.
        /// </summary>
        [DataMember]
        public Dictionary<Guid, ImpressionMvtComptaMatDetail> DictionnaireInfosProduitDetails
        {
            get { return _dictionnaireInfosProduitDetails; }
            private set
            {
                _dictionnaireInfosProduitDetails = value;
            }
        }
        /// <summary>
        /// Indique le nr de piece de vin à traiter
        /// </summary>
        [DataMember]
        public int NrPiece { get; set; }
        /// <summary>
        /// This is held as free text rather than the enum used in the ES request.
        /// </summary>
        [DataMember]
        public string TypeRegistreESChampagne { get; set; }

        /// <summary>
        /// Cet Id est utilisé pour le tri du registre embouteillage si l'HEURE est identique. Cela permet de respecter l'ordre de report des champs dans le registre.
        /// </summary>
        [DataMember]
        public Guid MvtComptaMatDetailId { get; set; }
        /// <summary>
        /// Code libelle pour le champagne
        /// </summary>
        [DataMember]
        public string Qualite { get; set; }

        /// <summary>
        /// Volume de vin a traiter Champenois
        /// </summary>
        [DataMember]
        public decimal VolumeVinTraite { get; set; }
        #endregion

    }
}
