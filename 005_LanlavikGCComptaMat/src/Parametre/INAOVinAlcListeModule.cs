/*
 * Loads wine and alcohol types from IVinAlcService into the entity's TypesVinAlc list, filters
 * them, and fills their appellations and denominations only when those are first needed.
 * AppliquerFiltre chooses one of three loads: by production commune, by text search, or the full
 * list. Each load replaces Entity.TypesVinAlc and refreshes the TypesVinAlc view. ExpandAll is set
 * before each refresh because the four Initialized handlers read it to open or close each view as
 * it is created. Each new module first detaches the previous module's handlers from the static
 * events and then attaches its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows.Controls;
using Lanlavik.Data;
using System.Windows.Input;
using Lanlavik.GC.Common;
using System.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class INAOVinAlcListeModule : UICustomModule<INAOVinAlcListe>
    {
        public static readonly EntityInstanceProperty<INAOVinAlcListe, INAOVinAlcListeModule> INAOVinAlcListeViewInstance;

        /// <summary>
        /// Registered in the static constructor under the name "TypesVinAlc" and exposed through
        /// the TypesVinAlc property as TypeVinAlcView items; the loaders refresh it after every
        /// replacement.
        /// </summary>
        public static readonly EntityListProperty<INAOVinAlcListe, INAOVinAlcListeModule, TypeVinAlc, TypeVinAlcView> TypesVinAlcProperty;

        public ListView<TypeVinAlcView> TypesVinAlc
        {
            get { return GetValue(TypesVinAlcProperty); }
        }

        /// <summary>
        /// Text criterion for AppliquerFiltre: empty reloads the full list, non-empty runs an
        /// accent-stripped search, and it is also passed to the commune load.
        /// </summary>
        public static readonly EntityValueProperty<INAOVinAlcListe, INAOVinAlcListeModule, string> FiltreProperty = new EntityValueProperty<INAOVinAlcListe, INAOVinAlcListeModule, string>("Filtre");
        public string Filtre
        {
            get { return GetValue(FiltreProperty); }
            set { SetValue(FiltreProperty, value); }
        }

        /// <summary>
        /// Any change to this flag runs AppliquerFiltre through FiltrerSurCommuneProperty_Changed;
        /// when true, the commune load is used instead of the text search.
        /// </summary>
        public static readonly EntityValueProperty<INAOVinAlcListe, INAOVinAlcListeModule, bool> FiltrerSurCommuneProperty = new EntityValueProperty<INAOVinAlcListe, INAOVinAlcListeModule, bool>("FiltrerSurCommune");
        public bool FiltrerSurCommune
        {
            get { return GetValue(FiltrerSurCommuneProperty); }
            set { SetValue(FiltrerSurCommuneProperty,value); }
        }

        /// <summary>
        /// One-shot flag: if a text search returns no type and this is set, the commune load runs
        /// with an empty filter instead; it is reset to false after each text search that passes
        /// CheckBusinessResult.
        /// </summary>
        public bool EstFiltreActivationDRM { get; set; }

        public TypeVinAlc TypeVinAlcSelection { get; set; }

        public INAOAppellation AppellationSelection { get; set; }

        public INAODenomination DenominationSelection { get; set; }

        private INAOProduit _produitSelection;
        /// <summary>
        /// Raises the change notification so that the DependOn chain (ProduitEstSelectionne, then
        /// ProduitEstSelectionneRightType) is recalculated.
        /// </summary>
        public INAOProduit ProduitSelection
        {
            get { return _produitSelection; }
            set
            {
                _produitSelection = value;
                RaisePropertyChanged("ProduitSelection");
            }
        }

        /// <summary>
        /// Bound to AppliquerLeFiltre in Manager_NeedCommandBindings.
        /// </summary>
        public static RoutedCommand AppliquerLeFiltreCommand = new RoutedCommand("AppliquerLeFiltre", typeof(INAOVinAlcListeModule));

        /// <summary>
        /// Empty after construction; it is sent to the service by both commune loads, the direct
        /// one and the fallback in AppliquerFiltre.
        /// </summary>
        public List<CommuneProduction> CommunesProduction { get; set; }

        /// <summary>
        /// Read only when a view is initialized, so a change here affects nodes created after it
        /// and leaves existing nodes as they are.
        /// </summary>
        public bool ExpandAll { get; set; }

        [DependOn("ProduitSelection")]
        public bool ProduitEstSelectionne
        {
            get
            {
                return ProduitSelection != null;
            }
        }

        [DependOn("ProduitEstSelectionne")]
        public RightType ProduitEstSelectionneRightType
        {
            get
            {
                if (ProduitEstSelectionne)
                {
                    return RightType.NotReadOnly;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }


        /// <summary>
        /// Sent with the appellation, text-search and commune requests; the full
        /// ChargerListeTypeVinAlc load does not receive it.
        /// </summary>
        public string QualiteAlcId { get; set; }


        static INAOVinAlcListeModule()
        {
            INAOVinAlcListeViewInstance = new EntityInstanceProperty<INAOVinAlcListe, INAOVinAlcListeModule>();
            TypesVinAlcProperty = new EntityListProperty<INAOVinAlcListe, INAOVinAlcListeModule, TypeVinAlc, TypeVinAlcView>("TypesVinAlc");

        }

        /// <summary>
        /// Module actuellement abonné aux évènements statiques (la fenêtre est modale, un seul est ouvert à la fois).
        /// </summary>
        private static INAOVinAlcListeModule _instanceAbonnee;

        /// <summary>
        /// The detach block runs only if an earlier module is recorded. It removes that module's
        /// five static handlers before this module attaches its own, so the earlier module no
        /// longer reacts to FiltrerSurCommune changes or to view initialization.
        /// </summary>
        public INAOVinAlcListeModule()
        {
            CommunesProduction = new List<CommuneProduction>();

            if (_instanceAbonnee != null)
            {
                FiltrerSurCommuneProperty.Changed -= _instanceAbonnee.FiltrerSurCommuneProperty_Changed;
                TypeVinAlcView.TypeVinAlcViewInstance.Initialized -= _instanceAbonnee.TypeVinAlcViewInstance_Initialized;
                INAOAppellationView.INAOAppellationViewInstance.Initialized -= _instanceAbonnee.INAOAppellationViewInstance_Initialized;
                INAODenominationView.INAODenominationViewInstance.Initialized -= _instanceAbonnee.INAODenominationViewInstance_Initialized;
                INAOProduitView.INAOProduitViewInstance.Initialized -= _instanceAbonnee.INAOProduitViewInstance_Initialized;
            }
            _instanceAbonnee = this;
            Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
            FiltrerSurCommuneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<INAOVinAlcListe, INAOVinAlcListeModule, bool>>(FiltrerSurCommuneProperty_Changed);
            TypeVinAlcView.TypeVinAlcViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<TypeVinAlc, TypeVinAlcView>>(TypeVinAlcViewInstance_Initialized);
            INAOAppellationView.INAOAppellationViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<INAOAppellation, INAOAppellationView>>(INAOAppellationViewInstance_Initialized);
            INAODenominationView.INAODenominationViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<INAODenomination, INAODenominationView>>(INAODenominationViewInstance_Initialized);
            INAOProduitView.INAOProduitViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<INAOProduit, INAOProduitView>>(INAOProduitViewInstance_Initialized);
        }

        /// <summary>
        /// Replaces the tree with the unfiltered list, collapsed. The EndEdit at the end closes the
        /// edit opened by the caller, as in the last branch of AppliquerFiltre.
        /// </summary>
        public void ChargerTypesVinAlc()
        {
            BusinessResult resultat;
            List<TypeVinAlc> typesVinAlcCharges = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeTypeVinAlc(out resultat);
            // Violations are only displayed; the returned list is still loaded below.
            if (resultat.HasViolations())
            {
                AffichageErreurs.Afficher(resultat);
            }
            ExpandAll = false;
            Entity.TypesVinAlc.Clear();
            Entity.TypesVinAlc.AddRange(typesVinAlcCharges);
            TypesVinAlc.Refresh();
            EndEdit();
        }

        /// <summary>
        /// Always loads the full list first. With a non-empty filter it then sets Filtre inside an
        /// edit and calls AppliquerFiltre, which may replace that list. For example, with "pinot"
        /// the full list appears expanded and is then replaced by the search or commune results,
        /// depending on FiltrerSurCommune.
        /// </summary>
        public void ChargerTypesVinAlcSuivantFiltre(string filtre)
        {
            BusinessResult resultat;
            List<TypeVinAlc> typesVinAlcCharges = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeTypeVinAlc(out resultat);
            if (resultat.HasViolations())
            {
                AffichageErreurs.Afficher(resultat);
            }
            if (!string.IsNullOrEmpty(filtre))
            {
                ExpandAll = true;
            }
            else
            {
                ExpandAll = false;
            }
            Entity.TypesVinAlc.Clear();
            Entity.TypesVinAlc.AddRange(typesVinAlcCharges);
            TypesVinAlc.Refresh();

            if (!string.IsNullOrEmpty(filtre))
            {
                BeginEdit();
                Filtre = filtre;
                EndEdit();
                AppliquerFiltre();
            }
        }

        /// <summary>
        /// Lazy loading: the service is called only while the type has no appellations, so a type
        /// already filled is not requested again. An empty reply leaves the count at 0, so the next
        /// call asks the service again.
        /// </summary>
        public void ChargerAppellationsSuivantTypeVinAlc(TypeVinAlcView typeVinAlc)
        {
            if (typeVinAlc.Appellations.Count <= 0)
            {
                BusinessResult resultat;
                List<INAOAppellation> appellations = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeAppellationParTypeVin(typeVinAlc.Id, QualiteAlcId, out resultat);
                if (resultat.HasViolations())
                {
                    AffichageErreurs.Afficher(resultat);
                }
                Wait.EnableWaitStatus();
                try
                {
                    // Each copy runs in its own edit. The wait status is removed in finally, even
                    // if a copy throws.
                    foreach (INAOAppellation appellation in appellations)
                    {
                        BeginEdit();
                        typeVinAlc.Appellations.Add().CopierAppellation(appellation);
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
        /// Same lazy pattern as for appellations. The service returns denominations with their
        /// products, and a null reply adds nothing.
        /// </summary>
        public void ChargerDenominationsSuivantAppellation(INAOAppellationView selectionAppellation)
        {
            if (selectionAppellation.Denominations.Count <= 0)
            {
                BusinessResult resultat;
                List<INAODenomination> denominations = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeDenominationsEtProduitsSuivantINAOAppellation(selectionAppellation.Id, out resultat);
                if (resultat.HasViolations())
                {
                    AffichageErreurs.Afficher(resultat);
                }
                if (denominations != null)
                {
                    Wait.EnableWaitStatus();
                    try
                    {
                        foreach (INAODenomination denomination in denominations)
                        {
                            BeginEdit();
                            selectionAppellation.Denominations.Add().CopierDenomination(denomination);
                            EndEdit();
                        }
                    }
                    finally
                    {
                        Wait.DisableWaitStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Priority: the commune filter, then the text filter, then a full reload when Filtre is
        /// empty.
        /// </summary>
        public void AppliquerFiltre()
        {
            if (FiltrerSurCommune)
            {
                ChargerTypesVinAlcSuivantCommune();
            }
            else if (!string.IsNullOrEmpty(Filtre))
            {
                // TraiterFiltre passes Filtre through CorrespDataHelper.SansAccent before it is
                // sent as LibelleContient.
                string valeurFiltre = TraiterFiltre();
                BusinessResult resultat;
                List<TypeVinAlc> listeTypesVinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeINAOSuivantFiltre(new TypeVinAlcFiltre() { LibelleContient = valeurFiltre ,QualiteAlcId = QualiteAlcId}, out resultat);
                // If CheckBusinessResult fails, the displayed tree is left unchanged.
                if (CheckBusinessResult(resultat))
                {
                    BeginEdit();
                    // Results are shown expanded. With no results and EstFiltreActivationDRM set,
                    // the commune fallback runs. With no results and the flag clear, the empty
                    // list replaces the tree.
                    if (listeTypesVinAlc.Count > 0)
                    {
                        ExpandAll = true;
                    }
                    else if (EstFiltreActivationDRM)
                    {
                        // Cleared inside the edit so the fallback commune load is sent an empty
                        // filter.
                        Filtre = string.Empty;
                        listeTypesVinAlc = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeTypVinAlcAppDenoProduitSuivantCommunesProduction(QualiteAlcId, CommunesProduction, Filtre, out resultat);
                        CheckBusinessResult(resultat);
                    }
                    EstFiltreActivationDRM = false;
                    Entity.TypesVinAlc.Clear();
                    Entity.TypesVinAlc.AddRange(listeTypesVinAlc);
                    TypesVinAlc.Refresh();
                    EndEdit();
                }
            }
            else
            {
                // This BeginEdit is closed by the EndEdit inside ChargerTypesVinAlc.
                BeginEdit();
                ChargerTypesVinAlc();

            }
        }

        public void AppliquerLeFiltre(object sender, ExecutedRoutedEventArgs e)
        {
            AppliquerFiltre();
        }

        /// <summary>
        /// Stores the entities behind the selected views, with null for each missing view; only
        /// ProduitSelection raises a change notification.
        /// </summary>
        public void MiseAJourSelection(TypeVinAlcView selectionTypeVinAlc, INAOAppellationView selectionAppellation, INAODenominationView selectionDenomination, INAOProduitView selectionProduit)
        {
            TypeVinAlcSelection = (selectionTypeVinAlc != null) ? selectionTypeVinAlc.Entity : null;
            AppellationSelection = (selectionAppellation != null) ? selectionAppellation.Entity : null;
            DenominationSelection = (selectionDenomination != null) ? selectionDenomination.Entity : null;
            ProduitSelection = (selectionProduit != null) ? selectionProduit.Entity : null;
        }

        /// <summary>
        /// Uses QualiteAlcId, CommunesProduction and the current Filtre. Its results are always
        /// expanded, and violations are displayed without stopping the load.
        /// </summary>
        public void ChargerTypesVinAlcSuivantCommune()
        {
            BusinessResult resultat;
            List<TypeVinAlc> typesVinAlcCharges = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeTypVinAlcAppDenoProduitSuivantCommunesProduction(QualiteAlcId, CommunesProduction, Filtre, out resultat);
            if (resultat.HasViolations())
            {
                AffichageErreurs.Afficher(resultat);
            }
            ExpandAll = true;
            Entity.TypesVinAlc.Clear();
            Entity.TypesVinAlc.AddRange(typesVinAlcCharges);
            TypesVinAlc.Refresh();
            EndEdit();
        }

        #region GestionEvenements

        /// <summary>
        /// Adds the binding between AppliquerLeFiltreCommand and AppliquerLeFiltre whenever the
        /// manager asks for command bindings.
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(AppliquerLeFiltreCommand, AppliquerLeFiltre));

        }

        /// <summary>
        /// Runs on every change of the flag, in either direction, so unchecking it goes back to the
        /// text or full load.
        /// </summary>
        private void FiltrerSurCommuneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<INAOVinAlcListe, INAOVinAlcListeModule, bool> e)
        {
            AppliquerFiltre();
        }

        /// <summary>
        /// These four handlers are attached to static view instance properties; the next module
        /// created detaches them, so only the last module opened stays reachable.
        /// </summary>
        private void INAOProduitViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<INAOProduit, INAOProduitView> e)
        {
            // Applies the ExpandAll value that was current when this node was created.
            e.EntityView.IsExpanded = ExpandAll;
        }

        private void INAODenominationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<INAODenomination, INAODenominationView> e)
        {
            e.EntityView.IsExpanded = ExpandAll;
        }

        private void INAOAppellationViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<INAOAppellation, INAOAppellationView> e)
        {
            e.EntityView.IsExpanded = ExpandAll;
        }

        private void TypeVinAlcViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TypeVinAlc, TypeVinAlcView> e)
        {
            e.EntityView.IsExpanded = ExpandAll;
        }
        #endregion

        #region Methodes privées
        /// <summary>
        /// Returns Filtre after CorrespDataHelper.SansAccent, for use as the LibelleContient search
        /// criterion.
        /// </summary>
        private string TraiterFiltre()
        {
            string retour = CorrespDataHelper.SansAccent(Filtre);
            return retour;
        }
        #endregion
    }
}
