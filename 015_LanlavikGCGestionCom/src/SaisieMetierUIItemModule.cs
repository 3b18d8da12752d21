using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows.Behavior.FormatState;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Rights;
using System;
using Lanlavik.GC.Common.Droits;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Classe commune de SaisieMetierUIItemModule<T0,T1,T2,T3,T4> permettant d'implémenter
    /// la fonctionnalité d'impression / export commune à plusieurs modules d'élément
    /// dérivant de SaisieMetierUIItemModule.
    /// </summary>
    /// <remarks>
    /// Pour un module SaisieMetierUIItemModule il faut alors définir les propriétés abstraites suivantes :
    /// <br/>- <see cref="CodeFonctionnaliteedition"/> : l'impression n'a pas lieu si l'utilisateur n'a pas le droit
    /// <br/>- <see cref="NrPieceSaisieMetier"/>: numéro de pièce de la saisie métier.
    /// <br/>- <see cref="TypeSaisieMetier"/> : type de saisie métier.
    /// <br/>Il faut ensuite appeler <see cref="CommandBindingSaisieMetier(Lanlavik.Windows.Data.GetCommandBindingsEventArgs)"/> dans le CommandBinding du module.
    /// </remarks>
    public abstract class SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, TEntityListView, TModuleNavigation>
        : UIItemModuleGC<TEntity, TEntityView, TEntityList, TEntityListView, TModuleNavigation>
        where TEntity : class
        where TEntityView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
        where TEntityList : class
        where TEntityListView : Lanlavik.Windows.Data.Internal.ViewBase<TEntityList>
        where TModuleNavigation : NavigationListeModule<TEntityList, TEntityListView>, new()
    {
        /// <summary>
        /// Created lazily by FournisseurDonneesSocieDepotEmplt on first access.
        /// </summary>
        private SocieDepotEmpltControlManager _fournisseurDonneesSocieDepotEmplt;

        #region Propriétés abstraites

        /// <summary>
        /// When null or empty, no rights check is made before printing or exporting.
        /// </summary>
        public abstract string CodeFonctionnaliteedition { get; }
        /// <summary>
        /// Zero means the entry has no piece number yet; printing is then refused unless the item
        /// is being edited and can be saved.
        /// </summary>
        public abstract int NrPieceSaisieMetier { get; }        
        public abstract StockCst.IEnteteMvtSaisie TypeSaisieMetier { get; }

        #endregion

        #region Constructeur

        ///<summary>
        ///Constructeur Module
        ///</summary>
        public SaisieMetierUIItemModule()
            : base()
        { }
        ///<summary>
        ///Constructeur Module avec définition de la sauvegarde de l'état de la fenêtre.
        ///</summary>
        public SaisieMetierUIItemModule(bool sauverEtatFenetre)
            : base(sauverEtatFenetre)
        {
            // The events are wired only when the window state is saved, since
            // TraiterModifSocietePourEtatFenetre does nothing otherwise.
            if (SauverEtatFenetre)
            {
                CablerEvtsPourEtatFenetre();
            }
        }

        /// <summary>
        /// On initialisation of this module's entity, applies the layout handling for the company
        /// stored in the window state, if any.
        /// </summary>
        private void TEntityView_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView> e)
        {
            if (e.EntityView != this.CurrentItem)
                return;
            EtatFenetre lEtatFenetre = GetInfosEtatFenetre;
            if (lEtatFenetre != null)
            {
                TraiterModifSocietePourEtatFenetre(lEtatFenetre.SocieteId);
            }
        }

        protected void TEntityView_SocieteIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<TEntity, TEntityView, Guid> e)
        {
            if (e.EntityView != this.CurrentItem)
                return;
            TraiterModifSocietePourEtatFenetre(e.CurrentValue);
        }

        private void CablerEvtsPourEtatFenetre()
        {
            // Hooks the static property descriptors of the view type by reflection: every
            // EntityInstanceProperty gets the Initialized handler, and only the Guid field named
            // exactly SocieteIdProperty gets the Changed handler. Renaming that field silently
            // stops the company change handling.
            foreach (System.Reflection.FieldInfo info in typeof(TEntityView).GetFields())
            {
                if (info.FieldType == typeof(Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TEntity, TEntityView>))
                {
                    // GetValue(null) reads a static field; the handlers are added to shared
                    // descriptors, so each module constructed adds one more subscription, and
                    // each handler ignores the views of other modules.
                    Windows.Data.PropertyDescription.EntityInstanceProperty<TEntity, TEntityView> property = (Windows.Data.PropertyDescription.EntityInstanceProperty<TEntity, TEntityView>)info.GetValue(null);
                    property.Initialized += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<TEntity, TEntityView>>(TEntityView_Initialized);
                }
                else if (info.FieldType == typeof(Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TEntity, TEntityView, Guid>) &&
                    info.Name == "SocieteIdProperty")
                {
                    ((Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TEntity, TEntityView, Guid>)info.GetValue(null)).Changed += new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<TEntity, TEntityView, Guid>>(TEntityView_SocieteIdProperty_Changed);
                }
            }
        }

        /// <summary>
        /// When the company differs from the one held in the window state, saves the current layout
        /// and refreshes it. A null or empty new company, or no stored company, leaves the layout
        /// untouched.
        /// </summary>
        protected void TraiterModifSocietePourEtatFenetre(System.Guid? societeId)
        {
            if (SauverEtatFenetre)
            {
                if (GetInfosEtatFenetre.SocieteId != null &&
                    !societeId.IsNullOrEmpty() &&
                    !GetInfosEtatFenetre.SocieteId.IsEqual(societeId) &&
                    _formatStateManager != null)
                {
                    // Save comes before refresh so the layout of the previous company is kept
                    // before the new one is applied.
                    _formatStateManager.SaveFormatState();
                    _formatStateManager.RefreshFormatState(FormatStateRefreshLevel.UIElementAndChildren);
                }
            }
        }


        #endregion Constructeur

        #region Commande

        /// <summary>
        /// Commande d'impression de la saisie métier.
        /// </summary>
        public static RoutedCommand ImprimerSaisieMetierCommand = new RoutedCommand("ImprimerSaisieMetier", typeof(SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, TEntityListView, TModuleNavigation>));

        /// <summary>
        /// Commande d'export excel de la saisie métier.
        /// </summary>
        public static RoutedCommand ExporterExcelSaisieMetierCommand = new RoutedCommand("ExporterExcelSaisieMetier", typeof(SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, TEntityListView, TModuleNavigation>));

        /// <summary>
        /// Commande d'export presse papier de la saisie métier.
        /// </summary>
        public static RoutedCommand ExporterPressePapierSaisieMetierCommand = new RoutedCommand("ExporterPressePapierSaisieMetier", typeof(SaisieMetierUIItemModule<TEntity, TEntityView, TEntityList, TEntityListView, TModuleNavigation>));

        /// <summary>
        /// Est-ce que l'impression / export est accessible
        /// </summary>
        /// <remarks>Surchargeable pour des modules qui n'impriment pas directement</remarks>
        public virtual bool EstImpressionExportAccessible { get => true; }

        /// <summary>
        /// Vérifie que l'utilisateur a le bon droit nécessaire pour pouvoir imprimer / exporter.
        /// Enregistre la pièce en cours de modification avant l'impression.
        /// </summary>
        /// <returns>La possibilité ou non d'imprimer / exporter.</returns>
        private bool ImpressionPossible()
        {
            string codeFonctionnalite = CodeFonctionnaliteedition;
            if (!string.IsNullOrEmpty(codeFonctionnalite))
            {
                // A function with no right defined counts as full access; only an explicit
                // NoAccess blocks, with a warning.
                if (FunctionManagerHelper.GetFunctionRightType(codeFonctionnalite).GetValueOrDefault(RightType.FullAccess) == RightType.NoAccess)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                    return false;
                }
            }
            // While editing an existing item, the piece is saved first and printing goes on only
            // if the save succeeds and an item remains. Otherwise a non-zero piece number is
            // required.
            return CurrentItem != null && IsEditing
                    ? Manager.SaveExecutedDefault(this) && CurrentItem != null
                    : NrPieceSaisieMetier != 0;
        }

        /// <summary>
        /// Impression d'une saisie métier
        /// </summary>
        public virtual void ImprimerSaisieMetier(ExecutedRoutedEventArgs e)
        {
            // Rights check and possible save happen before the generator is called; the same guard
            // is used by all three exports.
            if (ImpressionPossible())
            {
                BusinessResult lResult;

                Stock.ImpressionStock.GenerateurImpressionStockAvance.ImprimerSaisieMetier(NrPieceSaisieMetier, TypeSaisieMetier, this, out lResult);

                // Business errors from the generator surface as an exception after the attempt.
                this.ThrowBusinessResult(lResult);
            }
        }

        /// <summary>
        /// Export excel d'une saisie métier
        /// </summary>
        public virtual void ExporterExcelSaisieMetier(ExecutedRoutedEventArgs e)
        {
            if (ImpressionPossible())
            {
                BusinessResult lResult;

                Stock.ImpressionStock.GenerateurImpressionStockAvance.ExporterVersExcelSaisieMetier(NrPieceSaisieMetier, TypeSaisieMetier, this, out lResult);

                this.ThrowBusinessResult(lResult);
            }
        }

        /// <summary>
        /// Export presse papier d'une saisie métier
        /// </summary>
        public virtual void ExporterPressePapierSaisieMetier(ExecutedRoutedEventArgs e)
        {
            if (ImpressionPossible())
            {
                BusinessResult lResult;                

                Stock.ImpressionStock.GenerateurImpressionStockAvance.ExporterVersPressePapierSaisieMetier(NrPieceSaisieMetier, TypeSaisieMetier, this, out lResult);

                this.ThrowBusinessResult(lResult);
            }
        }

        ///<summary>
        /// Gestion de l'activation (CanExecute) des commandes d'impression / export d'une saisie métier.
        ///</summary>
        public virtual void ImpressionSaisieMetierCanExecute(CanExecuteRoutedEventArgs e)
        {
            // Enabled for a current item that either has a piece number or is not being created; a
            // new unsaved item stays enabled only once it has a number.
            e.CanExecute = EstImpressionExportAccessible &&
                CurrentItem != null &&
                (NrPieceSaisieMetier != 0 ||
                    EditState != EditState.Creating);
        }

        /// <summary>
        /// Surcharge de CommandBinding pour les commandes d'impressions / export de la saisie métier
        /// </summary>
        /// <remarks>On ne peut pas surcharger CommandBinding car il est déjà passé à protected override et que les params sont internes.
        /// CommandBindingSaisieMetier doit être appelé dans les autres CommandBinding des modules UIItemModule</remarks>
        /// <param name="e">CommandBindings</param>
        public void CommandBindingSaisieMetier(Lanlavik.Windows.Data.GetCommandBindingsEventArgs e)
        {
            // All three commands share one CanExecute handler, so they are always enabled
            // together.
            e.CommandBindings.Add(new CommandBinding(ImprimerSaisieMetierCommand, ImprimerSaisieMetierInterne, ImpressionSaisieMetierCanExecuteInterne));
            e.CommandBindings.Add(new CommandBinding(ExporterExcelSaisieMetierCommand, ExporterExcelSaisieMetierInterne, ImpressionSaisieMetierCanExecuteInterne));
            e.CommandBindings.Add(new CommandBinding(ExporterPressePapierSaisieMetierCommand, ExporterPressePapierSaisieMetierInterne, ImpressionSaisieMetierCanExecuteInterne));
        }
        private void ExporterExcelSaisieMetierInterne(object sender, ExecutedRoutedEventArgs e)
        {
            this.ExporterExcelSaisieMetier(e);
        }
        private void ExporterPressePapierSaisieMetierInterne(object sender, ExecutedRoutedEventArgs e)
        {
            this.ExporterPressePapierSaisieMetier(e);
        }
        private void ImpressionSaisieMetierCanExecuteInterne(object sender, CanExecuteRoutedEventArgs e)
        {
            this.ImpressionSaisieMetierCanExecute(e);
        }
        private void ImprimerSaisieMetierInterne(object sender, ExecutedRoutedEventArgs e)
        {
            this.ImprimerSaisieMetier(e);
        }

        /// <summary>
        /// Controlleur la page des Societes-Dépôts-Emplacements.
        /// </summary>
        public SocieDepotEmpltControlManager FournisseurDonneesSocieDepotEmplt
        {
            get
            {
                // Not thread safe; expected to be read from the UI thread only.
                if (_fournisseurDonneesSocieDepotEmplt == null)
                {
                    _fournisseurDonneesSocieDepotEmplt = new SocieDepotEmpltControlManager(this);
                }

                return _fournisseurDonneesSocieDepotEmplt;
            }
        }

        #endregion Commandes
    }
}
