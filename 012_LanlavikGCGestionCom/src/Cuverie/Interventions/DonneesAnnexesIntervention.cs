// Missing from the first commit, written from its callers (part 006 InterventionService, ImportInventairesService, part 013
// ImportApportsRules, SynchroERPRules): what comes with an intervention to save (the details of its movement lines, by line
// id, the register and ERP choices, the maturity follow-ups to delete) and what the save gives back.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class DonneesAnnexesIntervention
    {
        private Dictionary<Guid, InfosIntervDetail> dictionnaireInfosIntervention = new Dictionary<Guid, InfosIntervDetail>();
        private List<Guid> suiviMaturiteIdsASupprimer = new List<Guid>();

        [DataMember] public Dictionary<Guid, InfosIntervDetail> DictionnaireInfosIntervention { get { return dictionnaireInfosIntervention; } set { dictionnaireInfosIntervention = value; } }
        [DataMember] public bool EstEcartSurRegistreElab { get; set; }
        [DataMember] public bool EstMvtFonteSucreAvecRegistreCaveEtERP { get; set; }
        [DataMember] public List<Guid> SuiviMaturiteIdsASupprimer { get { return suiviMaturiteIdsASupprimer; } set { suiviMaturiteIdsASupprimer = value; } }
    }

    [DataContract]
    public partial class DonneesRetourIntervention
    {
        private Dictionary<Guid, int> dictionnaireNumeroLotVendange = new Dictionary<Guid, int>();
        private List<ContenuListe> listeContenuListeLotBouteilles = new List<ContenuListe>();

        [DataMember] public Intervention Intervention { get; set; }
        [DataMember] public Dictionary<Guid, int> DictionnaireNumeroLotVendange { get { return dictionnaireNumeroLotVendange; } set { dictionnaireNumeroLotVendange = value; } }
        [DataMember] public List<ContenuListe> ListeContenuListeLotBouteilles { get { return listeContenuListeLotBouteilles; } set { listeContenuListeLotBouteilles = value; } }
    }
}
