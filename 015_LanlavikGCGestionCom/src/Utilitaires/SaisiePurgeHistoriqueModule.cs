namespace Lanlavik.GC.GestionCom.Utilitaires
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Client;
    using Lanlavik.GC.GestionCom.UIEntities;
    using Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Ressources;

    /// <summary>
    /// Module de saisie des paramètres de purge.
    /// </summary>
    public class SaisiePurgeHistoriqueModule : UIItemModuleGC<PurgeHistoriqueUI, PurgeHistoriqueUIView>
    {
        /// <summary>
        /// Description de la propriété LancerTraitementVisibilite
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<PurgeHistoriqueUI>>.ViewValueProperty<SaisiePurgeHistoriqueModule, Visibility> LancerTraitementVisibiliteProperty =
            new ViewBase<ItemOfEntity<PurgeHistoriqueUI>>.ViewValueProperty<SaisiePurgeHistoriqueModule, Visibility>("LancerTraitementVisibilite", Visibility.Hidden);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaisiePurgeHistoriqueModule" /> class.
        /// </summary>
        public SaisiePurgeHistoriqueModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handler is attached to a static property-change event, so it fires whenever any
            // financial year identifier changes.
            EntrepriseExerciceView.ExerciceIdProperty.Changed += this.ExerciceIdProperty_Changed;
        }

        /// <summary>
        /// Gets or sets un membre de l'onglet Etape 1
        /// </summary>
        public RightType AccesEtape1 { get; set; }

        /// <summary>
        /// Gets or sets un membre de l'onglet Etape 2
        /// </summary>
        public RightType AccesEtape2 { get; set; }

        /// <summary>
        /// Retourne la visibilité du bouton de lancement du traitement
        /// </summary>
        public System.Windows.Visibility LancerTraitementVisibilite
        {
            get { return this.GetValue(LancerTraitementVisibiliteProperty); }
            set { this.SetValue(LancerTraitementVisibiliteProperty, value); }
        }

        /// <summary>
        /// Gets la visibilité des options cuverie dans l'écran de paramètres
        /// </summary>
        public Visibility VisibiliteOptionCuverie
        {
            get
            {
                // A null value, meaning no item or no value, hides the vat options in the same way
                // as false.
                if (this.CurrentItem?.CuverieActive == null || !this.CurrentItem.CuverieActive.Value)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Récupère la visibilité de l'onglet des devis en fonction de l'activation du module devis-bc-bl
        /// </summary>
        public static Visibility VisibiliteInfoDevisBcBrActive
        {
            get
            {
                // The tab is shown only when both the quote module and the BC module are active.
                if (InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif && InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets Code de la fonctionnalité de consultation de l'élément métier.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Empty codes: no specific feature right applies to consulting, creating, modifying or
            // deleting on this screen.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets Code de la fonctionnalité de création de l'élément métier.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets Code de la fonctionnalité de modification de l'élément métier.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets Code de la fonctionnalité de suppression de l'élément métier.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Initialisation via OnInitialized
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // A new item is created straight away, so CurrentItem is set before the visibility is
            // worked out on the next line.
            this.Manager.Add();

            // Hidden and not Collapsed, so the layout keeps the space for the button.
            this.LancerTraitementVisibilite = this.EstLancerBoutonVisible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Déterminer l'accès à l'étape en fonction de la date
        /// </summary>
        /// <param name="dt">Date</param>
        public void InitialiserAccesEtape(DateTime? dt)
        {
            // When the date is today, step 1 becomes read-only and step 2 becomes writable. A null
            // date or any other date gives the reverse.
            if (dt != null && DateHelper.IsEqualTo(DateTime.Today, dt, DateComparisonType.Date))
            {
                this.AccesEtape1 = RightType.Read;
                this.AccesEtape2 = RightType.Write;

                return;
            }

            this.AccesEtape1 = RightType.Write;
            this.AccesEtape2 = RightType.Read;
        }

        /// <summary>
        /// Traiter quand l'identifiant de l'exercice change
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Paramètres de l'événement</param>
        private void ExerciceIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrepriseExercice, EntrepriseExerciceView, Guid> e)
        {
            this.LancerTraitementVisibilite = this.EstLancerBoutonVisible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Traiter pour savoir si le bouton est visible
        /// </summary>
        /// <returns>Visibilité du bouton</returns>
        private bool EstLancerBoutonVisible
        {
            get
            {
                // True if at least one selected financial year has a real identifier. An empty
                // list hides the button.
                return this.CurrentItem.UpdatingEntity.PurgeHistorique.ListeEntrepriseExercice.Exists(exercice => PurgeHistoriqueRules.EstIdentifiantExerciceReel(exercice.ExerciceId));
            }
        }
    }
}
