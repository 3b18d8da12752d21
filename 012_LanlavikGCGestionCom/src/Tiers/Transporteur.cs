using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Validations.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Carrier entity exchanged over the services. Fields under "Champs persistés" are stored, and
    /// the rest are links loaded with it.
    /// </summary>
    [DataContract]
    public class Transporteur : ITiersGC, ITiersEntreprise, IVisibiliteEntite, IInutilisableEntite
    {
        #region Champs persistés
        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>forme du bon de transport</summary>
        [DataMember]
        public string CodeFormeBT
        {
            get;
            set;
        }

        [DataMember]
        public Entreprise Entreprise
        {
            get;
            set;
        }

        /// <summary>
        /// The fully qualified Key attribute points to the Lanlavik.Data attribute. This avoids a
        /// clash with any other Key type in the imported namespaces.
        /// </summary>
        [Lanlavik.Data.Key]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public bool Inutilisable
        {
            get;
            set;
        }

        /// <summary>
        /// Dans le cas de transporteur interne, indique si les expéditions sur les BL de transferts sont livrés par le transporteur associé à l'expédition 
        ///    ou par le site suivant dans la chaîne interne associé au BL
        /// </summary>
        [DataMember]
        public bool LivraisonParNousMeme
        {
            get;
            set;
        }

        /// <summary>nombre d'exemplaire des bons de transport</summary>
        [DataMember]
        public int NbExemplaireBT
        {
            get;
            set;
        }

        /// <summary>numéro d’accise</summary>
        [DataMember]
        public string NrAccise
        {
            get;
            set;
        }

        /// <summary>numéro de client (LIVR → CLIE)</summary>
        [DataMember]
        public string NrClient
        {
            get;
            set;
        }

        [DataMember]
        public bool Visibilite
        {
            get;
            set;
        }
        #endregion

        #region Propriétés correspondant aux liaisons
        /// <summary>
        /// Phones and emails start as empty lists, not null, so callers can add to them at once.
        /// Only the serializer or the class can replace the list.
        /// </summary>
        List<Telephone> _telephones = new List<Telephone>();
        [DataMember]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set { _telephones = value; }
        }

        List<Email> _emails = new List<Email>();
        [DataMember]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }

        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        #endregion
    }

    /// <summary>
    /// NomId under which the carrier code is registered in TransporteurBaseRGIteration. The name
    /// must match what callers look up.
    /// </summary>
    public static class TransporteurBaseRGChampCst
    {
        public static readonly String Code = "Code";
    }

    /// <summary>
    /// Itération de base d'un transporteur : serialisation / désérialisation en XML
    /// </summary>
    public class TransporteurBaseRGIteration : RGIterationBase
    {
        #region / Méthodes - Constructeur

        /// <summary>
        /// Name of the iteration, used as its label in the XML read and write.
        /// </summary>
        public override string Nom
        {
            get
            {
                return "Transporteur";
            }
        }

        /// <summary>
        /// Registers only the Code field, mapped to the Code column of TableTransporteur under the
        /// given alias.
        /// </summary>
        public TransporteurBaseRGIteration(string alias)
        {
            TableTransporteur table = new TableTransporteur(alias);
            RGChampBase rgChamp = new RGChampBase() { NomId = TransporteurBaseRGChampCst.Code };
            rgChamp.ChampBDD = new FieldDescription("Code", table);
            Champs.Add(rgChamp);
        }
        #endregion
    }
}
