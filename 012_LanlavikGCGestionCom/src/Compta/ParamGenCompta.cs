/*
 * Global accounting settings carried as a data contract: reverse-charge VAT flags, the
 * centralising account and account-number root for customers, Primeur customers and suppliers, and
 * a Guid key.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Listé des propriétés de paramétrage global de la compta
    /// </summary>
    [DataContract]
    public class ParamGenCompta
    {
        [DataMember]
        public bool AutoliquidationTVA { get; set; }

        [DataMember]
        public string CompteCentralisateurClient { get; set; }

        [DataMember]
        public string CompteCentralisateurClientPrimeur { get; set; }

        [DataMember]
        public string CompteCentralisateurFournisseur { get; set; }

        /// <summary>
        /// Key of the settings record; unlike IdFictifOutils in ParamComptaEntreprise, no value is
        /// generated at construction.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Root for customer account numbers; the Primeurs and Fournisseurs variants below are kept
        /// as separate strings.
        /// </summary>
        [DataMember]
        public string RadicalComptesClients { get; set; }

        [DataMember]
        public string RadicalComptesClientsPrimeurs { get; set; }

        [DataMember]
        public string RadicalComptesFournisseurs { get; set; }

        /// <summary>
        /// Est modifiable RadicalComptesClientsPrimeurs
        /// </summary>
        [DataMember]
        public bool EstModifiableRadicalComptesClientsPrimeurs { get; set; }
        
        /// <summary>
        /// Est pris en compte
        /// </summary>
        [DataMember]
        public bool EstUtiliseAutoliquidationTVA { get; set; }
    }
}
