using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UI;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.VentesClient.Balance;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    public class AssistantInventaireDemarrageUIView :
        EntityViewBase<AssistantInventaireDemarrageUI>,
        IAssistantInventaireDemarrageContextProvider
    {
        #region Constructeur - Destructeur

        /// <summary>
        /// Dernière vue abonnée aux événements statiques (l'assistant est ouvert un à la fois).
        /// </summary>
        private static AssistantInventaireDemarrageUIView vueAbonnee;

        public AssistantInventaireDemarrageUIView()
        {
            // The handlers attach to shared static instances and properties, not to this object
            // alone, so each new view first removes the previous view's handlers.
            if (vueAbonnee != null)
            {
                AssistantInventaireDemarrageDetailView.AssistantInventaireDemarrageDetailViewInstance
                    .SetDefaultValues -= vueAbonnee.AssistantInventaireDemarrageDetailViewInstance_SetDefaultValues;
                DetailsNonCommercialisablesProperty.PreviewFilter -=
                    vueAbonnee.DetailsNonCommercialisablesProperty_PreviewFilter;
                LotInteropLookupModule.LookupEvents[AssistantInventaireDemarrageDetailView.LotIdProperty].Initialize -=
                    vueAbonnee.LotLookup_Initialize;
                LotIdCourantProperty.Changed -= vueAbonnee.LotIdCourantProperty_Changed;
                DateTirageUIView.DateTirageUIViewInstance.Validating -=
                    vueAbonnee.DateTirageUIViewInstance_Validating;
                DateTirageUIView.DateTirageUIViewInstance.Validated -= vueAbonnee.DateTirageUIViewInstance_Validated;
                DateTirageUIView.DateTirageUIViewInstance.Delete -= vueAbonnee.DateTirageUIViewInstance_Delete;
            }
            vueAbonnee = this;
            AssistantInventaireDemarrageDetailView.AssistantInventaireDemarrageDetailViewInstance
                .SetDefaultValues += AssistantInventaireDemarrageDetailViewInstance_SetDefaultValues;
            DetailsNonCommercialisablesProperty.PreviewFilter +=
                DetailsNonCommercialisablesProperty_PreviewFilter;
            LotInteropLookupModule.LookupEvents[AssistantInventaireDemarrageDetailView.LotIdProperty].Initialize +=
                LotLookup_Initialize;
            LotIdCourantProperty.Changed += LotIdCourantProperty_Changed;
            DateTirageUIView.DateTirageUIViewInstance.Validating +=
                DateTirageUIViewInstance_Validating;
            DateTirageUIView.DateTirageUIViewInstance.Validated += DateTirageUIViewInstance_Validated;
            DateTirageUIView.DateTirageUIViewInstance.Delete += DateTirageUIViewInstance_Delete;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Méthode de suppression d'un lot associé à une date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTirageUIViewInstance_Delete(object sender,EntityInstancePropertyBaseEventArgs<DateTirageUI, DateTirageUIView> e)
        {
            // The delete event fires after the date has left DatesTirage. So there is one more
            // batch than dates only when a batch is still linked to the removed date. With equal
            // counts there is nothing to delete.
            if (Lots.Count > DatesTirage.Count)
            {
                // seul les cas en erreur de suppresion sont portés par ce test sinon pas de lot à supprimer
                BusinessResult<Lot> brLot = ChargerLotParDateTirageLotAuto(e.EntityView.Date.Value);
                if (CheckBusinessResult(brLot))
                {
                    if ( brLot.Value != null)
                    {
                        // The batch is removed on the service and from the list only when it is
                        // both found by its automatic code and already held in Lots. A batch that
                        // exists on the service but is not in the list is left alone.
                        var dateTirageSupprimee = Lots.FirstOrDefault(item => Equals(item.Id, brLot.Value.Id));
                        if (dateTirageSupprimee != null)
                        {
                            SupprimerLot(brLot.Value.Id);
                            Lots.Remove(dateTirageSupprimee);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Méthode qui sur la validation d'une date de tirage améne le lot d'inventaire pour une date de tirage non commercialisable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTirageUIViewInstance_Validated(object sender, EntityInstancePropertyValidatedEventArgs<DateTirageUI, DateTirageUIView> e)
        {
            // In lot entry mode CreerLotsTiragesAutomatique returns an empty result, so Value
            // stays null and nothing is added to Lots. Batches exist per date only when entry is
            // by bottling date.
            BusinessResult<Lot> brLot = CreerLotsTiragesAutomatique(e.EntityView.Date.Value);
            if (CheckBusinessResult(brLot))
            {
                if (brLot.Value != null)
                {

                // Lots is kept parallel to DatesTirage, one batch per date at the same index. When
                // the validated date is new, DatesTirage already holds it but Lots does not yet,
                // so the batch is appended at the end. Otherwise the date was edited in place and
                // its batch must be swapped at the same index.
                if (DatesTirage.Count > Lots.Count)
                {
                    //pas de lot au rang dans la liste lot
                    Lots.AddEntity(new LotTirageUI{Id = brLot.Value.Id});
                }
                else
                {
                    //le lot est déjà cré et récupéré de la base et il doit être repositionné dans la liste lot selon ces dates
                    //on retrouve à quel rang est la date de tirage modifiée
                    int rang = DatesTirage.IndexOf(e.EntityView);
                    //On doit supprimer le lot d’inventaire de la date modifiée et le recharger à la date modifié
                    SupprimerLot(Lots.ElementAt(rang).Id);
                    // The old batch is deleted on the service and dropped from the list before the
                    // new id goes in at the same index, so Lots stays aligned index by index with
                    // DatesTirage. For example, changing the second date removes the batch at
                    // index 1 and inserts the new one at index 1.
                    Lots.RemoveAt(rang);
                    //on replace l'id du lot dans ListView<LotTirageUIView> Lots	
                    Lots.InsertEntity(rang, new LotTirageUI{Id = brLot.Value.Id});
                }
                }
            }
        }

        /// <summary>
        /// Supprime le lot spécifié par son Id
        /// </summary>
        /// <param name="lotId">Id du lot à supprimer</param>
        private void SupprimerLot(Guid lotId)
        {
            BusinessResult supprimerLotRes = LotInteropServiceProxy.Instance.SupprimerLots(new List<Guid> { lotId });
            CheckBusinessResult(supprimerLotRes);
            //On invalide le cache car il y a du contenu télécharger par le service
            Module.InstanceFor<LotUIService>().InvaliderCache();
        }


        /// <summary>
        /// Méthode où l'on vérifie qu'une date de tirage est unique
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DateTirageUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DateTirageUI, DateTirageUIView> e)
        {
            // The edited row is already part of DatesTirage, so a count of 1 is the row itself.
            // Any count above 1 means another row has the same date. Equals is used so that two
            // null dates also count as duplicates.
            if (DatesTirage.Count(item => Equals(item.Date, e.EntityView.Date)) > 1)
            {
                e.BusinessResult.AddError(() => e.EntityView.Date, BusinessErrorKindsGestionCom.AssistantInventaireDemarrage.DateTirageIncorrecte,
                                          BusinessErrorResGestionCom.AssistantInventaireDemarrage.DoublonDateTirage);
                // Handled is set so the duplicate error stops validation, and Validated, which
                // creates a batch, does not run for a doubled date.
                e.Handled = true;
            }
        }

        private void DetailsNonCommercialisablesProperty_PreviewFilter(object sender, PreviewFilterEventArgs<AssistantInventaireDemarrageDetailView> e)
        {
            // Only detail rows whose batch matches the batch of the current page are shown. The
            // matching rule lives in AssistantInventaireDemarrageRules.MiseAJourFiltrage.
            e.Accept = AssistantInventaireDemarrageRules.MiseAJourFiltrage(e.EntityView.LotId, LotIdCourant);
        }

        private void LotLookup_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            // On the Inventaire step the batch lookup is limited to non-saleable types, and
            // standard batches are excluded. On the other-containers and other-stored steps it
            // creates and filters standard batches and does not allow the sales type to be
            // changed. On any other step the parameters are left as they are.
            if (DonnerEtapeCourante() == EtapeAssistantInventaireDemarrageEnum.Inventaire)
            {
                e.Params.TypeCommercialisationPourCreation = StockCst.TypeCommercialisation.NonCommercialisable;
                e.Params.FiltrerSelonTypeCommercialisation = true;
                e.Params.ExclureTypeCommercialisationStandard = true;
                e.Params.AutoriserModificationTypeCommercialisation = true;
            }
            else
                if (DonnerEtapeCourante() == EtapeAssistantInventaireDemarrageEnum.AutresConteneurs ||
                    DonnerEtapeCourante() == EtapeAssistantInventaireDemarrageEnum.AutresLoges)
                {
                    e.Params.TypeCommercialisationPourCreation = StockCst.TypeCommercialisation.Standard;
                    e.Params.FiltrerSelonTypeCommercialisation = true;
                    e.Params.AutoriserModificationTypeCommercialisation = false; //pas de licence CU
                }
        }

        private void LotIdCourantProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView, Guid> e)
        {
            // Any row being edited is committed first, but only if it validates. An invalid row
            // stays in edit while the filter is refreshed.
            if (e.EntityView.DetailsNonCommercialisables.Validate())
                e.EntityView.DetailsNonCommercialisables.EndEdit();
            e.EntityView.DetailsNonCommercialisables.Filtered = false;
            // The filter is toggled off and back on so the PreviewFilter handler runs again
            // against the new LotIdCourant. Setting true while it is already true might not
            // re-evaluate the rows.
            e.EntityView.DetailsNonCommercialisables.Filtered = true;
        }

        void AssistantInventaireDemarrageDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView> e)
        {
            // New detail rows are pre-linked to the current batch only on the AutresVracs step and
            // only for a bulk-type batch. On every other step LotId keeps its default.
            if (DonnerEtapeCourante() == EtapeAssistantInventaireDemarrageEnum.AutresVracs && LotCourant != null)
                if (LotCourant.TypeCommercialisation == StockCst.TypeCommercialisation.Vrac)
            {
                e.NewEntity.LotId = LotIdCourant;
            }
        }

        #endregion

        #region Properties

        public string TermeCuvee
        {
            get
            {
                BusinessResult brGetNotionCuvee;
                // If the category term cannot be loaded, an empty title is returned instead of a
                // partial value.
                string retour;
                //Si le mode de gestion des categories “Cuvee / Millésimé / N° de lot” est actif, on récupére le terme “Cuvée”
                retour = Module.InstanceFor<NotionCuveeUIService>().GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion",
                                              UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out brGetNotionCuvee);
                if (!CheckBusinessResult(brGetNotionCuvee))
                {
                    retour = string.Empty;
                }
                return retour;
            }
        }

        /// <summary>
        /// Donne le titre des détails des lots saisis suivant le type de saisie si c'est par lot ou son groupé par date de tirage
        /// </summary>
        public string TitreSaisieLots
        {
            get
            {
                return AssistantInventaireDemarrageRules.DonnerTitreSaisieLot(ModeGestionLot,
                                                                              UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif);
            }
        }

        /// <summary>
        /// Paramétre courant de l'assistant inventaire
        /// </summary>
        public AssistantInventaireDemarrageParamUI ParametresAssistant
        {
            get
            {
                if (ParentView != null)
                {
                    IAssistantInventaireDemarrageContextProvider vm = ParentView as IAssistantInventaireDemarrageContextProvider;
                    if (vm != null)
                    {
                        return vm.DonnerParametresAssistant();
                    }
                    // A parent view that does not provide the wizard context is treated as fatal
                    // through AfficherMessageSortieAppli.
                    ExceptionHelper.AfficherMessageSortieAppli("Ancêtre non géré");
                }
                return null;
            }
        }

        /// <summary>
        /// Donnes la gestion commerciale actuelle des lots.
        /// </summary>
        public BusinessResult<ModeGestionLotRegistreCaveEnum> DonnerModeGestionLot()
        {
            BusinessResult<ModeGestionLotRegistreCaveEnum> retour = new BusinessResult<ModeGestionLotRegistreCaveEnum>();
            var brVinAlc = Module.InstanceFor<VinAlcUIService>().DonnerListe();
            retour.Merge(brVinAlc);
            if (CheckBusinessResult(brVinAlc) && brVinAlc.Value.IsNotNullOrEmpty())
            {
                //Pour les AOP Champagne, on utilisera Le mode du registre de cave, qui sera toujours par lot.
                var vinAlc = brVinAlc.Value.FirstOrDefault(
                    va => va.InaoAppelationId ==
                          (int?)ParametreCst.InaoAppellation.AOP_CHAMPAGNE);

                if (vinAlc != null)
                {
                    retour.Value = vinAlc.ModeGestionLotRegistreCave;

                    return retour;
                }
            }
            return retour;
        }

        /// <summary>
        /// Donnes la gestion commerciale actuelle des lots.
        /// </summary>
        public ModeGestionLotRegistreCaveEnum ModeGestionLot
        {
            // This is recomputed on every read, and each read queries the wine list again. The
            // visibility and entry-mode properties below all call it.
            get
            {
                BusinessResult<ModeGestionLotRegistreCaveEnum> brModeGestionLot = DonnerModeGestionLot();
                CheckBusinessResult(brModeGestionLot);
                return brModeGestionLot.Value;
            }
        }


        /// <summary>
        /// Donnes la visibilité pour la saise par date 
        /// </summary>
        public Visibility SaisieParDateVisibilite
        {
            get
            {
                // By-date entry and by-batch entry are mutually exclusive, so this property and
                // SaisieParLotVisibilite always return opposite values.
                if (AssistantInventaireDemarrageRules.EstSaisieParLot(ModeGestionLot, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Donnes la visibilité pour la colonne lot  de saise par date 
        /// </summary>
        public Visibility SaisieParLotVisibilite
        {
            get
            {
                if (AssistantInventaireDemarrageRules.EstSaisieParLot(ModeGestionLot, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Donnes la visibilité pour la colonne Dépot 
        /// </summary>
        public Visibility ColonneDepotVisibilite
        {
            get
            {
                if (!AssistantInventaireDemarrageRules.EstMultiDepot(ParametresAssistant.DepotsId))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }


        public static Visibility ColonneEtatFiscalVisibilite
        {
            get
            {
                if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.EtatFiscal).Visible)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Donnes la visibilité pour la colonne Lot pour chaque étape, si dynamique lot identifiant ou Champagne on affiche les lots sinon on laisse par défaut
        /// </summary>
        public Visibility ColonneLotVisibilite
        {
            get
            {
                Visibility retour = Visibility.Collapsed;
                // Steps not listed here hide the batch column.
                switch (DonnerEtapeCourante())
                {
                    case EtapeAssistantInventaireDemarrageEnum.Inventaire:
                        retour = Visibility.Visible;
                        break;
                    case EtapeAssistantInventaireDemarrageEnum.AutresConteneurs:
                        retour = ColonneLotVisibilitePourAutresVracs();
                        break;
                    case EtapeAssistantInventaireDemarrageEnum.AutresLoges:
                        retour = VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.DynamiqueLotIdentifiant).Visible ?
                            Visibility.Visible : Visibility.Collapsed;
                        break;
                }
                return retour;
            }
        }

        public static RightType CuveeRightType
        {
            get
            {
                // The wine-type category visibility is turned into a right, so a hidden category
                // becomes a restricted right instead of a collapsed column.
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(
                    VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Cuvee).Visible);
            }
        }

        public static RightType MillesimeRightType
        {
            get
            {
                return Windows.Rights.RightTypeHelper.VisibilityToRightType(
                    VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.Millesime).Visible);
            }
        }

        public static RightType ConditionnementRightType
        {
            get
            {
                // With the autonomous cellar register module active, packaging is read-only. The
                // same rule applies to the alcohol degree below.
                return UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif ?
                    RightType.ReadOnly : RightType.ReadWrite;
            }
        }

        public static RightType DegreRightType
        {
            get
            {
                return UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif ?
                    RightType.ReadOnly : RightType.ReadWrite;
            }
        }


        public Visibility ColonneEmplacementVisibilite
        {
            get
            {
                var result = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(VisibiliteGestionComEnum.DynamiqueEmplacementIdentifiant);
                CheckBusinessResult(result);

                // A failed load leaves Value null, and the column is then hidden.
                if (result.Value != null && result.Value.Visible)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// LotId courant dans le DetailView des lots, selon la  date de tirage sélectionnée dans le datagrid lot
        /// </summary>
        public Guid LotIdCourant
        {
            get { return GetValue(LotIdCourantProperty); }
            set { SetValue(LotIdCourantProperty, value); }
        }

        /// <summary>
        /// Lot courant dans le DetailView des lots, selon la  date de tirage sélectionnée dans le datagrid lot
        /// </summary>
        [DependOn("LotIdCourant")]
        public Lot LotCourant
        {
            get
            {
                // This is read again through the service on every access. It returns null when the
                // id matches no batch.
                BusinessResult<Lot> getResultLot = Module.InstanceFor<LotUIService>().DonnerElement(LotIdCourant);
                CheckBusinessResult(getResultLot);
                return getResultLot.Value;
            }
        }

        [DependOn("LotIdCourant")]
        public string TitreSaisieDetails
        {
            get
            {
                Lot lotCourant = LotCourant;
                if (lotCourant == null)
                {
                    return string.Empty;
                }
                return ApplicationResources.Instance.GetString("GestionCom.Stock.AssistantInventaireDemarrage.TexteSaisieDetailParDateTirage",lotCourant.DtTirage.Value.ToShortDateString());
            }
        }


        public int NrPage
        {
            get { return GetValue(NrPageProperty); }
            set
            {
                SetValue(NrPageProperty, value);
            }
        }

        [DependOn("NrPage")]
        public string NumeroPage
        {
            get
            {
                // For example, on the second of 5 batches this shows "2/5". It refreshes on NrPage
                // changes only.
                return string.Format(@"{0}/{1}", NrPage, Lots.Count).ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        #endregion

        #region Methodes

        internal bool ControlerPagesDansLotsNonCommercialisables()
        {
            // Pages are numbered from 1. For example, with 3 batches, pages 1 to 3 are valid and
            // page 0 or 4 is refused.
            if (NrPage > 0
                && NrPage <= Lots.Count)
            {
                return true;
            }
            return false;
        }

        internal bool NaviguerDansLotsNonCommercialisables(EtapeFilArianeEnum etapeProposee)
        {

            // navigation dans les dates lots
            if (etapeProposee == EtapeFilArianeEnum.AutresConteneurs
                || etapeProposee == EtapeFilArianeEnum.AutresLoges
                || etapeProposee == EtapeFilArianeEnum.AutresVracs
                || etapeProposee == EtapeFilArianeEnum.LotACommercialiser
                || etapeProposee == EtapeFilArianeEnum.LotEnCours
                || etapeProposee == EtapeFilArianeEnum.LotNonCommercialisable)
            {
                // Moving forward raises the page number and the list position together.
                // ActualiserLotCourant then moves the detail filter to the new batch. It returns
                // false when the move ran past the end and CurrentItem is null.
                NrPage++;
                Lots.MoveCurrentToNext();
                return ActualiserLotCourant();
            }
            else
                //Navigation par le fil d'ariane
                if (etapeProposee == EtapeFilArianeEnum.DatesTirage
                    || etapeProposee == EtapeFilArianeEnum.LotsSaisis)
                {
                    // Going back through the breadcrumb steps one batch backward, mirroring the
                    // forward move above.
                    NrPage--;
                    Lots.MoveCurrentToPrevious();
                    return ActualiserLotCourant();
                }

            return false;
        }

        /// <summary>
        /// Modifie le LotIdCourant
        /// </summary>
        private bool ActualiserLotCourant()
        {
            if (Lots.CurrentItem != null)
            {
                LotIdCourant = Lots.CurrentItem.Id;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Modifie le cuurent des lots en fonction des régles de naviagtion suivant Fil d'Arianne et initialise NrPage
        /// </summary>
        /// <param name="oldValue"></param>
        internal void InitialiserNavigationLotsNonCommercialisables(EtapeFilArianeEnum oldValue)
        {
            // Coming from the dates or entered-batches steps starts the pages at the first batch.
            // Coming back from a later step starts at the last batch, so backward paging resumes
            // where forward paging ended. NrPage is 1 even when Lots is empty, while the last-page
            // branch gives 0 for an empty list.
            if (oldValue == EtapeFilArianeEnum.DatesTirage || oldValue == EtapeFilArianeEnum.LotsSaisis)
            {
                Lots.MoveCurrentToFirst();
                // The guard keeps LotIdCourant unchanged when there are no batches, since
                // CurrentItem would be null.
                if (Lots.Count > 0)
                {
                    LotIdCourant = Lots.CurrentItem.Id;
                }
                NrPage = 1; //première page
            }

            // navigation dans les dates lots
            if (oldValue == EtapeFilArianeEnum.AutresConteneurs
                || oldValue == EtapeFilArianeEnum.AutresLoges
                || oldValue == EtapeFilArianeEnum.AutresVracs
                || oldValue == EtapeFilArianeEnum.LotACommercialiser
                || oldValue == EtapeFilArianeEnum.LotEnCours
                || oldValue == EtapeFilArianeEnum.LotNonCommercialisable)
            {
                Lots.MoveCurrentToLast();
                if (Lots.Count > 0)
                {
                    LotIdCourant = Lots.CurrentItem.Id;
                }
                NrPage = Lots.Count; //on se met à la dernières page
            }
        }

        /// <summary>
        /// Donnes le type de saisie si c'est par date ou lot
        /// </summary>
        public bool EstSaisieParDateTirage
        {
            get
            {
                return !AssistantInventaireDemarrageRules.EstSaisieParLot(ModeGestionLot,
                                                                              UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif);
            }
        }

        /// <summary>
        /// Crées le lot automatique s'il n'existe pas
        /// </summary>
        /// <param name="dateTirage"></param>
        /// <returns></returns>
        public BusinessResult<Lot> CreerLotsTiragesAutomatique(DateTime dateTirage)
        {
            BusinessResult<Lot> brRetour = new BusinessResult<Lot>();
            if (EstSaisieParDateTirage)
            {
                brRetour = ChargerLotParDateTirageLotAuto(dateTirage);
                // A batch is built and created only when the lookup succeeded and found nothing.
                // If the lookup fails, brRetour carries the error and no creation is attempted.
                if (CheckBusinessResult(brRetour) && brRetour.Value == null)
                {
                    Lot newLot = LotRules.DonnerLotAutomatiqueNonCommercialisable(dateTirage);
                    var listLotParam = LotRules.DonnerLotListeParam(newLot);
                    BusinessResult brCreateLot;
                    LotInteropServiceProxy.Instance.CreerLotLibre(listLotParam, out brCreateLot);
                    brRetour.Merge(brCreateLot);
                    if (CheckBusinessResult(brRetour))
                    {
                        //Sont retourné les champs g_NomEntite et g_NomChamp en minuscule => il faut repasser par la listeCacheUI pour mettre les champs en majuscule
                        newLot = Module.InstanceFor<LotUIService>().DonnerElementParCode(newLot.NrLot, out brCreateLot);
                        brRetour.Merge(brCreateLot);
                        if (CheckBusinessResult(brRetour))
                        {
                            //Le lot est chargé correctement (avec tous les paramètres nécessaires pour l'affichage dans les ventes manuelles lignes)
                            brRetour.Value = newLot;
                        }
                    }
                }
            }
            return brRetour;
        }

        /// <summary>
        /// Méthode qui charge le lot automatique d'une date de tirage s'il existe
        /// </summary>
        /// <param name="dateTirage"></param>
        /// <returns></returns>
        public BusinessResult<Lot> ChargerLotParDateTirageLotAuto(DateTime dateTirage)
        {
            //recupération du lot s'il existe

            BusinessResult<Lot> retour = new BusinessResult<Lot>();
            // In lot entry mode no lookup happens, and the result comes back successful with a
            // null Value.
            if (EstSaisieParDateTirage)
            {
                // The automatic batch of a date is found by a code derived from the date alone. So
                // a date maps to at most one automatic batch, and creation and deletion find the
                // same batch again.
                string nrLot = LotRules.DonnerCodeLotModeAutomatique(dateTirage);
                BusinessResult chargerLotRes;
                retour.Value = Module.InstanceFor<LotUIService>().DonnerElementParCode(nrLot, out chargerLotRes);
                retour.Merge(chargerLotRes);
                CheckBusinessResult(retour);
            }
            return retour;
        }


        /// <summary>
        /// Méthode qui vérifie s'il existe des informations de stock cohérentes en base ou non dans l'assistant d'inventaire de démarrage
        /// </summary>
        /// <returns></returns>
        public bool EstPassageInventaireNonCommercialisable()
        {
            // True as soon as either list holds at least one item, meaning stock data for
            // non-saleable batches exists.
            return (!Lots.IsEmpty || !DatesTirage.IsEmpty);
        }

        /// <summary>
        /// Méthode qui permet de savoir s'il reste des détails pour le lot courant non sauvegardé dans l'assistant d'inventaire de démarrage 
        /// </summary>
        /// <param name="etapeAValider">Étape à valider</param>
        /// <param name="etapeSuivante">Étape suivante</param>
        /// <returns>True / False</returns>
        public bool EstAnnulationChangement(EtapeFilArianeEnum etapeAValider, EtapeFilArianeEnum etapeSuivante)
        {
            bool retour = false;
            switch (etapeAValider)
            {
                case EtapeFilArianeEnum.DatesTirage:
                    // When entry is by bottling date the pending row is a date. Otherwise it is a
                    // batch.
                    if (EstSaisieParDateTirage)
                    {
                        if (DatesTirage.CurrentItem != null
                            && !DatesTirage.CurrentItem.Validate())
                        {
                            retour = true;
                        }
                    }
                    else
                    {
                        if (Lots.CurrentItem != null
                            && !Lots.CurrentItem.Validate())
                        {
                            retour = true;
                        }
                    }
                    break;
                case EtapeFilArianeEnum.Inventaire:
                    //Si le lot courant est en cours d'édition, on valide avant de sauvegarder tous les lots 
                    if (DetailsNonCommercialisables.CurrentItem != null
                        && !DetailsNonCommercialisables.CurrentItem.Validate())
                    {
                        retour = true;
                    }
                    else if (ControlerPagesDansLotsNonCommercialisables())
                    {
                        retour = NaviguerDansLotsNonCommercialisables(etapeSuivante);
                    }
                    break;
                case EtapeFilArianeEnum.AutresVracs:
                    if (DetailsCommercialisables.CurrentItem != null
                        && !DetailsCommercialisables.CurrentItem.Validate())
                    {
                        retour = true;
                    }
                    break;
                case EtapeFilArianeEnum.AutresConteneurs:
                    if (DetailsAutresVrac.CurrentItem != null
                        && !DetailsAutresVrac.CurrentItem.Validate())
                    {
                        retour = true;
                    }
                    break;
                case EtapeFilArianeEnum.AutresLoges:
                    if (DetailsAutresLoges.CurrentItem != null
                        && !DetailsAutresLoges.CurrentItem.Validate())
                    {
                        retour = true;
                    }
                    break;
                default:
                    break;
            }
            return retour;
        }

        public AssistantInventaireDemarrageParamUI DonnerParametresAssistant()
        {
            return ParametresAssistant;
        }

        public EtapeAssistantInventaireDemarrageEnum DonnerEtapeCourante()
        {
            // This assumes the parent view provides the wizard context. Otherwise the call fails
            // on null.
            return ((ParentView as IAssistantInventaireDemarrageContextProvider)).DonnerEtapeCourante();
        }

        private Visibility ColonneLotVisibilitePourAutresVracs()
        {
            var retour = Visibility.Collapsed;
            // EVO-MIG-1246 On cherche si le produit associé au lot a une association vin et on prend que ceux pour les AOP Champagne
            //==> on fait le diffentiel par rapport à la famille DMCH associé à lot
            var brFamllesArticles = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerListe();
            if (brFamllesArticles.IsSuccess)
            {
                //On cherche les famille sans champagnes
                List<FamArt> famillesNonChampagne = new List<FamArt>();
                var brIsFamChampagne = new BusinessResult<bool>();
                // The loop stops at the first family whose appellation check fails. The failed
                // result is then merged, so CheckBusinessResult below reports it and the column
                // stays hidden.
                foreach (var famille in brFamllesArticles.Value.ToList())
                {
                    brIsFamChampagne = VinAlcRules.EstAppellationChampagne(famille.VinAlcId,
                                        chargerFamille => new BusinessResult<VinAlc> { Value = DonnerVinAlcCourant(famille.VinAlcId) });
                    //Si erreur on arête
                    if (!brIsFamChampagne.IsSuccess)
                    {
                        break;
                    }

                    //On prend seulement les familles qui n'ont pas une association de vin champagne
                    if (!brIsFamChampagne.Value)
                    {
                        famillesNonChampagne.Add(famille);
                    }
                }

                //On merge le resultat
                brFamllesArticles.Merge(brIsFamChampagne);

                if (CheckBusinessResult(brFamllesArticles) && famillesNonChampagne.IsNotNullOrEmpty())
                {
                    //En vrille on est sûre qu'il y'a des familles donc pas de risque null exception
                    retour = BoolToVisibility(FamArtRules.EstFamilleGestionDeLotObligatoire(famillesNonChampagne));
                }
            }
            return retour;
        }

        /// <summary>
        /// Retourne le vin alcool associé au vin alcool ID passé en parametre
        /// </summary>
        /// <param name="vinAlcId"></param>
        /// <returns></returns>
        private VinAlc DonnerVinAlcCourant(Guid vinAlcId)
        {
            VinAlc retour = null;
            // An empty id means the family has no linked wine, and null is returned without a
            // service call.
            if (!vinAlcId.IsNullOrEmpty())
            {
                BusinessResult getResult;
                retour = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(vinAlcId, out getResult);
                CheckBusinessResult(getResult);
            }
            return retour;
        }

        #endregion

        #region Membres

        /// <summary>
        /// WriteOnce lists. The list objects are fixed, and the handlers above rely on DatesTirage
        /// and Lots staying aligned by index.
        /// </summary>
        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"DatesTirage\")",
            WriteOnce = true)]
        public ListView<DateTirageUIView> DatesTirage
        {
            get { return GetValue(DatesTirageProperty); }
        }

        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"Lots\")",
            WriteOnce = true)]
        public ListView<LotTirageUIView> Lots
        {
            get { return GetValue(LotsProperty); }
        }

        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"DetailsNonCommercialisables\")",
            WriteOnce = true)]
        public ListView<AssistantInventaireDemarrageDetailView> DetailsNonCommercialisables
        {
            get { return GetValue(DetailsNonCommercialisablesProperty); }
        }

        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"DetailsCommercialisables\")",
            WriteOnce = true)]
        public ListView<AssistantInventaireDemarrageDetailView> DetailsCommercialisables
        {
            get { return GetValue(DetailsCommercialisablesProperty); }
        }

        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"DetailsAutresLoges\")",
            WriteOnce = true)]
        public ListView<AssistantInventaireDemarrageDetailView> DetailsAutresLoges
        {
            get { return GetValue(DetailsAutresLogesProperty); }
        }

        [View(Description =
            "GestionComUIService.GetResourceString(\"AssistantInventaireDemarrage\",\"DetailsAutresVrac\")",
            WriteOnce = true)]
        public ListView<AssistantInventaireDemarrageDetailView> DetailsAutresVrac
        {
            get { return GetValue(DetailsAutresVracProperty); }
        }
        public static readonly ViewValueProperty<AssistantInventaireDemarrageUIView, System.Guid> LotIdCourantProperty =
            new ViewValueProperty<AssistantInventaireDemarrageUIView, System.Guid>("LotIdCourant");

        public static readonly ViewValueProperty<AssistantInventaireDemarrageUIView, int> NrPageProperty =
         new ViewValueProperty<AssistantInventaireDemarrageUIView, int>("NrPage");

        #endregion

        #region Descriptions des Propriétés

        public static readonly EntityInstanceProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView> AssistantInventaireDemarrageUIViewInstance =
            new EntityInstanceProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView>();

        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                DateTirageUI, DateTirageUIView> DatesTirageProperty =

            new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                DateTirageUI, DateTirageUIView>("DatesTirage");
        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                LotTirageUI, LotTirageUIView> LotsProperty =

            new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                LotTirageUI, LotTirageUIView>("Lots");

        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>
            DetailsNonCommercialisablesProperty =

            new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>("DetailsNonCommercialisables");

        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>
            DetailsCommercialisablesProperty =
                new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>("DetailsCommercialisables");
        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>
            DetailsAutresLogesProperty =
                new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>("DetailsAutresLoges");
        public static readonly EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>
            DetailsAutresVracProperty =
                new EntityListProperty<AssistantInventaireDemarrageUI, AssistantInventaireDemarrageUIView,
                AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>("DetailsAutresVrac");
        #endregion
    }
}
