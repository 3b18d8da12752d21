/*
 * Reference data carried over a data contract, extending DonneesRefBase with lists of Pays,
 * EntrepriseFacturante, FormImpression, ExoComptaSocie and AideUtilisateur, plus a
 * TypeFormeImpression string. Each list is created empty on construction, and only the class
 * itself or the serializer can replace it, through the private setters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class CommonDonneesRef : DonneesRefBase
    {
        /// <summary>
        /// DataContractSerializer does not run field initializers when it rebuilds an object. After
        /// deserialization, each list holds whatever the payload set through the private setter,
        /// and it is null if the payload lacks that member.
        /// </summary>
        private List<Pays> _pays = new List<Pays>();
        [DataMember]
        public List<Pays> Pays
        {
            get { return _pays; }
            private set { _pays = value; }
        }
        private List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> _societes = new List<Tiers.EntrepriseFacturante>();
        [DataMember]
        public List<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> Societes
        {
            get { return _societes; }
            private set { _societes = value; }
        }
        private List<FormImpression> _formImpression = new List<FormImpression>();
        [DataMember]
        public List<FormImpression> FormImpression
        {
            get { return _formImpression; }
            private set { _formImpression = value; }
        }
        /// <summary>
        /// Unlike the lists, this has a public setter and no default value, so it stays null until
        /// assigned.
        /// </summary>
        [DataMember]
        public string TypeFormeImpression { get; set; }

        private List<ExoComptaSocie> _exercices = new List<ExoComptaSocie>();

        [DataMember]
        public List<ExoComptaSocie> Exercices
        {
            get { return _exercices; }
            private set { _exercices = value; }
        }

        private List<AideUtilisateur> _listeAideUtilisateur = new List<AideUtilisateur>();
        [DataMember]
        public List<AideUtilisateur> ListeAideUtilisateur
        {
            get { return _listeAideUtilisateur; }
            private set { _listeAideUtilisateur = value; }
        }
    }
}
