/*
 * Shows a client's sales history, grouped into sales periods and filtered by the invoicing
 * companies the user ticks. The constructor loads the companies, ticks the default one and then
 * listens for tick changes. Each tick change calls ChangementFiltreSociete, which reloads the
 * periods through DonnerCritere and makes the first period current. Making a period current loads
 * its sold products on first display. DecocherToutCommand unticks every company behind the
 * _dechocheToutEnCours flag, so the periods reload once rather than once per company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.TPV.SaisieClient;
using Lanlavik.GC.GestionCom.Tiers;
using System.Windows;
using Lanlavik.GC.GestionCom.TPV.HistoriqueClient;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class HistoriqueClientModule : UICustomModule<UIEntities.StatistiqueVenteUI>
    {
        /// <summary>
        /// List of invoicing companies the user can tick to filter the history; its
        /// Changed-subscribed IsSelected drives every reload.
        /// </summary>
        public static readonly EntityListProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, EntrepriseFacturante, EntrepriseFacturanteView> SocietesProperty = new EntityListProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, EntrepriseFacturante, EntrepriseFacturanteView>("Societes");
        public static readonly EntityReferenceProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, Tiers.Client, SaisieClient.ClientView> ClientProperty = new EntityReferenceProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, Tiers.Client, SaisieClient.ClientView>("Client");
        /// <summary>
        /// Sales periods for the current filter, each holding its sold products once loaded.
        /// </summary>
        public static readonly EntityListProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, Tiers.PeriodeVente, PeriodeVenteView> PeriodesProperty = new EntityListProperty<UIEntities.StatistiqueVenteUI, HistoriqueClientModule, Tiers.PeriodeVente, PeriodeVenteView>("Periodes");
        public static readonly Internal.ViewBase<UIEntities.StatistiqueVenteUI>.ViewCommandProperty<HistoriqueClientModule> DecocherToutCommandProperty = new Internal.ViewBase<UIEntities.StatistiqueVenteUI>.ViewCommandProperty<HistoriqueClientModule>("DecocherToutCommand", DecocherToutCommandProperty_Execute, DecocherToutCommandProperty_CanExecute);

        /// <summary>
        /// While true, ChangementFiltreSociete does nothing, so the mass untick in
        /// DecocherToutCommand does not start a reload for each company.
        /// </summary>
        private bool _dechocheToutEnCours;

        /// <summary>
        /// Hides the company filter when there are zero or one companies, since there is then
        /// nothing to choose between.
        /// </summary>
        public Visibility AfficheSocietes
        {
            get
            {
                if (Societes.Count <= 1)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Shows the period tabs only when at least one period was found; AffichePasHistorique is
        /// its exact opposite.
        /// </summary>
        [DependOnAttribute("Periodes.Count")]
        public Visibility AfficheTabPanel
        {
            get
            {
                if (Periodes.Count <= 0)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        [DependOnAttribute("Periodes.Count")]
        public Visibility AffichePasHistorique
        {
            get
            {
                if (Periodes.Count <= 0)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public string AdresseComplette
        {
            get;
            set;
        }

        public ListView<EntrepriseFacturanteView> Societes
        {
            get
            {
                return GetValue(SocietesProperty);
            }
        }

        public SaisieClient.ClientView Client
        {
            get
            {
                return GetValue(ClientProperty);
            }
        }

        public ListView<PeriodeVenteView> Periodes
        {
            get
            {
                return GetValue(PeriodesProperty);
            }
        }

        /// <summary>
        /// Read-only module; editing notifications are turned off.
        /// </summary>
        public HistoriqueClientModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
            Data.BusinessResult result;
            var list = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out result).ToList();
            // Companies are added only on success; a failure is then raised by ThrowBusinessResult
            // after the period handler is hooked.
            if (result.IsSuccess)
            {
                Entity.Societes.AddRange(list);
            }

            PeriodesProperty.CurrentItemChange += PeriodesProperty_CurrentItemChange;
            
            ThrowBusinessResult(result);

            RaisePropertiesChanged();

            // Ticks the company the application was entered with, if it is in the list. This
            // happens before the IsSelected handler is attached, so it does not trigger a reload.
            var firstSociete = Societes.Where(soc => GuidHelper.IsEqual(soc.Id, UIContextBase<GC.Common.InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId)).FirstOrDefault();
            if (firstSociete != null)
            {
                firstSociete.IsSelected = true;
            }

            EntrepriseFacturanteView.IsSelectedProperty.Changed += IsSelectedProperty_Changed;
        }

        /// <summary>
        /// Ignores a new current item that is not one of the entries in Periodes, for example null,
        /// before loading its products.
        /// </summary>
        private void PeriodesProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<PeriodeVenteView> e)
        {
            if (Periodes.Any(p => ReferenceEquals(p, e.NewCurrentItem)))
            {
                ChangementPeriode(e.NewCurrentItem);
            }
        }

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseFacturante, EntityViewBase<EntrepriseFacturante>, bool> e)
        {
            ChangementFiltreSociete();
        }

        /// <summary>
        /// Rebuilds Periodes for the current client and ticked companies, with no period filter,
        /// while showing the wait status. The wait status is always turned off, even if the load
        /// throws.
        /// </summary>
        public void ChangementFiltreSociete()
        {
            if (!_dechocheToutEnCours)
            {
                Wait.EnableWaitStatus();
                try
                {
                    Data.BusinessResult result;
                    CritereProduitsVendus critere = DonnerCritere(null);
                    var periodesVentes = ProduitsVendusInteropServiceProxy.Instance.ChargerPeriodeVenteParCritere(critere, out result);
                    ThrowBusinessResult(result);
                    if (result.IsSuccess)
                    {
                        // Sorts by the four-digit start year as a string, which matches numeric
                        // order: 2023 comes before 2021. Periods from the same year keep the
                        // service's order, because OrderByDescending is stable.
                        var orderedPeriode = periodesVentes.OrderByDescending(pv => pv.Periode.DateDebut.ToString("yyyy", CultureInfo.InvariantCulture));
                        Periodes.Clear();
                        Periodes.AddRangeEntityWithoutMove(orderedPeriode);
                        // Making the first period current raises CurrentItemChange, so its
                        // products load straight away through ChangementPeriode.
                        Periodes.MoveCurrentToFirst();
                        EndEdit();
                    }
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
        }

        /// <summary>
        /// Loads a period's sold products lazily, then refreshes the bindings. A null period is
        /// ignored.
        /// </summary>
        public void ChangementPeriode(PeriodeVenteView periodeVenteV)
        {
            if (periodeVenteV != null)
            {
                // Products are fetched only when none are held yet, so a period that came back
                // empty is queried again each time it is shown.
                if (periodeVenteV.ProduitsVendus == null || periodeVenteV.ProduitsVendus.Count == 0)
                {
                    Data.BusinessResult result;
                    CritereProduitsVendus critere = DonnerCritere(periodeVenteV.Entity.Periode);
                    var produitsVendus = ProduitsVendusInteropServiceProxy.Instance.ChargerProduitVenduParCritere(critere, out result);
                    ThrowBusinessResult(result);
                    if (result.IsSuccess)
                    {
                        // The loaded products replace the entity's list with a new one.
                        periodeVenteV.Entity.ProduitsVendus = new List<ProduitVendu>();
                        foreach (var produitVendu in produitsVendus)
                        {
                            periodeVenteV.Entity.ProduitsVendus.Add(produitVendu);
                        }

                        // Adds the totals row only once per period, even if this path is taken
                        // again.
                        if (!periodeVenteV.ProduitsVendus.HasDataTotal)
                        {
                            PeriodeVenteView.AjouterDataTotal(periodeVenteV.ProduitsVendus.DataTotal, periodeVenteV.Entity.ProduitsVendus);
                        }
                    }
                }
                
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Builds the service criteria: the client id if a client is set, the optional period, and
        /// the ids of the ticked companies.
        /// </summary>
        private CritereProduitsVendus DonnerCritere(Periode periodeFiltre)
        {
            CritereProduitsVendus critere = new CritereProduitsVendus();
            critere.SocietesId = new List<Guid>();
            if (Entity.Client != null)
            {
                critere.TiersId = Entity.Client.Id;
            }
            critere.Periodes = periodeFiltre;

            int nbElement = 0;
            foreach (var societe in Societes)
            {
                if (societe.IsSelected)
                {
                    critere.SocietesId.Add(societe.Id);
                    ++nbElement;
                }
            }
            // When every company is ticked the list is cleared, so no company filter is sent. For
            // example, with 3 companies and 3 ticked the list ends empty, while with 2 of 3 ticked
            // it holds those two ids. When no company is ticked the list is also empty.
            if (nbElement == Societes.Count)
            {
                critere.SocietesId.Clear();
            }

            return critere;
        }

        /// <summary>
        /// Sets the client from a ticket and builds its display texts from the title label of the
        /// billing address.
        /// </summary>
        public void SaisieDepuisTicket(GestionCom.Tiers.Client client)
        {
            Entity.Client = client;
            var reslt = InstanceFor<ParametresTiersBusinessDataProvider>().LireTitre(new Titre { Code = Entity.Client.AdrFact.Titre });
            // On failure it returns early; the client is already set, but AdresseComplette and
            // NomComplet stay as they were.
            if (!CheckBusinessResult(reslt))
                return;
            string titreLibelle = string.Empty;
            // A title that is not found leaves the label empty, so the name and address are built
            // without a civility.
            if (reslt.Value != null)
                titreLibelle = reslt.Value.Libelle;
            AdresseComplette = ClientRules.DonnerCiviliteNomPrenomCpVille(Entity.Client, titreLibelle);
            Entity.Client.NomComplet = ClientRules.DonnerNomComplet(Entity.Client, titreLibelle);
        }

        /// <summary>
        /// Its availability is re-evaluated whenever the companies' selection state changes.
        /// </summary>
        [DependOnAttribute("Societes.SelectionState")]
        public ViewCommand DecocherToutCommand
        {
            get
            {
                return GetValue(DecocherToutCommandProperty);
            }
        }

        /// <summary>
        /// Enabled only while at least one company is ticked.
        /// </summary>
        private static void DecocherToutCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<HistoriqueClientModule> e)
        {
            e.CanExecute = e.EntityView.Societes.Any(x => x.IsSelected);
        }

        private static void DecocherToutCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<HistoriqueClientModule> e)
        {
            // Sets the flag so that each untick skips its own reload; the single
            // ChangementFiltreSociete call after the flag is reset then reloads once.
            e.EntityView._dechocheToutEnCours = true;
            foreach (var societe in e.EntityView.Societes)
            {
                if (societe.IsSelected)
                {
                    societe.IsSelected = false;
                }
            }
            e.EntityView._dechocheToutEnCours = false;
            e.EntityView.ChangementFiltreSociete();
        }
    }
}
