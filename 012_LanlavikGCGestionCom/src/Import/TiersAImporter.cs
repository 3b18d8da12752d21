/*
 * Base data contract for one record being imported, extended by the client, supplier and
 * collaborator import types. It gathers identity (Id, Code, TypeTiers, FamilleTiersId), status
 * flags, contact data (telephones, emails, address, coordinates), bank accounts, person, company
 * and establishment details, and free-zone values, along with the NumeroLigne and ErreurImport
 * fields.
 */
using System;
using System.Collections.Generic;

using Lanlavik.CFGIP.General.Tiers;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class TiersAImporter
    {
        #region Attributs privés

        /// <summary>
        /// These collection fields are initialised for instances built with new.
        /// DataContractSerializer does not run the initialisers, so a deserialized record's lists
        /// come from the payload and are null when the member is absent.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();
        private List<CompteBancaire> _listeCompteBancaireTemporaire = new List<CompteBancaire>();
        private List<Email> _emails = new List<Email>();

        #endregion

        #region Attributs publiques

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public TypeDenomination TypeDenomination { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }

        [DataMember]
        public bool Visibilite { get; set; }

        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string ErreurImport { get; set; }

        [DataMember]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set{ _telephones = value; }
        }

        [DataMember]
        public Adresse Adresse { get; set; }

		[DataMember]
		public Coordonnees Coordonnees { get; set; }

        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// Private setter: callers can fill this list of bank accounts but cannot replace it.
        /// </summary>
        [DataMember]
        public List<CompteBancaire> ListeCompteBancaireTemporaire
        {
            get { return _listeCompteBancaireTemporaire; }
            private set { _listeCompteBancaireTemporaire = value; }
        }

        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }

        [DataMember]
        public Entreprise Entreprise { get; set; }

        [DataMember]
        public ListeValeursZonesLibresTiers ListeValeursZonesLibresTiers { get; set; }

        [DataMember]
        public Etablissement Etablissement { get; set; }

        [DataMember]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }

        /// <summary>
        /// This is a non-nullable Guid, so an unset family reads as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid FamilleTiersId { get; set; }
        
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }
        #endregion
    }
}
