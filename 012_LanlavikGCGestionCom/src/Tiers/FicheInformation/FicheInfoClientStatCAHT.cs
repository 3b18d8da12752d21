using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Informations sur les stats TL des fiches info client
    /// </summary>
    [DataContract]
    public class FicheInfoClientStatCAHT
    {
        /// <summary>
        /// Chiffre d'affaire du client
        /// </summary>
        [DataMember]
        public float ChiffreAffaire { get; set; }

        /// <summary>
        /// Le code de la période
        /// </summary>
        [DataMember]
        public string CodePeriode { get; set; }

        /// <summary>
        /// Évolution du CA
        /// </summary>
        [DataMember]
        public float EvolutionCA { get; set; }

        /// <summary>
        /// L'index de la période
        /// </summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>
        /// La période
        /// </summary>
        [DataMember]
        public int Periode { get; set; }

        #region Identifiants
        /// <summary>
        /// Id Fictif permettant d'identifier rapidement l'objet dans les collections d'outils
        /// </summary>
        [DataMember, Key]
        public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
        /// <summary>
        /// Generated per constructed instance as the Key. Two sheets built separately never share
        /// an id, even for the same period.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
        #endregion
    }
}
