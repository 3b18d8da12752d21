/*
 * A delivery address for a tiers: postal Adresse, Coordonnees, contact lists, delivery days,
 * carrier and packaging links, and default/billing flags. Each list starts empty and is reachable
 * only through a getter with a private setter. IdFictifOutils gives every instance a fresh Guid
 * that neither XML nor data contract serialization carries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class AdresseLivraison
    {
        /// <summary>
        /// Uses System.DayOfWeek, so the days keep the framework's Sunday-to-Saturday values.
        /// </summary>
        private List<DayOfWeek> _joursSemaine = new List<DayOfWeek>();
        private List<Email> _emails = new List<Email>();
        private List<Telephone> _telephones = new List<Telephone>();
        /// <summary>
        /// A new Guid for each constructed object, giving in-memory copies distinct keys even
        /// before any stored identifier exists.
        /// </summary>
        private Guid _idFictifOutils = System.Guid.NewGuid();

        /// <summary>
        /// Nothing in this class limits how many addresses in a set have AdresseParDefaut or
        /// EstAdresseFacturation set to true; callers must enforce that.
        /// </summary>
        [DataMember]
        public bool AdresseParDefaut { get; set; }

        [DataMember]
        public string Consignes { get; set; }

        [DataMember]
        public Guid? EmballageParDefautId { get; set; }

        [DataMember]
        public bool EstAdresseFacturation { get; set; }

        [DataMember]
        public string GLNLivraison { get; set; }

        [DataMember]
        public List<DayOfWeek> JoursSemaine
        {
            get { return this._joursSemaine; }
            private set
            {
                this._joursSemaine = value;
            }
        }

        [DataMember]
        public string NomNaissance { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string Remarques { get; set; }

        [DataMember]
        public Guid? TitreId { get; set; }

        [DataMember]
        public Guid? TransporteurId { get; set; }

        /// <summary>
        /// Held as a string id, unlike the Guid ids of the title, carrier and packaging above.
        /// </summary>
        [DataMember]
        public string TypeFacturationPortId { get; set; }

        /// <summary>
        /// Adresse and Coordonnees are single objects with public setters and no initial value, so
        /// they may be null on a new instance.
        /// </summary>
        [DataMember]
        public Adresse Adresse { get; set; }

        [DataMember]
        public List<Email> Emails
        {
            get { return this._emails; }
            private set
            {
                this._emails = value;
            }
        }

        [DataMember]
        public Coordonnees Coordonnees { get; set; }

        [DataMember]
        public List<Telephone> Telephones
        {
            get { return this._telephones; }
            private set
            {
                this._telephones = value;
            }
        }

        /// <summary>
        /// Marked Key but excluded from XmlSerializer by XmlIgnore and from the data contract by
        /// the missing DataMember, so the value never leaves the process.
        /// </summary>
        [Key]
        [XmlIgnore]
        public Guid IdFictifOutils
        {
            get { return this._idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
    }
}
