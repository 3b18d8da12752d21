// GC's own entity (Lanlavik GC client), missing from the first commit, written from its callers (part 009's KarnottUIRules, part
// 015's product correspondence screen): what the product correspondence screen is opened with, the connector and the filter of
// the products to send, and the sending reports the screen adds to.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class CorrespondanceProduitConnecteurParam
    {
        private readonly List<RapportSynchroConnecteur> _listRapportSynchro = new List<RapportSynchroConnecteur>();

        public Guid ConnecteurId { get; set; }

        public ParamEnvoiArticlesConnecteur Filtre { get; set; }

        public List<RapportSynchroConnecteur> ListRapportSynchro
        {
            get { return _listRapportSynchro; }
        }
    }
}
