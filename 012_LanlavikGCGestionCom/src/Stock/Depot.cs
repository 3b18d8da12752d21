/*
 * Describes a depot as a party record with a code and names. It has flags for cellar use, location
 * management, visibility and unusable state, plus contact lists, an address, coordinates, its
 * links to companies and its locations. The four lists start empty and have only private setters,
 * so callers edit their contents in place. Adresse and Coordonnees have no initializer and stay
 * null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Depot : IVisibiliteEntite, IInutilisableEntite, ITiersGC
    {
        #region Variables privées

        private List<Email> _emails = new List<Email>();
        private List<Telephone> _telephones = new List<Telephone>();
        private List<DepotSociete> _depotsSocietes = new List<DepotSociete>();
        private List<Emplacement> _emplacements = new List<Emplacement>();

        #endregion


        #region Propriétées relatives à la base de données

        /// <summary>
        /// The attribute is written as Data.Key because Lanlavik.Data is not imported in this file.
        /// </summary>
        [Data.Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public Guid? TitreId { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public Boolean EstLieuCuverie { get; set; }

        [DataMember]
        public Boolean GestionEmplacement { get; set; }

        [DataMember]
        public Boolean Visibilite { get; set; }

        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        [DataMember]
        public Boolean Inutilisable { get; set; }

        /// <summary>
        /// This is a nullable bool, so a depot can be marked yes, no, or not set.
        /// </summary>
        [DataMember]
        public Boolean? EstDepotConsigne { get; set; }

        [DataMember]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }

        [DataMember]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set { _telephones = value; }
        }

        [DataMember]
        public Adresse Adresse { get; set; }

        [DataMember]
        public List<DepotSociete> DepotsSocietes
        {
            get { return _depotsSocietes; }
            private set { _depotsSocietes = value; }
        }

        /// <summary>
        /// Each Emplacement in this list carries its own DepotId, and adding it to the list does
        /// not fill that id in.
        /// </summary>
        [DataMember]
        public List<Emplacement> Emplacements
        {
            get { return _emplacements; }
            private set { _emplacements = value; }
        }

        [DataMember]
        public Coordonnees Coordonnees { get; set; }

        #endregion
    }
}
