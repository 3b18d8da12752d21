// GC's own UI entity (Lanlavik GC client), written from the customer/supplier import wizard of part 015
// (AssistantImportTiersUIView, AssistantImportTiersModule): the action chosen (a CSV file, the default CSV or XML
// layout), the file's transformation, the columns that bound the delivery addresses and contacts, the coding and
// name-splitting choices, the lines read with their errors and the customers/suppliers built from them.
using System.Collections.Generic;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers
{
    public partial class AssistantImportTiersUI
    {
        public string CompteCentralisateur { get; set; }
        public string EmplacementFichierXml { get; set; }
        public string AdresseLivraisonPremiereColonne { get; set; }
        public string ContactPremiereColonne { get; set; }
        public string AdresseLivraisonDerniereColonne { get; set; }
        public string ContactDerniereColonne { get; set; }
        public int? AdresseLivraisonNombreColonne { get; set; }
        public int? ContactNombreColonne { get; set; }
        public bool? CodificationAuto { get; set; }
        public bool? SeparerNomPrenom { get; set; }
        public bool? SeparerTitre { get; set; }
        public AssistantTransformationFichierUI AssistantTransformationFichier { get; set; }
        public List<ImportTierUI> ListeImportTierUI { get; set; } = new List<ImportTierUI>();
        public List<ClientFournisseurUI> ListeClientFournisseurUI { get; set; } = new List<ClientFournisseurUI>();
        public ChoixActionEnum ChoixAction { get; set; }
    }
}
