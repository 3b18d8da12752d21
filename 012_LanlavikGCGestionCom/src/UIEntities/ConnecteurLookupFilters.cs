// GC's own UI entities (Lanlavik GC client), missing from the first commit and written from what part 015's connector
// lookups and the screens that open them set and read: the filters of the connector, Prestashop language and
// Prestashop product-variant lookups (the shop reached, its key, and what to search).
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    public partial class ConnecteurParams
    {
        /// <summary>Only the connectors that communicate by CSV file are offered.</summary>
        public bool EstTypeConnecteurCSV { get; set; }
    }

    public partial class LangueExterneConnecteurLookupFilter
    {
        public Guid ConnecteurId { get; set; }
        public string AdresseSiteWeb { get; set; }
        public string CleConnecteur { get; set; }
    }

    public partial class DeclinaisonProduitConnecteurLookupFilter
    {
        public Guid ConnecteurId { get; set; }
        public string AdresseSiteWeb { get; set; }
        public string CleConnecteur { get; set; }
        public string CodeLangueExterne { get; set; }
        public string CodeProduitExterne { get; set; }
    }
}

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    using System.Collections.Generic;

    /// <summary>The parameters of the lookup of the GC partners a received partner may stand for.</summary>
    public partial class CorrespondanceTiersConnecteurParam
    {
        public CorrespondanceTiersConnecteurParam()
        {
            DicoCodeTiersHomonymeConnecteur = new Dictionary<string, CorrespondanceTiersConnecteurHomonymieUI>();
        }

        /// <summary>The GC partners sharing the received partner's code, by code.</summary>
        public Dictionary<string, CorrespondanceTiersConnecteurHomonymieUI> DicoCodeTiersHomonymeConnecteur { get; set; }

        /// <summary>A new customer may be created from the lookup.</summary>
        public bool EstNouveauClientAutorise { get; set; }
    }
}
