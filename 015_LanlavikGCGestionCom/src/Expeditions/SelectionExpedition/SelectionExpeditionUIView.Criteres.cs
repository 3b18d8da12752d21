// GC's own view (Lanlavik GC client): the shipment selection's criteria as the selection module and its form read them
// (SelectionExpeditionModule saves and reloads them in its visual filters, refreshes them after a reset, sets their defaults
// on a new filter), the filter command the form's Enter key runs, and the documents chosen for the shipment.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition
{
    public partial class SelectionExpeditionUIView
    {
        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateDocumentDebutProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateDocumentDebut");
        public DateTime? DateDocumentDebut
        {
            get { return GetValue(DateDocumentDebutProperty); }
            set { SetValue(DateDocumentDebutProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateDocumentFinProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateDocumentFin");
        public DateTime? DateDocumentFin
        {
            get { return GetValue(DateDocumentFinProperty); }
            set { SetValue(DateDocumentFinProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateLivraisonDebutProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateLivraisonDebut");
        public DateTime? DateLivraisonDebut
        {
            get { return GetValue(DateLivraisonDebutProperty); }
            set { SetValue(DateLivraisonDebutProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateLivraisonFinProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateLivraisonFin");
        public DateTime? DateLivraisonFin
        {
            get { return GetValue(DateLivraisonFinProperty); }
            set { SetValue(DateLivraisonFinProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DatePreparationDebutProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DatePreparationDebut");
        public DateTime? DatePreparationDebut
        {
            get { return GetValue(DatePreparationDebutProperty); }
            set { SetValue(DatePreparationDebutProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DatePreparationFinProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DatePreparationFin");
        public DateTime? DatePreparationFin
        {
            get { return GetValue(DatePreparationFinProperty); }
            set { SetValue(DatePreparationFinProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateExpeditionDebutProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateExpeditionDebut");
        public DateTime? DateExpeditionDebut
        {
            get { return GetValue(DateExpeditionDebutProperty); }
            set { SetValue(DateExpeditionDebutProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?> DateExpeditionFinProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, DateTime?>("DateExpeditionFin");
        public DateTime? DateExpeditionFin
        {
            get { return GetValue(DateExpeditionFinProperty); }
            set { SetValue(DateExpeditionFinProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecBonCommandeProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecBonCommande");
        public bool? EstAvecBonCommande
        {
            get { return GetValue(EstAvecBonCommandeProperty); }
            set { SetValue(EstAvecBonCommandeProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecBonLivraisonProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecBonLivraison");
        public bool? EstAvecBonLivraison
        {
            get { return GetValue(EstAvecBonLivraisonProperty); }
            set { SetValue(EstAvecBonLivraisonProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecBonReservationProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecBonReservation");
        public bool? EstAvecBonReservation
        {
            get { return GetValue(EstAvecBonReservationProperty); }
            set { SetValue(EstAvecBonReservationProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecFactureProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecFacture");
        public bool? EstAvecFacture
        {
            get { return GetValue(EstAvecFactureProperty); }
            set { SetValue(EstAvecFactureProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecTransfertDepotProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecTransfertDepot");
        public bool? EstAvecTransfertDepot
        {
            get { return GetValue(EstAvecTransfertDepotProperty); }
            set { SetValue(EstAvecTransfertDepotProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecVenteDirecteProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecVenteDirecte");
        public bool? EstAvecVenteDirecte
        {
            get { return GetValue(EstAvecVenteDirecteProperty); }
            set { SetValue(EstAvecVenteDirecteProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstAvecDocEditionExpedProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstAvecDocEditionExped");
        public bool? EstAvecDocEditionExped
        {
            get { return GetValue(EstAvecDocEditionExpedProperty); }
            set { SetValue(EstAvecDocEditionExpedProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstDocSansNrExpeditionProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstDocSansNrExpedition");
        public bool? EstDocSansNrExpedition
        {
            get { return GetValue(EstDocSansNrExpeditionProperty); }
            set { SetValue(EstDocSansNrExpeditionProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> EstDocAvecNrExpeditionProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("EstDocAvecNrExpedition");
        public bool? EstDocAvecNrExpedition
        {
            get { return GetValue(EstDocAvecNrExpeditionProperty); }
            set { SetValue(EstDocAvecNrExpeditionProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> ComptabilisesProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("Comptabilises");
        public bool? Comptabilises
        {
            get { return GetValue(ComptabilisesProperty); }
            set { SetValue(ComptabilisesProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?> NonComptabilisesProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, bool?>("NonComptabilises");
        public bool? NonComptabilises
        {
            get { return GetValue(NonComptabilisesProperty); }
            set { SetValue(NonComptabilisesProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string> NrDocumentsProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string>("NrDocuments");
        public string NrDocuments
        {
            get { return GetValue(NrDocumentsProperty); }
            set { SetValue(NrDocumentsProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string> ReferenceProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string>("Reference");
        public string Reference
        {
            get { return GetValue(ReferenceProperty); }
            set { SetValue(ReferenceProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string> ZoneAlphaNumProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string>("ZoneAlphaNum");
        public string ZoneAlphaNum
        {
            get { return GetValue(ZoneAlphaNumProperty); }
            set { SetValue(ZoneAlphaNumProperty, value); }
        }

        public static readonly EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid?> ActionComProperty = new EntityValueProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid?>("ActionCom");
        public Guid? ActionCom
        {
            get { return GetValue(ActionComProperty); }
            set { SetValue(ActionComProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeClientIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeClientId");
        public IList<Guid> ListeClientId
        {
            get { return GetValue(ListeClientIdProperty); }
            set { SetValue(ListeClientIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeClientLivreIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeClientLivreId");
        public IList<Guid> ListeClientLivreId
        {
            get { return GetValue(ListeClientLivreIdProperty); }
            set { SetValue(ListeClientLivreIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeComiteEntrepriseIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeComiteEntrepriseId");
        public IList<Guid> ListeComiteEntrepriseId
        {
            get { return GetValue(ListeComiteEntrepriseIdProperty); }
            set { SetValue(ListeComiteEntrepriseIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeDepotIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeDepotId");
        public IList<Guid> ListeDepotId
        {
            get { return GetValue(ListeDepotIdProperty); }
            set { SetValue(ListeDepotIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeParrainIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeParrainId");
        public IList<Guid> ListeParrainId
        {
            get { return GetValue(ListeParrainIdProperty); }
            set { SetValue(ListeParrainIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeSocieteIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeSocieteId");
        public IList<Guid> ListeSocieteId
        {
            get { return GetValue(ListeSocieteIdProperty); }
            set { SetValue(ListeSocieteIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeTransporteurIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeTransporteurId");
        public IList<Guid> ListeTransporteurId
        {
            get { return GetValue(ListeTransporteurIdProperty); }
            set { SetValue(ListeTransporteurIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeRepresentantIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeRepresentantId");
        public IList<Guid> ListeRepresentantId
        {
            get { return GetValue(ListeRepresentantIdProperty); }
            set { SetValue(ListeRepresentantIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeNrExpeditionProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeNrExpedition");
        public IList<Guid> ListeNrExpedition
        {
            get { return GetValue(ListeNrExpeditionProperty); }
            set { SetValue(ListeNrExpeditionProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeFoireSalonProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeFoireSalon");
        public IList<Guid> ListeFoireSalon
        {
            get { return GetValue(ListeFoireSalonProperty); }
            set { SetValue(ListeFoireSalonProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid> ListeFiltreDocumentIdProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, Guid>("ListeFiltreDocumentId");
        public IList<Guid> ListeFiltreDocumentId
        {
            get { return GetValue(ListeFiltreDocumentIdProperty); }
            set { SetValue(ListeFiltreDocumentIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string> ZoneAlphaNumListeProperty = new EntityListPrimitiveProperty<SelectionExpeditionUI, SelectionExpeditionUIView, string>("ZoneAlphaNumListe");
        public IList<string> ZoneAlphaNumListe
        {
            get { return GetValue(ZoneAlphaNumListeProperty); }
            set { SetValue(ZoneAlphaNumListeProperty, value); }
        }

        /// <summary>
        /// Gives a new selection its default criteria: every kind of document, posted or not, with or without a shipment
        /// number; no date, number, reference, free zone or action.
        /// </summary>
        public static void ValoriserParDefautProprietePOCO(SelectionExpeditionUI selection)
        {
            selection.DateDocumentDebut = null;
            selection.DateDocumentFin = null;
            selection.DateLivraisonDebut = null;
            selection.DateLivraisonFin = null;
            selection.DatePreparationDebut = null;
            selection.DatePreparationFin = null;
            selection.DateExpeditionDebut = null;
            selection.DateExpeditionFin = null;
            selection.EstAvecBonCommande = true;
            selection.EstAvecBonLivraison = true;
            selection.EstAvecBonReservation = true;
            selection.EstAvecFacture = true;
            selection.EstAvecTransfertDepot = true;
            selection.EstAvecVenteDirecte = true;
            selection.EstAvecDocEditionExped = true;
            selection.EstDocSansNrExpedition = true;
            selection.EstDocAvecNrExpedition = true;
            selection.Comptabilises = true;
            selection.NonComptabilises = true;
            selection.NrDocuments = null;
            selection.Reference = string.Empty;
            selection.ZoneAlphaNum = string.Empty;
            selection.ActionCom = null;
        }

        public static readonly ViewValueProperty<SelectionExpeditionUIView, List<Guid>> ListeDocumentIdSelectionneProperty =
            new ViewValueProperty<SelectionExpeditionUIView, List<Guid>>("ListeDocumentIdSelectionne");

        /// <summary>
        /// The documents chosen for the shipment: those the last filter found.
        /// </summary>
        public List<Guid> ListeDocumentIdSelectionne
        {
            get { return GetValue(ListeDocumentIdSelectionneProperty) ?? new List<Guid>(); }
            set { SetValue(ListeDocumentIdSelectionneProperty, value); }
        }

        public static readonly ViewCommandProperty<SelectionExpeditionUIView> AppliquerFiltreCommandProperty =
            new ViewCommandProperty<SelectionExpeditionUIView>("AppliquerFiltreCommand", AppliquerFiltreCommandProperty_Execute);

        public ViewCommand AppliquerFiltreCommand
        {
            get { return GetValue(AppliquerFiltreCommandProperty); }
        }

        /// <summary>
        /// Looks for the documents that match the criteria (through the document interop service) and keeps them as the
        /// selection's documents.
        /// </summary>
        private static void AppliquerFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectionExpeditionUIView> e)
        {
            SelectionExpeditionUIView vue = e.EntityView;
            // The fairs and shows go by code, as the selection module saves them.
            List<string> codesFoireSalon = new List<string>();
            if (vue.UpdatingEntity.ListeFoireSalon.Count > 0)
            {
                BusinessResult<IEnumerable<FoireSalon>> foires = vue.InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).DonnerListe();
                if (!vue.CheckBusinessResult(foires))
                {
                    return;
                }
                codesFoireSalon.AddRange(foires.Value.Where(foire => vue.UpdatingEntity.ListeFoireSalon.Contains(foire.Id)).Select(foire => foire.Code));
            }
            BusinessResult resultat;
            List<Guid> documentsId = DocumentInteropServiceProxy.Instance.ChargerSelectionExpedition(VersSelectionExpeditionInterop(vue.UpdatingEntity, codesFoireSalon), out resultat);
            if (!vue.CheckBusinessResult(resultat))
            {
                return;
            }
            vue.ListeFiltreDocumentId = documentsId ?? new List<Guid>();
            vue.ListeDocumentIdSelectionne = new List<Guid>(vue.ListeFiltreDocumentId);
        }

        /// <summary>The criteria as the document interop service takes them.</summary>
        public static SelectionExpeditionInterop VersSelectionExpeditionInterop(SelectionExpeditionUI selection, IEnumerable<string> codesFoireSalon)
        {
            return new SelectionExpeditionInterop
            {
                EstAvecFacture = selection.EstAvecFacture ?? false,
                EstAvecBonReservation = selection.EstAvecBonReservation ?? false,
                EstAvecBonCommande = selection.EstAvecBonCommande ?? false,
                EstAvecBonLivraison = selection.EstAvecBonLivraison ?? false,
                EstAvecTransfertDepot = selection.EstAvecTransfertDepot ?? false,
                EstAvecVenteDirecte = selection.EstAvecVenteDirecte ?? false,
                EstAvecDocEditionExped = selection.EstAvecDocEditionExped ?? false,
                DateLivraisonDebut = VersDate(selection.DateLivraisonDebut),
                DateLivraisonFin = VersDate(selection.DateLivraisonFin),
                DateDocumentDebut = VersDate(selection.DateDocumentDebut),
                DateDocumentFin = VersDate(selection.DateDocumentFin),
                DatePreparationDebut = VersDate(selection.DatePreparationDebut),
                DatePreparationFin = VersDate(selection.DatePreparationFin),
                DateExpeditionDebut = VersDate(selection.DateExpeditionDebut),
                DateExpeditionFin = VersDate(selection.DateExpeditionFin),
                ListeClientId = VersListe(selection.ListeClientId),
                ListeSocieteId = VersListe(selection.ListeSocieteId),
                ListeClientLivreId = VersListe(selection.ListeClientLivreId),
                ListeTransporteurId = VersListe(selection.ListeTransporteurId),
                ListeComiteEntrepriseId = VersListe(selection.ListeComiteEntrepriseId),
                ListeParrainId = VersListe(selection.ListeParrainId),
                ListeDepotId = VersListe(selection.ListeDepotId),
                ListeRepresentantId = VersListe(selection.ListeRepresentantId),
                ListeNrExpedition = string.Join(";", selection.ListeNrExpedition.Select(id => id.ToString())),
                NrDocuments = selection.NrDocuments,
                EstDocSansNrExpedition = selection.EstDocSansNrExpedition ?? false,
                EstDocAvecNrExpedition = selection.EstDocAvecNrExpedition ?? false,
                Comptabilises = selection.Comptabilises ?? false,
                NonComptabilises = selection.NonComptabilises ?? false,
                Reference = selection.Reference,
                ZoneAlphaNum = selection.ZoneAlphaNum,
                ZoneAlphaNumListe = VersListeCodes(selection.ZoneAlphaNumListe),
                ListeFoireCode = VersListeCodes(codesFoireSalon),
            };
        }

        private static StringCollectionContainer2 VersListeCodes(IEnumerable<string> codes)
        {
            var conteneur = new StringCollectionContainer2();
            if (codes != null)
            {
                foreach (string code in codes.Where(c => !string.IsNullOrEmpty(c)))
                {
                    conteneur.Items.Add(new StringContainer2 { Valeur = code });
                }
            }
            return conteneur;
        }

        private static DateTimeInteropNullable VersDate(DateTime? date)
        {
            return new DateTimeInteropNullable { EstNull = !date.HasValue, DateValeur = date ?? DateTime.MinValue };
        }

        private static GuidNullableCollectionContainer VersListe(IEnumerable<Guid> liste)
        {
            var conteneur = new GuidNullableCollectionContainer();
            foreach (Guid id in liste)
            {
                var element = new GuidNullableContainer();
                element.SetGuid(id);
                conteneur.Items.Add(element);
            }
            return conteneur;
        }
    }
}
