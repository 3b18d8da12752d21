/*
 * Screen module that prints a stock or movement justification report from the current search item.
 * Its constructor hooks the print command binding and calls Add on the manager. Imprimer validates
 * the item, opens the print-choice dialog, and fills a parameter object from the item's fields.
 * That object also carries a multi-line localized summary of the chosen filters. The report is
 * then rendered, and the result is sent to the destination returned by the dialog. Every service
 * call merges its outcome into one BusinessResult. Later steps run only while that result is
 * successful, and the merged result is passed to ThrowBusinessResult at the end.
 */
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Stock.JustificationStockGcComptaMat;
using Lanlavik.GC.ComptaMat.Produits;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Lanlavik.GC.Contracts.GestionCommerciale;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Item module whose CurrentItem is a JustifGcComptaMatUI and whose view type is
    /// JustifGcComptaMatUIView; built with NotNotifyEditing.
    /// </summary>
    public class JustificationStockGcComptaMatModule : UIItemModule<JustifGcComptaMatUI, JustifGcComptaMatUIView>
    {
        #region Constantes

        /// <summary>
        /// Clé d'accès au fichier JUSTIFICATIONFORM_RESX.
        /// (Voir Lanlavik.GC.GestionCom\Stock\JustificationStockForm.resx)
        /// </summary>
        private const string JUSTIFICATIONFORM_RESX = "GestionCom.Stock.JustificationStockGcComptaMatForm";

        #endregion

        #region Ressources

        /// <summary>
        /// Shared routed command for printing, created once by the static constructor and bound to
        /// Imprimer for every instance through Manager_NeedCommandBindings.
        /// </summary>
        public static RoutedCommand ImprimerCommand;

        /// <summary>
        /// Ressources liées à l'écran
        /// </summary>
        static JustificationStockGcComptaMatModule()
        {
            // The module type is the owner type of the command, and "Imprimer" is the command
            // name.
            ImprimerCommand = new RoutedCommand("Imprimer", typeof(JustificationStockGcComptaMatModule));
        }

        #endregion
        
        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut de JustificationStockGcComptaMatModule
        /// </summary>
        public JustificationStockGcComptaMatModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handler is subscribed before Add is called on the manager, so it is attached
            // before anything Add raises.
            this.Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            this.Manager.Add();
        }

        #endregion

        #region Impression

        /// <summary>
        /// Liaisons de commandes avec commandes WPF de gestion d'impressions
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Binds the shared print command to Imprimer, with ImprimerCanExecute as its
            // availability check.
            e.CommandBindings.Add(new CommandBinding(ImprimerCommand,
                                                     Imprimer,
                                                     ImprimerCanExecute));
        }

        /// <summary>
        /// Condition d'accès à la commande Imprimer
        /// </summary>
        private void ImprimerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // No condition is checked, so the print command is enabled whenever this binding is
            // consulted.
            e.CanExecute = true;
        }

        /// <summary>
        /// Impression des résultats des stocks des produits
        /// </summary>
        public void Imprimer(object sender, ExecutedRoutedEventArgs e)
        {
            // Accumulator for every step's outcome; once a merged result fails, the IsSuccess
            // checks below skip the remaining dialog, send and lookup steps.
            BusinessResult result = new BusinessResult();

            // On force la description en erreur si elle n'a pas été initialisée (impression depuis le F9)
            BusinessResult resultatVerif;
            // Validates the current item's view first; the out result decides whether printing may
            // go on.
            this.CurrentItem.ValiderView(out resultatVerif);

            // Si le test passe en erreur
            if (!resultatVerif.IsSuccess)
            {
                // A failed validation is merged, so result fails and the whole print block is
                // skipped; the failure reaches ThrowBusinessResult at the end.
                result.Merge(resultatVerif);
            }
            // Si il y a violation (bloquante)
            else if (resultatVerif.HasViolations())
            {
                // A validation that succeeds but carries violations is handed straight to
                // ThrowBusinessResult rather than merged.
                this.ThrowBusinessResult(resultatVerif);
            }

            if (result.IsSuccess)
            {
                // Choix de l'impression
                ReportGChoixImpression choixImpression = new ReportGChoixImpression();
                ReportGInfoRetour infoRetour = null;

                if (result.IsSuccess)
                {
                    // The form code follows the search type: a physical-stock search uses the
                    // stock form, any other type uses the movement form, matching the choice made
                    // again before rendering.
                    if (this.CurrentItem.TypeRechercheEcart == StockCst.TypeRechercheEcart.Physique)
                    {
                        choixImpression.CodeForme = CommonCst.CodeForm.CodeForm_JustifGcComptaMatStock;
                    }
                    else
                    {
                        choixImpression.CodeForme = CommonCst.CodeForm.CodeForm_JustifGcComptaMatMvt;
                    }

                    choixImpression.TypeForme = CommonCst.TypForm.TypForm_JustifGcComptaMat;

                    // The dialog shows the form code and copy count but locks them, with the count
                    // fixed at one.
                    choixImpression.EstCodeFormeDesactive = true;
                    choixImpression.EstNbExemplaireDesactive = true;
                    choixImpression.NbExemplaires = 1;

                    infoRetour = ReportGInteropServiceProxy.Instance
                        .OuvrirChoixImpression(choixImpression, out resultatVerif);

                    result.Merge(resultatVerif);
                }

                // Printing goes ahead only if the dialog call succeeded and the user did not
                // abandon it.
                if (result.IsSuccess && !infoRetour.Abandon)
                {
                    Wait.EnableWaitStatus();
                    Lanlavik.Reporting.Rendering.DocumentRender documentRender = null;

                    JustifGcComptaMatParametresImpression parametresImpression = new JustifGcComptaMatParametresImpression();

                    /* Traductions du résultat à partir du CurrentItem fonction de ce qui a été sélectionné */
                    parametresImpression.TypeRecherche = this.CurrentItem.TypeRechercheEcart;
                    parametresImpression.TypeProduitRecherche = this.CurrentItem.TypeProduitRecherche;
                    parametresImpression.EntrFiscId = this.CurrentItem.EntrepotFiscalId;
                    parametresImpression.UniteVolume = this.CurrentItem.UniteVolume;
                    parametresImpression.TypeRecoupement = this.CurrentItem.TypeRecoupement;
                    // A null EcartUniquement is treated as false, as are the other nullable flags
                    // read with GetValueOrDefault(false) below.
                    parametresImpression.EcartUniquement = this.CurrentItem.EcartUniquement.GetValueOrDefault(false);
                    parametresImpression.InfoDepots = this.CurrentItem.CommentaireDepot;

                    // InfoSelection starts empty, and each matching filter below appends one
                    // localized line ending in CRLF. For example, litres plus a period base gives
                    // two lines: the ImpUniteVolumeL text, then the ImpBasePeriode text.
                    parametresImpression.InfoSelection = "";
                    // True only when the fiscal-state area is at visibility Visibilite00 and the
                    // user holds the Create right on it.
                    parametresImpression.ParamStockParEtatFiscal = (JustifGcComptaMatUIView.EtatFiscalVisibilite == CommonCst.Visibilite.Visibilite00 && this.CurrentItem.EtatFiscalRightType == RightType.Create);

                    #region Informations complémentaires sur le résultat : à remplir fonction de ce qui a été renvoyé par le service

                    // Suivant type de volume
                    switch (this.CurrentItem.UniteVolume)
                    {
                        // Only the three listed units add a line; any other unit value adds
                        // nothing.
                        case StockCst.UnitesVolEnum.Hecto:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpUniteVolumeHl") + "\r\n";
                            break;
                        case StockCst.UnitesVolEnum.Litre:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpUniteVolumeL") + "\r\n";
                            break;
                        case StockCst.UnitesVolEnum.LitreAPAlc:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpUniteVolumeLAP") + "\r\n";
                            break;
                    }

                    // Préparer les entrées concernant la base
                    switch (this.CurrentItem.TypeRecoupement)
                    {
                        // Only these three base types add a line; any other value adds nothing.
                        case StockCst.TypeRecoupement.BaseDrm:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpBaseDRM") + "\r\n";
                            break;
                        case StockCst.TypeRecoupement.BaseHistorique:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpBaseDRMHisto") + "\r\n";
                            break;
                        case StockCst.TypeRecoupement.BasePeriode:
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpBasePeriode") + "\r\n";
                            break;
                    }

                    // Ecart inventaire fin de mois
                    if (this.CurrentItem.AvecVinAlcool.GetValueOrDefault(false)
                        && this.CurrentItem.TypeRechercheEcart == StockCst.TypeRechercheEcart.Physique)
                    {
                        // Holds only when the end date is the last day of its month: a 30th passes
                        // in a 30-day month but not in a 31-day one. DateStockFin must have a
                        // value, because Value throws InvalidOperationException on a null
                        // Nullable.
                        if (this.CurrentItem.DateStockFin.Value.Day == DateTime.DaysInMonth(this.CurrentItem.DateStockFin.Value.Year, this.CurrentItem.DateStockFin.Value.Month))
                        {
                            // Collects the Id of each selected depot to scope the inventory
                            // lookup.
                            List<Guid> depots = new List<Guid>();

                            foreach (Depot depot in this.CurrentItem.Depots)
                            {
                                depots.Add(depot.Id);
                            }

                            bool existeInventaire = ServiceProviderHelper<IInventaireServices>
                                .Instance.ExisteInventaire(null, StockCst.TypeInventaireEnum.Physique,
                                this.CurrentItem.DateStockFin.Value, StockCst.StockTypeArticleEnum.Boisson,
                                null, this.CurrentItem.EntrFisc.SocieteId, depots, out resultatVerif);
                            // A failed lookup is merged but does not stop this block; rendering
                            // still runs, and only the final send is skipped.
                            result.Merge(resultatVerif);

                            if (existeInventaire)
                            {
                                // Adds the month-and-year of the end date, formatted in the
                                // current culture, into the localized inventory text.
                                parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpInventaireFinCpgFmt",
                                    this.CurrentItem.DateStockFin.Value.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture)) + "\r\n";
                            }
                        }
                    }

                    // Ecart inventaire : état fiscal
                    if (this.CurrentItem.EtatFiscalRightType == RightType.Create)
                    {
                        // Etat fiscal
                        if (this.CurrentItem.EtatFiscalCRD.GetValueOrDefault(false) != this.CurrentItem.EtatFiscalNeutre.GetValueOrDefault(false)
                            || this.CurrentItem.EtatFiscalCRD.GetValueOrDefault(false) != this.CurrentItem.EtatFiscalAucun.GetValueOrDefault(false))
                        {
                            // Each checked state then sets its own flag and adds its own summary
                            // line, so several states can be selected together.
                            parametresImpression.SelectionEtatFiscal = true;
                            // crd
                            if (this.CurrentItem.EtatFiscalCRD.GetValueOrDefault(false))
                            {
                                parametresImpression.EtatFiscalCRD = true;
                                parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpSelectCRD") + "\r\n";
                            }

                            // aucun
                            if (this.CurrentItem.EtatFiscalAucun.GetValueOrDefault(false))
                            {
                                parametresImpression.EtatFiscalAucun = true;
                                parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpSelectAucun") + "\r\n";
                            }

                            // neutre
                            if (this.CurrentItem.EtatFiscalNeutre.GetValueOrDefault(false))
                            {
                                parametresImpression.EtatFiscalNeutre = true;
                                parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpSelectNeutre") + "\r\n";
                            }
                        }
                    }


                    // Sélection avancée vins/alcools par familles
                    if (this.CurrentItem.TypeProduitRecherche == StockCst.TypeProduitRecherche.Produit
                        && this.CurrentItem.FamillesVA != null && this.CurrentItem.FamillesVA.Count > 0)
                    {
                        // Applies only to product searches with at least one family selected; the
                        // two lists are created here and are otherwise left as they are.
                        parametresImpression.SelectionAvanceeVinAlc = true;
                        parametresImpression.ListeVinAlc = new List<Guid>();
                        parametresImpression.ListeFamille = new List<Guid>();

                        foreach (Guid familleVariableAnalyse in this.CurrentItem.FamillesVA.ToList())
                        {
                            // Fetches each family through the product data provider; the family's
                            // VinAlcId is collected only if it is not null or empty.
                            FamArt familleVABoisson = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription)
                                .FamArtUIService.DonnerElement(familleVariableAnalyse, out resultatVerif);
                            result.Merge(resultatVerif);
                            // Tests the accumulated result, so once any lookup has failed, no
                            // later family adds its VinAlcId.
                            if(result.IsSuccess)
                            {
                                if (!GuidHelper.IsNullOrEmpty(familleVABoisson.VinAlcId))
                                {
                                    parametresImpression.ListeVinAlc.Add(familleVABoisson.VinAlcId);
                                }
                            }                            
                        }
                        // All selected family ids are copied, whether or not their lookup
                        // succeeded.
                        parametresImpression.ListeFamille.AddRange(this.CurrentItem.FamillesVA.ToList());
                    }

                    // Produits sélectionnés pour l'impression
                    if (this.CurrentItem.TypeProduitRecherche == StockCst.TypeProduitRecherche.Produit)
                    {
                        // Rebuilds CurrentItem.Produits from ProduitsKey before it is copied, so
                        // the list reflects the current key selection.
                        AlimenterListeProduits();

                        if (this.CurrentItem.Produits != null && this.CurrentItem.Produits.Count > 0)
                        {
                            // The product list is passed only when non-empty; otherwise
                            // ListeProduit keeps whatever the new parameter object holds.
                            parametresImpression.ListeProduit = this.CurrentItem.Produits.ToList();
                        }
                    }

                    // Capsules sélectionnées pour l'impression
                    if (this.CurrentItem.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsule
                        && this.CurrentItem.Capsules != null && this.CurrentItem.Capsules.Count > 0)
                    {
                        // Selected capsules are copied only for a capsule search with at least one
                        // capsule chosen.
                        parametresImpression.ListeCapsule = this.CurrentItem.Capsules.ToList();
                    }

                    // Détention de droit acquittés ou suspendu
                    if (JustifGcComptaMatUIView.DetentionDroitVisibilite == CommonCst.Visibilite.Visibilite00
                        && this.CurrentItem.DetentionDroitAcquitte.GetValueOrDefault(false) != this.CurrentItem.DetentionDroitSuspendu.GetValueOrDefault(false))
                    {
                        if (this.CurrentItem.DetentionDroitAcquitte.GetValueOrDefault(false))
                        {
                            parametresImpression.DetentionDroitCode = ParametreCst.DetentionDroitCode.Acquitte;
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpSelectAcquitte") + "\r\n";
                        }
                        else
                        {
                            parametresImpression.DetentionDroitCode = ParametreCst.DetentionDroitCode.Suspendu;
                            parametresImpression.InfoSelection += Lanlavik.ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpSelectSuspension") + "\r\n";
                        }
                    }

                    #endregion

                    // Both branches below call Imprimer with the accumulated result, so rendering
                    // runs even when an earlier lookup has failed.
                    JustifGcComptaMatImpression imprimerJustif = new JustifGcComptaMatImpression();

                    // A physical search needs DateStockFin; a movement search needs both movement
                    // dates, with entry and exit flags defaulting to false.
                    if (this.CurrentItem.TypeRechercheEcart == StockCst.TypeRechercheEcart.Physique)
                    {
                        parametresImpression.CodeForme = CommonCst.CodeForm.CodeForm_JustifGcComptaMatStock;
                        parametresImpression.StockDtFin = this.CurrentItem.DateStockFin.Value;

                           imprimerJustif.Imprimer(parametresImpression, out documentRender, result);
                    }
                    else
                    {
                        parametresImpression.CodeForme = CommonCst.CodeForm.CodeForm_JustifGcComptaMatMvt;
                        parametresImpression.MvtDtDebut = this.CurrentItem.DateMvtDebut.Value;
                        parametresImpression.MvtDtFin = this.CurrentItem.DateMvtFin.Value;
                        parametresImpression.MvtEntree = this.CurrentItem.MvtEntree.GetValueOrDefault(false);
                        parametresImpression.MvtSortie = this.CurrentItem.MvtSortie.GetValueOrDefault(false);

                        imprimerJustif.Imprimer(parametresImpression, out documentRender, result);
                    }


                    // Loads the form stream for the report type and the form code set above,
                    // merging the service outcome into result.
                    parametresImpression.FluxForme = FormImpressionInteropServiceProxy.Instance
                        .ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypForm_JustifGcComptaMat, parametresImpression.CodeForme, out resultatVerif);
                    result.Merge(resultatVerif);

                    // Sends the rendered document to the destination from the dialog's return info
                    // only when every merged step succeeded.
                    if (result.IsSuccess)
                    {
                        ReportGInteropServiceProxy.Instance
                            .ImprimerDocumentVers(documentRender, infoRetour, out resultatVerif);
                        result.Merge(resultatVerif);
                    }

                    // Ends the wait status enabled before the parameters were built, on the path
                    // where this block completes.
                    Wait.DisableWaitStatus();
                }
            }

            // Hands the accumulated result, successful or not, to ThrowBusinessResult.
            this.ThrowBusinessResult(result);
        }

        /// <summary>
        /// Construit la liste d'identifiants des produits depuis la liste des clés pour les requêtes des services
        /// </summary>
        private void AlimenterListeProduits()
        {
            // Produits is cleared unconditionally, so a null or empty ProduitsKey leaves it empty;
            // Produits itself must not be null here.
            this.CurrentItem.Produits.Clear();
            if (this.CurrentItem.ProduitsKey != null
                && this.CurrentItem.ProduitsKey.Count > 0)
            {
                foreach (EntityKey clefProduit in this.CurrentItem.ProduitsKey)
                {
                    { 
                        // Takes the "Id" entry of each entity key and casts it to Guid; a missing
                        // or non-Guid entry would fail here.
                        Guid produit = (Guid)clefProduit["Id"];
                        this.CurrentItem.Produits.Add(produit);
                    }
                }
            }
        }

        #endregion
    }
}
