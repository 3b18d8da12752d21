/*
 * Criteria for listing accounts: company, exercice, an account-number range given by start and end
 * strings, an interval code, an account type and a flag. Every member has EmitDefaultValue false,
 * so unset criteria are left out of the payload and read back as their defaults.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Critère de recherche de la liste des comptes
    /// </summary>
    [DataContract]
    public class CriteresListeComptes
    {
        #region Attributs privés

        private EntrepriseFacturante _societe;
        private ExoComptaSocie _exercice;
        private string _compteDebut;
        private string _compteFin;
        private IntervalleCompteEnum _intervalleCompte;
        private TypeCompte _typeCompte;

        #endregion

        #region Properties

        [DataMember(Name = "A", EmitDefaultValue = false)]
        public EntrepriseFacturante Societe { get { return _societe; } set { _societe = value; } }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public ExoComptaSocie Exercice { get { return _exercice; } set { _exercice = value; } }

        /// <summary>
        /// Bounds are plain strings; nothing here checks that CompteDebut sorts before CompteFin or
        /// that either uses only ComptaCst.CaracteresAutorisesCompte.
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string CompteDebut { get { return _compteDebut; } set { _compteDebut = value; } }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string CompteFin { get { return _compteFin; } set { _compteFin = value; } }

        [DataMember(Name = "E", EmitDefaultValue = false)]
        public TypeCompte TypeCompte { get { return _typeCompte; } set { _typeCompte = value; } }

        /// <summary>
        /// Wire order differs from field order: TypeCompte is E and IntervalleCompte is F.
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public IntervalleCompteEnum IntervalleCompte { get { return _intervalleCompte; } set { _intervalleCompte = value; } }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public bool ComptesEtalon { get; set; }

        #endregion
    }
}
