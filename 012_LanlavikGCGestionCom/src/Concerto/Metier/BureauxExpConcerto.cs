/*
 * Holds four shipping-office values, each of type GenType, as a data contract, so each is
 * serialized under its property name. The parameterless constructor gives every property a new
 * GenType of its own, so a freshly built instance has no null office.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    /// <summary>
    /// Bureaux d'expédition Concerto
    /// </summary>
    [DataContract]
    public class BureauxExpConcerto
    {
        #region Properties

        /// <summary>
        /// Properties.BureauExpediteur
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Concerto.Tech.GenType BureauExpediteur { get; set; }

        /// <summary>
        /// Properties.BureauDomiciliation
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Concerto.Tech.GenType BureauDomiciliation { get; set; }

        /// <summary>
        /// Properties.BureauRattachement
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Concerto.Tech.GenType BureauRattachement { get; set; }

        /// <summary>
        /// Properties.BureauImport
        /// </summary>
        [DataMember]
        public Lanlavik.GC.GestionCom.Concerto.Tech.GenType BureauImport { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// constructeur
        /// </summary>
        public BureauxExpConcerto()
        {
            // No two offices share one object at construction. DataContractSerializer does not run
            // this constructor when deserializing, so an office missing from the input stays null
            // there.
            BureauExpediteur = new Lanlavik.GC.GestionCom.Concerto.Tech.GenType();
            BureauDomiciliation = new Lanlavik.GC.GestionCom.Concerto.Tech.GenType();
            BureauImport = new Lanlavik.GC.GestionCom.Concerto.Tech.GenType();
            BureauRattachement = new Lanlavik.GC.GestionCom.Concerto.Tech.GenType();
        }

        #endregion
    }
}
