// Missing from the first commit, written from its callers (part 006 ParamInterventionDAL and services).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamIntervention
    {
        [DataMember]
        public bool UtiliserModeles { get; set; }

        [DataMember]
        public bool UtiliserHeure { get; set; }

        [DataMember]
        public Guid? EditionApportProfilId { get; set; }

        [DataMember]
        public bool AlimenterDegreRegistresComptaMat { get; set; }

        private List<ParamDepotDestockageEntreprise> listeDepotDestockageEntreprise = new List<ParamDepotDestockageEntreprise>();

        [DataMember]
        public List<ParamDepotDestockageEntreprise> ListeDepotDestockageEntreprise
        {
            get { return listeDepotDestockageEntreprise ?? (listeDepotDestockageEntreprise = new List<ParamDepotDestockageEntreprise>()); }
            set { listeDepotDestockageEntreprise = value; }
        }
    }
}
