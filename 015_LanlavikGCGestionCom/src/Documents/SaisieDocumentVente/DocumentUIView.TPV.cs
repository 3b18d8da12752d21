// GC's own view of the sales document (DocumentUIView): the members the till ticket (SaisieTicketModule, SaisieReglementTPVModule)
// reads and writes besides those of DocumentUIView.cs, written from its callers: the payment methods and catalogue filters
// offered, the amounts before the footer discount and their recomputing, the customer's address as the ticket shows it,
// the states the ticket keeps while it changes amounts itself or while the ticket is being paid, the current currency,
// and the document's history entry.
using System;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente
{
    public partial class DocumentUIView
    {
        public static readonly EntityListProperty<DocumentUI, DocumentUIView, ModeReglement, ModeReglementView> ModesReglementProperty = new EntityListProperty<DocumentUI, DocumentUIView, ModeReglement, ModeReglementView>("ModesReglement");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal?> MontantSansRemiseProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal?>("MontantSansRemise");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, decimal?> MontantSansRemiseRemisableProperty = new EntityValueProperty<DocumentUI, DocumentUIView, decimal?>("MontantSansRemiseRemisable");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, double> RemisePiedPrecedenteProperty = new EntityValueProperty<DocumentUI, DocumentUIView, double>("RemisePiedPrecedente");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, bool> FicheClientModifieeProperty = new EntityValueProperty<DocumentUI, DocumentUIView, bool>("FicheClientModifiee");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, bool?> EstRemiseQuantitativeProperty = new EntityValueProperty<DocumentUI, DocumentUIView, bool?>("EstRemiseQuantitative");
        public static readonly EntityValueProperty<DocumentUI, DocumentUIView, string> ActComProperty = new EntityValueProperty<DocumentUI, DocumentUIView, string>("ActCom");
        public static readonly ViewValueProperty<DocumentUI, DocumentUIView, bool> EstModifieAutoProperty = new ViewValueProperty<DocumentUI, DocumentUIView, bool>("EstModifieAuto");
        public static readonly ViewValueProperty<DocumentUI, DocumentUIView, bool> EnModificationProperty = new ViewValueProperty<DocumentUI, DocumentUIView, bool>("EnModification");

        public ListView<ModeReglementView> ModesReglement { get { return GetValue(ModesReglementProperty); } }

        /// <summary>The quick catalogue's filter values offered as buttons.</summary>
        public System.Collections.Generic.List<ValeurFiltreCatalogue> ListeValeurFiltreCatalogue { get { return Entity == null ? new System.Collections.Generic.List<ValeurFiltreCatalogue>() : Entity.ListeValeurFiltreCatalogue; } }

        public decimal? MontantSansRemise { get { return GetValue(MontantSansRemiseProperty); } set { SetValue(MontantSansRemiseProperty, value); } }
        public decimal? MontantSansRemiseRemisable { get { return GetValue(MontantSansRemiseRemisableProperty); } set { SetValue(MontantSansRemiseRemisableProperty, value); } }
        public double RemisePiedPrecedente { get { return GetValue(RemisePiedPrecedenteProperty); } set { SetValue(RemisePiedPrecedenteProperty, value); } }
        public bool FicheClientModifiee { get { return GetValue(FicheClientModifieeProperty); } set { SetValue(FicheClientModifieeProperty, value); } }
        public bool? EstRemiseQuantitative { get { return GetValue(EstRemiseQuantitativeProperty); } set { SetValue(EstRemiseQuantitativeProperty, value); } }
        public string ActCom { get { return GetValue(ActComProperty); } set { SetValue(ActComProperty, value); } }

        /// <summary>True while the ticket changes amounts itself (its own changes are not handled again).</summary>
        public bool EstModifieAuto { get { return GetValue(EstModifieAutoProperty); } set { SetValue(EstModifieAutoProperty, value); } }

        /// <summary>True while the ticket is open again after its payment was started.</summary>
        public bool EnModification { get { return GetValue(EnModificationProperty); } set { SetValue(EnModificationProperty, value); } }

        /// <summary>The customer's delivery address line, as the ticket shows it.</summary>
        [DependOn("TiersId")]
        public string AdresseClient
        {
            get
            {
                var client = ClientCourant;
                return client == null || client.AdrLiv == null ? null : client.AdrLiv.Libelle;
            }
        }

        /// <summary>The customer's postcode and town, as the ticket shows them.</summary>
        [DependOn("TiersId")]
        public string CPVilleClient
        {
            get
            {
                var client = ClientCourant;
                if (client == null || client.AdrLiv == null) return null;
                return (client.AdrLiv.CodePostal + " " + client.AdrLiv.Ville).Trim();
            }
        }

        /// <summary>The current currency (the dossier's), in which the ticket's amounts are shown.</summary>
        public Devise Devise
        {
            get
            {
                BusinessResult resultat;
                return Module.InstanceFor<DeviseUIService>(UIAncServiceCacheBase<DeviseUIService, string, Devise>.DefaultDescription).DonnerDeviseCourante(out resultat);
            }
        }

        /// <summary>The footer discount amount again, from the discount rate and the total before discount.</summary>
        public void MaJMontantRemise()
        {
            MontantRemise = Math.Round(Math.RoundKind.Default, DocumentRules.CalculerMontantRemise(PourcentageRemise ?? 0d, MontantSansRemise ?? 0m), 2);
        }

        /// <summary>The quantity that counts towards the quantity discount: the lines' quantities (free lines aside), none when the discount is not by quantity.</summary>
        public void CalculerRemiseQuantitative()
        {
            if (Entity == null) return;
            Entity.QuantiteRemisee = EstRemiseQuantitative == true
                ? Details.Where(d => d.GratuiteId == null).Sum(d => d.Quantite ?? 0d)
                : 0d;
        }

        /// <summary>The history entry of an operation made on this document by this vendor.</summary>
        public HistoriqueOperationMetaDocument DocumentUIVersHistoriqueOperationMetaDocument(TypeHistoriqueOperationEnum typeOperation, string codeVendeur)
        {
            return DocumentUITransformation.DocumentUIVersHistoriqueOperationMetaDocument(this, typeOperation, codeVendeur);
        }
    }
}
