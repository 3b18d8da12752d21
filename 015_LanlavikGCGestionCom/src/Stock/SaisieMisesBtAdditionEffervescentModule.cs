/*
 * Edits a bottling addition (MisesBtAdditionUI) made of liqueur lines and additional-product
 * lines, and keeps each liqueur line's content and container in step. The constructor wires
 * several handlers: lookup filters fed by SocieteId and Dt, a handler that copies a content's
 * container into its line whenever ContenuId changes, and a stock check run before each
 * additional-product volume change. LoadFrom makes an item current, fills containers from
 * contents, then fills contents from containers at a given date, merging any service errors into
 * what it checks. Static visibilities and functionality codes switch on EstLogicielCuve and
 * PossedeModuleERPActif.
 */
using System;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Stock
{
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;
    /// <summary>
    /// The module edits MisesBtAdditionUI through MisesBtAdditionUIView, with
    /// EnteteMvtListeNavigationModule as its navigation type.
    /// </summary>
    public class SaisieMisesBtAdditionEffervescentModule : UIItemModuleGC<MisesBtAdditionUI, MisesBtAdditionUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        public static readonly ObjectDescription<SaisieMisesBtAdditionEffervescentModule> Description =
            new ObjectDescription<SaisieMisesBtAdditionEffervescentModule>(ObjectScope.Workflow);

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SaisieMisesBtAdditionEffervescentModule() :
            base(false, UIModuleBaseOptions.NotNotifyEditing)
        {
            // Initialisation de la date du jour dans le filtre de la lookup des liqueurs par le viewModel
            ListeContenusLookupModule.LookupEvents[MisesBtLiqueurView.ContenuIdProperty].Initialize += FiltreLookupLiqueurs_Initialize;
            // Both lookups take their filters from this module's state when they initialize. The
            // liqueur content lookup gets the date, and the additional-product lot lookup gets the
            // company and the date. Dt and SocieteId must therefore be set before a lookup opens,
            // or the fallbacks in the handlers apply.
            LotInteropLookupModule.LookupEvents[MisesBtProduitAdditionnelView.LotIdProperty].Initialize += FiltreLotProduitAdditionnel_Initialize;

            // On charge les unités des contenus lorsque la DetailView s'abonne à l'instanciation des propriétés
            MisesBtAdditionUIView.MisesBtAdditionUIViewInstance.Initialized += MisesBtAdditionUIViewInstance_Initialized;

            //A chaque changement de liqueur, si on a une valeur, maj du colinage(depend du produit aussi)
            MisesBtLiqueurView.ContenuIdProperty.Changed += ContenuIdProperty_Changed;

            // This handler runs on Changing, so the stock rule is evaluated while the volume is
            // being changed, not after the change has been committed.
            MisesBtProduitAdditionnelView.VolumeProperty.Changing += VolumeProperty_Changing;

            // On enregistre le module aux changements d'états.
            Manager.Add();

            Manager.PostExecutedDefault(this);
        }

        /// <summary>
        /// The rule receives the line's UpdatingEntity, the module's SocieteId, the name of the
        /// Volume property and the line view itself. The resulting BusinessResult is reported
        /// through that line's CheckBusinessResult, not the module's.
        /// </summary>
        private void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBtProduitAdditionnel, MisesBtProduitAdditionnelView, System.Nullable<decimal>> e)
        {
            e.EntityView.CheckBusinessResult(MisesBtProduitAdditionnelRules.VerifierProduitAdditionnel_GestionStock(e.EntityView.UpdatingEntity,
                SocieteId, MisesBtProduitAdditionnelView.VolumeProperty.Name, e.EntityView));
        }

        /// <summary>
        /// A null or empty new ContenuId leaves the line untouched, so any earlier ContenantId
        /// stays in place. A failed fetch, a missing content or a content without ContenantId also
        /// leaves the container unchanged.
        /// </summary>
        private void ContenuIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBtLiqueur, MisesBtLiqueurView, System.Nullable<System.Guid>> e)
        {
            // D'abord, maj du colinage auto du lot associé à la ligne
            if(e.CurrentValue.HasValue)
            {
                if(!GuidHelper.IsNullOrEmpty(e.CurrentValue.Value))
                {
                    // A service instance is fetched on every change, and the content is looked up
                    // by the new id.
                    ListeContenusUIService proxyContenu = this.InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription);
                    BusinessResult<ContenuListe> busResultatContenu = proxyContenu.DonnerElement(e.CurrentValue.Value);

                    if (e.EntityView.CheckBusinessResult(busResultatContenu))
                    {
                        if (busResultatContenu.Value != null)
                        {
                            if(busResultatContenu.Value.ContenantId.HasValue)
                            {
                                // Unlike the loading helpers, this path assigns through the
                                // ContenantId setter instead of SetValueWithoutEdit.
                                e.EntityView.ContenantId = busResultatContenu.Value.ContenantId.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every initialization of a MisesBtAdditionUIView instance resets the unit label to the
        /// LITRE constant, whatever the content is.
        /// </summary>
        private void MisesBtAdditionUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MisesBtAdditionUI, MisesBtAdditionUIView> e)
        {
            // On charge l'unité de stockage du contenu
            LibelleUniteContenu = CuverieCst.Unite.LITRE;
        }

        /// <summary>
        /// The lot filter is restricted to SocieteId, which may be null, and takes its creation
        /// date from Dt. When Dt is null, the current date and time is used instead.
        /// </summary>
        private void FiltreLotProduitAdditionnel_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.SocieteId = SocieteId;
            e.Params.DateCreation = Dt ?? DateTime.Now;
        }

        /// <summary>
        /// Méthode d'initialisation de la lookup des liqueurs
        /// </summary>
        private void FiltreLookupLiqueurs_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            // The liqueur lookup's content filter date uses the same rule: Dt when set, otherwise
            // DateTime.Now at the moment the lookup initializes.
            e.Params.ContenuFiltre.Date = Dt ?? DateTime.Now;
        }

        /// <summary>
        /// Content is shown when EstCuveOuERP returns true for EstLogicielCuve and an active ERP
        /// module.
        /// </summary>
        public static Visibility ContenuVisibilite
        {
            get
            {
                if (ApplicationRules.EstCuveOuERP(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif))
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Container visibility negates EstLogicielCuve before calling EstGCSeule, so the two flags
        /// reach the rule in a different form than for content visibility.
        /// </summary>
        public static Visibility ContenantVisibilite
        {
            get
            {
                if (ApplicationRules.EstGCSeule(!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                    UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif))
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This property and the three that follow share one pattern: when EstLogicielCuve is true
        /// the code comes from GeneralCV, otherwise from Stocks, using the same operation name.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve) //appli cuve
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleConsultation;
                else     //appli GC
                    return IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleConsultation;
            }
        }

        public override string CodeFonctionnaliteCreation
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve) //appli cuve
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleCreation;
                else //appli GC
                    return IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleCreation;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve) //appli cuve
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleModification;
                else //appli GC
                    return IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleModification;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve) //appli cuve
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleSuppression;
                else //appli GC
                    return IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleSuppression;
            }
        }

        /// <summary>
        /// Droit qui gère l'affichage de la radioBoutonLiqueur
        /// </summary>
        [DependOn("CurrentItem.ProduitsAdditionnels.Count")]
        public RightType DroitRadioBouttonLiqueur
        {
            // DependOn makes this right re-evaluate when the additional-product count changes. It
            // is Read as soon as at least one additional product exists and None when the list is
            // empty.
            get
            {
                if (CurrentItem.ProduitsAdditionnels.Count > 0)
                    return RightType.Read;

                return RightType.None;//Si le lot n'a pas d'élements le droit à l'ajout des produits additionnels il sera désactivé
            }
        }

        /// <summary>
        /// Droit qui gère l'affichage de la radioBoutonMCR
        /// </summary>
        [DependOn("CurrentItem.Liqueurs.Count")]
        public RightType DroitRadioBouttonMCR
        {
            // This right follows the liqueur lines instead. With three liqueurs it is Read; with
            // zero it is None.
            get
            {
                if (CurrentItem.Liqueurs.Count > 0)
                    return RightType.Read;

                return RightType.None;
            }
        }

        /// <summary>
        /// dateDebut must have a value, because .Value is read unconditionally. The item is made
        /// current first because both helpers iterate CurrentItem.Liqueurs. The order matters: a
        /// line with content A, whose container is C, first gets ContenantId C. The second step
        /// then looks up what C held on dateDebut, and if it finds content B, it overwrites
        /// ContenuId with B.
        /// </summary>
        public void LoadFrom(MisesBtAdditionUI current, DateTime? dateDebut)
        {
            Manager.MoveCurrentTo(current);
            CheckBusinessResult(ObtenirContenantAssocieContenu());
            CheckBusinessResult(ObtenirContenuAPartirContenant(dateDebut.Value));
        }

        /// <summary>
        /// Each fetch is merged into resultat, and the copy is gated on resultat.IsSuccess. Once
        /// any fetch fails, later lines are still queried, but their containers are no longer
        /// copied.
        /// </summary>
        private BusinessResult ObtenirContenantAssocieContenu()
        {
            BusinessResult resultat = new BusinessResult();

            // Lignes utilisés dans le lots
            foreach (MisesBtLiqueurView currentView in CurrentItem.Liqueurs)
            {
                // si la ligne est renseigné en contenu
                if (!GuidHelper.IsNullOrEmpty(currentView.ContenuId))
                {
                    // je recupère le contenu de la ligne
                    ListeContenusUIService proxyContenu = this.InstanceFor<ListeContenusUIService>(ListeContenusUIService.DefaultDescription);
                    BusinessResult<ContenuListe> busResultatContenu = proxyContenu.DonnerElement(currentView.ContenuId.Value);

                    resultat.Merge(busResultatContenu);
                    if (resultat.IsSuccess)
                    {
                        //Si contenu renseigné
                        if (busResultatContenu.Value != null)
                        {
                            //je recherche le contenant associé au contenu
                            // Si le contenant du contenu n'est pas vide
                            if (!GuidHelper.IsNullOrEmpty(busResultatContenu.Value.ContenantId))
                            {
                                // je copie la valeur du contenant du contenu dans la ligne
                                currentView.SetValueWithoutEdit(MisesBtLiqueurView.ContenantIdProperty, busResultatContenu.Value.ContenantId.Value);
                            }
                        }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Here success is tested per line on busResultatContenant, so one failed lookup does not
        /// stop the other lines. All errors are still merged into the returned result.
        /// </summary>
        private BusinessResult ObtenirContenuAPartirContenant(DateTime dateDebut)
        {
            BusinessResult resultat = new BusinessResult();
            foreach (MisesBtLiqueurView currentView in CurrentItem.Liqueurs)
            {
                // si la ligne est renseigné en contenant
                if (!GuidHelper.IsNullOrEmpty(currentView.ContenantId))
                {
                    // je recupère le contenu de la ligne
                    BusinessResult busResultatContenant;

                    // The key combines the line's container with the given date, so the lookup
                    // targets what that container held on dateDebut.
                    EntityKey key = EntityKey.Create(new ContenusDuJour { ContenantId = currentView.ContenantId.Value, Date = dateDebut });

                    ContenusDuJour contenuDuJour = this.InstanceFor<ContenusDuJourUIService>(ContenusDuJourUIService.DefaultDescription).
                        DonnerElement(key, out busResultatContenant);

                    resultat.Merge(busResultatContenant);
                    if (busResultatContenant.IsSuccess)
                    {
                        if (contenuDuJour != null) //Il y a effectivement une date où le contenant a été utilisé
                        {
                            // Only the first content of that day is used. An empty list leaves the
                            // line's ContenuId as it was.
                            ContenuListe contenu = contenuDuJour.ListeContenusDuJour.FirstOrDefault();

                            if (contenu != null)
                            {
                                currentView.SetValueWithoutEdit(MisesBtLiqueurView.ContenuIdProperty, contenu.Id);
                            }
                        }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// This date feeds both lookup filters, and each of them falls back to the current time
        /// while it is null.
        /// </summary>
        public DateTime? Dt { get; set; }

        /// <summary>
        /// The company id goes to the lot lookup filter and to the volume stock rule, and is passed
        /// on unchanged even when it is null.
        /// </summary>
        public Guid? SocieteId { get; set; }

        /// <summary>
        /// Libellé de l'unité du contenu
        /// </summary>
        public string LibelleUniteContenu
        {
            // The label is stored through LibelleUniteContenuProperty rather than a field. It is
            // set by the view-instance Initialized handler.
            get { return GetValue(LibelleUniteContenuProperty); }
            set { SetValue(LibelleUniteContenuProperty, value); }
        }

        public static readonly ViewValueProperty<SaisieMisesBtAdditionEffervescentModule, string> LibelleUniteContenuProperty =
            new ViewValueProperty<SaisieMisesBtAdditionEffervescentModule, string>("LibelleUniteContenu");

    }
}
