/*
 * Serializable model of one ledger account, identified by company, exercice and account number,
 * with optional identification and type parts. The first three properties wrap private fields,
 * while the rest are auto-properties.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Représente le modèle des comptes comptables.
    /// </summary>
    [DataContract]
    public class Compte
    {
        #region Attributs privés

        private Guid _societe;
        private int _exercice;
        private string _numeroCompte;
        private IdentificationCompte _identification;

        #endregion

        #region Properties

        [DataMember(Name = "A")]
        [Key]
        public Guid Societe 
        { 
            get { return _societe; } 
            set { _societe = value; } 
        }

        [DataMember(Name = "B")]
        [Key]
        public int Exercice
        {
            get { return _exercice; }
            set { _exercice = value; }
        }

        [DataMember(Name = "C")]
        [Key]
        public string NumeroCompte 
        { 
            get { return _numeroCompte; } 
            set { _numeroCompte = value; } 
        }

        /// <summary>
        /// EmitDefaultValue false leaves D out of the payload whenever Identification holds its
        /// default value, so readers must treat a missing D as that default.
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public IdentificationCompte Identification
        {
            get { return _identification; }
            set { _identification = value; }
        }

        /// <summary>
        /// Wire name E is not used in this class; F follows D directly.
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public TypeCompte TypeCompte { get; set; }

        [DataMember(Name = "G")]
        public bool EstCompteEtalon { get; set; }

        #endregion
    }
}
