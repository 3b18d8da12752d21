namespace Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Touch;
    using System.Windows.Media;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.TPV.Lookup;
    using System.Windows;
    using Lanlavik.Windows.Themes;


    /// <summary>
    /// Classe MvtEspeceUIView
    /// </summary>
    public partial class TPVMvtEspeceUIView : EntityViewBase<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI>, ISiteCaisseTPV {

        #region ViewCommandProperty Definition

        /// <summary>
        /// Command Property: <see cref="SelectionCategorieApportCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<TPVMvtEspeceUIView> SelectionCategorieApportCommandProperty = new ViewCommandProperty<TPVMvtEspeceUIView>("SelectionCategorieApportCommand", SelectionCategorieApportCommandProperty_Execute);
        /// <summary>
        /// Command Property: <see cref="SelectionCategorieDepenseCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<TPVMvtEspeceUIView> SelectionCategorieDepenseCommandProperty = new ViewCommandProperty<TPVMvtEspeceUIView>("SelectionCategorieDepenseCommand", SelectionCategorieDepenseCommandProperty_Execute);
        /// <summary>
        /// Command Property: <see cref="SelectionCategorieSortieCommand"/>
        /// </summary>
        public static readonly ViewCommandProperty<TPVMvtEspeceUIView> SelectionCategorieSortieCommandProperty = new ViewCommandProperty<TPVMvtEspeceUIView>("SelectionCategorieSortieCommand", SelectionCategorieSortieCommandProperty_Execute);

        #endregion

        #region fields

        //Proprité utilisé uniquement pour pouvoir passer le typeCategorieCaisse en paramètre du ShowDialog
        //De la lookup dans la cas de la méthode SelectionCategorieDepenseCommandProperty_Execute.
        //Dans la vm je n'utilise pas de propriété mais directement le type dans le paramètre et je ne vois pas
        //de méthode propre pour passer un paramètre à une fenêtre (sélection catégorie) via un bindinf.
        private TPVCst.TypeCategorieCaisseEnum _typeCategorieCaisseSelectionnePourInitLookupCategorieMvtEspece;
        #endregion

        #region TypeDonneeExtraComptableSelectionne Property Definition

        /// <summary>
        /// Value Property: <see cref="TypeDonneeExtraComptableSelectionne"/>
        /// </summary>
        public static readonly ViewValueProperty<TPVMvtEspeceUIView, TPVCst.TypeDonneeExtraComptableEnum> TypeDonneeExtraComptableSelectionneProperty = new ViewValueProperty<TPVMvtEspeceUIView, TPVCst.TypeDonneeExtraComptableEnum>("TypeDonneeExtraComptableSelectionne");

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="TPVMvtEspeceUIView"/>.
        /// </summary>
        public TPVMvtEspeceUIView() {
            //En vue, on utilise la propriété socied des entetes et non celles de mvtEspece
            //pour les objets qui composent la vue : quand on update la propriété Db de mvtEspece
            //c'est pas le db de entete
            TPVMvtEspeceView.SocieteIdProperty.Changed += SocieteIdProperty_Changed;

            //Lookup pour la sélection des catégories
            this.LookupHelperCategorie = LookupHelper.CreateHelper();
            this.LookupHelperCategorie.KindId = "GC.GestionCom.CategorieMvtEspeceTPV";
            this.LookupHelperCategorie.IsMultiSelection = false;
            this.LookupHelperCategorie.SetPresenter(UITouchPresenter.Instance as UIPresenterBase);

            // The lookup filters are filled on each opening of the lookup, not once. This lets the
            // category type clicked just before be passed in.
            CategorieMvtEspeceTPVLookupModule.LookupEvents[this.LookupHelperCategorie].Initialize += this.TPVMvtEspeceUIView_Initialize;
        }

        //Permet de passer des infos de la vues au module de la lookup. Uniquement les filtres selectionnés au moment de l'appel de la lookup !
        private void TPVMvtEspeceUIView_Initialize(object sender, InitializeLookupModuleEventArgs<TPVCategorieMvtEspeceListeFilter> e)
        {
            // This handler runs when the lookup module initializes, after the command has stored
            // the type in the field. Changing that order would pass a stale category type.
            e.Params.TypeCategorieCaisse = _typeCategorieCaisseSelectionnePourInitLookupCategorieMvtEspece;
            e.Params.EntrepriseFacturanteId = this.TPVMvtEspece.SocieteId;
            e.Params.SiteId = this.SiteId;

            // The starting order tells the lookup where the tiles stop. Any type not listed leaves
            // OrdreDeDepart untouched.
            switch (_typeCategorieCaisseSelectionnePourInitLookupCategorieMvtEspece)
            {
                case TPVCst.TypeCategorieCaisseEnum.DesItemCaisse:
                    // Index 3 is the synthetic "others" entry that
                    // AjouterTPVCategorieMvtEspeceAutre appends after the first three categories,
                    // so its Ordre is the first order of the categories left for the lookup. The
                    // lookup is only opened from that entry, so the list always has at least four
                    // items here.
                    e.Params.OrdreDeDepart = this.ListeCategorieMvtEspeceApport[3].Ordre.Value;
                    break;
                case TPVCst.TypeCategorieCaisseEnum.Depense:        //boutton "dépense" ou lookup pour dépense avec 3 catégories
                    e.Params.OrdreDeDepart = this.ListeCategorieMvtEspeceDepense[3].Ordre.Value;
                    break;
                case TPVCst.TypeCategorieCaisseEnum.Sortie:         //boutton "sortie" ou lookup pour sorties d'espèce avec 3 catégories
                    e.Params.OrdreDeDepart = this.ListeCategorieMvtEspeceSortie[3].Ordre.Value;
                    break;
            }
        }

        private static void TPVMvtEspeceUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView> e) {

            //récupérer liste de catégories pour remplir les listes de la vue 
            InitialiserListeCategorie(e.EntityView.TPVMvtEspece.SocieteId, e.EntityView);

            //Trie les catégories sur l'ordre
            e.EntityView.ListeCategorieMvtEspeceApport.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
            e.EntityView.ListeCategorieMvtEspeceDepense.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
            e.EntityView.ListeCategorieMvtEspeceSortie.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = "Ordre" });
        }

        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TPVMvtEspece, TPVMvtEspeceView, Guid> e) {

            // Categories depend on the company, so the lists are reloaded. The former choice, its
            // VAT rate and its quantity are then cleared, because they may not belong to the new
            // company.
            InitialiserListeCategorie(e.CurrentValue, this);

            // Here e.EntityView is the movement view, not this screen.
            e.EntityView.CategorieId = Guid.Empty;
            e.EntityView.Libelle = String.Empty;
            e.EntityView.TauxTva = null;
            e.EntityView.Quantite = 0;
            TypeDonneeExtraComptableSelectionne = TPVCst.TypeDonneeExtraComptableEnum.None;
            MettreCouleurParDefautListeTPVCategorieMvtEspece(ListeCategorieMvtEspeceApport);
            MettreCouleurParDefautListeTPVCategorieMvtEspece(ListeCategorieMvtEspeceDepense);
            MettreCouleurParDefautListeTPVCategorieMvtEspece(ListeCategorieMvtEspeceSortie);

        }

        private static void TPVMvtEspeceUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceUI, TPVMvtEspeceUIView> e) {
            e.IsRecordable = true;

            // Every new screen entity starts with a fresh movement, so TPVMvtEspece is never null
            // when the lists are initialized.
            e.NewEntity.TPVMvtEspece = new TPVMvtEspece();
        }

        /// <summary>
        /// Gets <see cref="ViewCommand"/> for <see cref="SelectionCategorieApportCommandProperty"/>.
        /// </summary>
        public ViewCommand SelectionCategorieApportCommand {
            get { return this.GetValue(SelectionCategorieApportCommandProperty); }
        }

        private static void SelectionCategorieApportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TPVMvtEspeceUIView> e) {
            AssocierTPVCategorieMvtEspeceAvecMvtEspece(e, TPVCst.TypeCategorieCaisseEnum.DesItemCaisse, e.EntityView.ListeCategorieMvtEspeceApport);
        }

        /// <summary>
        /// Gets <see cref="ViewCommand"/> for <see cref="SelectionCategorieDepenseCommandProperty"/>.
        /// </summary>
        public ViewCommand SelectionCategorieDepenseCommand {
            get { return this.GetValue(SelectionCategorieDepenseCommandProperty); }
        }

        private static void SelectionCategorieDepenseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TPVMvtEspeceUIView> e) {
            AssocierTPVCategorieMvtEspeceAvecMvtEspece(e, TPVCst.TypeCategorieCaisseEnum.Depense, e.EntityView.ListeCategorieMvtEspeceDepense);
        }

        /// <summary>
        /// Gets <see cref="ViewCommand"/> for <see cref="SelectionCategorieSortieCommandProperty"/>.
        /// </summary>
        public ViewCommand SelectionCategorieSortieCommand {
            get { return this.GetValue(SelectionCategorieSortieCommandProperty); }
        }

        private static void SelectionCategorieSortieCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TPVMvtEspeceUIView> e) {
            AssocierTPVCategorieMvtEspeceAvecMvtEspece(e, TPVCst.TypeCategorieCaisseEnum.Sortie, e.EntityView.ListeCategorieMvtEspeceSortie);
        }

        private static void InitialiserListeCategorie(Guid entrepriseFacturanteId, TPVMvtEspeceUIView tpvMvtEspeceUIview) {
            BusinessResult<IEnumerable<TPVCategorieMvtEspece>> businessResultTPVCategorieMvtEspece = default(BusinessResult<IEnumerable<TPVCategorieMvtEspece>>);

            //Récupérer liste de catégories DESITEMCAISSE pour remplir la liste de la vue 
            businessResultTPVCategorieMvtEspece = tpvMvtEspeceUIview.Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspeceUtilisable(tpvMvtEspeceUIview.SiteId,
                                                                                                                                                             entrepriseFacturanteId, TPVCst.TypeCategorieCaisseEnum.DesItemCaisse);
            // The three loads are chained: if one fails, the later lists are not loaded and keep
            // their previous contents.
            if (tpvMvtEspeceUIview.CheckBusinessResult(businessResultTPVCategorieMvtEspece) == true) {
                tpvMvtEspeceUIview.SetValueWithoutEdit(ListeCategorieMvtEspeceApportProperty, AjouterTPVCategorieMvtEspeceAutre(businessResultTPVCategorieMvtEspece.Value, TPVCst.TypeCategorieCaisseEnum.DesItemCaisse));

                //Recup liste catégories Sortie
                businessResultTPVCategorieMvtEspece = tpvMvtEspeceUIview.Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspeceUtilisable(tpvMvtEspeceUIview.SiteId,
                                                                                                                                                                entrepriseFacturanteId, TPVCst.TypeCategorieCaisseEnum.Sortie);
                if (tpvMvtEspeceUIview.CheckBusinessResult(businessResultTPVCategorieMvtEspece) == true) {
                    tpvMvtEspeceUIview.SetValueWithoutEdit(ListeCategorieMvtEspeceSortieProperty, AjouterTPVCategorieMvtEspeceAutre(businessResultTPVCategorieMvtEspece.Value, TPVCst.TypeCategorieCaisseEnum.Sortie));

                    //Recup liste catégories Dépenses
                    businessResultTPVCategorieMvtEspece = tpvMvtEspeceUIview.Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspeceUtilisable(tpvMvtEspeceUIview.SiteId,
                                                                                                                                                                    entrepriseFacturanteId, TPVCst.TypeCategorieCaisseEnum.Depense);
                    if (tpvMvtEspeceUIview.CheckBusinessResult(businessResultTPVCategorieMvtEspece) == true) {
                        tpvMvtEspeceUIview.SetValueWithoutEdit(ListeCategorieMvtEspeceDepenseProperty, AjouterTPVCategorieMvtEspeceAutre(businessResultTPVCategorieMvtEspece.Value, TPVCst.TypeCategorieCaisseEnum.Depense));
                    }                    
                }
            }
        }

        /// <summary>
        /// Permet d'obtenir la liste des 3 premiers catégories suivi d'une catégories correspondant à la somme des catégories restantes
        /// </summary>
        /// <param name="iEnumerableTPVCategorieMvtEspece">Liste de l'ensemble des catégories.</param>
        /// <param name="typeCategorieCaisse">Le type des caégories de la liste.</param>
        /// <returns>La liste avec moins d'éléments</returns>
        public static List<TPVCategorieMvtEspece> AjouterTPVCategorieMvtEspeceAutre(IEnumerable<TPVCategorieMvtEspece> iEnumerableTPVCategorieMvtEspece, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse) {
            // Sorting by Ordre is what makes "the first three" mean the three lowest orders. Lists
            // of three or fewer items are returned sorted but otherwise unchanged, with no
            // "others" entry.
            List<TPVCategorieMvtEspece> listTPVCategorieMvtEspece = iEnumerableTPVCategorieMvtEspece.OrderBy(tpv => tpv.Ordre).ToList();

            if (listTPVCategorieMvtEspece.Count > 3) {
                //Supprime toutes les catégories au-delà des 3 premières
                var nbASupprimer = listTPVCategorieMvtEspece.Count - 3;
                // Keeps indexes 0 to 2 and drops the rest. For example, 7 categories gives
                // nbASupprimer = 4, and that number is passed to the "others" label so the tile
                // can show how many are hidden.
                listTPVCategorieMvtEspece.RemoveRange(3, nbASupprimer);

                //Ajout d'une catégorie Autres
                var tpvCategorieMvtEspece = new TPVCategorieMvtEspece();

                tpvCategorieMvtEspece.Libelle = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieMvtEspeceForm.SélectionnerAutresMouvements", nbASupprimer);

                //Attention !! Guid.Empy est aussi utilisé dans le constructeur TPVCategorieMvtEspeceView pour l'affichage en liste des tiles
                tpvCategorieMvtEspece.Id = Guid.Empty;

                // The "others" entry takes the order right after the third kept category. For
                // example, if the kept orders are 1, 4 and 7, it gets 8. The lookup then uses that
                // value as its starting order. Ordre is nullable, so a null third order gives a
                // null here.
                tpvCategorieMvtEspece.Ordre = listTPVCategorieMvtEspece[2].Ordre + 1;

                tpvCategorieMvtEspece.TypeCategorieCaisse = typeCategorieCaisse;

                //Ajoute "Autres" à la fin de la liste
                listTPVCategorieMvtEspece.Add(tpvCategorieMvtEspece);
            }

            return listTPVCategorieMvtEspece;
        }

        /// <summary>
        /// Affecte la couleur par défaut à tous les éléments de la liste des catégories
        /// </summary>
        /// <param name="listeCategorie">Liste de catégories de mouvements d'espèces à laquelle on souhaite affecter la couleur par défaut</param>
        public static void MettreCouleurParDefautListeTPVCategorieMvtEspece(ListView<TPVCategorieMvtEspeceView> listeCategorie) {
            //Sélection de la 1ère catégorie qui n'est pas déjà à couleur par défaut
            var tpvCategorieMvtEspeceViewNonParDefaut = listeCategorie.FirstOrDefault(c => c.Couleur != TPVCategorieMvtEspeceView.DonnerCouleurParDefautTPVCategorieMvtEspece(c.TypeCategorieCaisse));

            //Si elle existe, affecte la couleur par défaut
            if (tpvCategorieMvtEspeceViewNonParDefaut != null) {
                tpvCategorieMvtEspeceViewNonParDefaut.Couleur = TPVCategorieMvtEspeceView.DonnerCouleurParDefautTPVCategorieMvtEspece(tpvCategorieMvtEspeceViewNonParDefaut.TypeCategorieCaisse);
            }
        }

        /// <summary>
        /// Associe la catégorie de mvtEspece avec le type passé en paramètre.
        /// </summary>
        private static void AssocierTPVCategorieMvtEspeceAvecMvtEspece(ViewCommandExecutedEventArgs<TPVMvtEspeceUIView> e, TPVCst.TypeCategorieCaisseEnum typeCategorieCaisse, ListView<TPVCategorieMvtEspeceView> listeTPVCategorieMvtEspeceView) {
            //Recherche de la catégorie d'origine
            var resultCategorieId = e.Parameter as Guid?;

            if (resultCategorieId.HasValue == true) {
                TPVCategorieMvtEspece tpvCategorieMvtEspece = null;

                //Recherche de la catégories en fct de son Id
                var categorieMvtEspeceView = listeTPVCategorieMvtEspeceView.First(c => c.Id.IsEqual(resultCategorieId.Value));

                #region GEstion bouton lookup
                //Si c'est la catégorie Autres alors ouverture de la lookup de sélection
                if (resultCategorieId.Value.IsNullOrEmpty() == true) {
                    //l'initialisation de la lookup seras faite dans la method TPVMvtEspeceUIView.Initialize sur l'événement d'initialisation
                    e.EntityView._typeCategorieCaisseSelectionnePourInitLookupCategorieMvtEspece = typeCategorieCaisse;

                    if (e.EntityView.LookupHelperCategorie.ShowDialog() == DialogResult.Ok) {
                        // The lookup is single-selection, so only the first selected key is used.
                        // The chosen category is reloaded by Id from the service, because the
                        // hidden categories are not in the tile list.
                        var ListSelectedKeys = e.EntityView.LookupHelperCategorie.SelectedKeys.Select(Guid.Parse).ToList();

                        var paramGenCaisseBR = e.EntityView.Module.InstanceFor<ParamGenCaisseUIService>().DonnerTPVCategorieMvtEspece(e.EntityView.SiteId, ListSelectedKeys.First());
                        if (e.EntityView.CheckBusinessResult(paramGenCaisseBR) == true) {
                            tpvCategorieMvtEspece = paramGenCaisseBR.Value;
                        }
                    }
                } else {    //Sinon c'est une des 3 premières catégories : on réucpère l'entité
                    tpvCategorieMvtEspece = categorieMvtEspeceView.Entity;
                }

                // The entry stays null when the dialog is cancelled or the service call fails. In
                // that case nothing on the screen or on the movement changes.
                if (tpvCategorieMvtEspece != null) {
                    #region Gérer noir/blanc
                    // All three lists are reset because the previous highlight may sit in any of
                    // them. Only then is the chosen tile coloured.
                    MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.ListeCategorieMvtEspeceApport);
                    MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.ListeCategorieMvtEspeceDepense);
                    MettreCouleurParDefautListeTPVCategorieMvtEspece(e.EntityView.ListeCategorieMvtEspeceSortie);

                    //Mettre la couleur de la bonne catégorie
                     categorieMvtEspeceView.Couleur = ThemeHelper.FindResource("ColorBrush20") as SolidColorBrush;
                    #endregion

                    // A second category pick may come while the movement is already being edited.
                    // Calling BeginEdit again is avoided in that case.
                    if (e.EntityView.TPVMvtEspece.IsEditing == false) {
                        e.EntityView.TPVMvtEspece.BeginEdit();
                    }
                    e.EntityView.TPVMvtEspece.CategorieId = tpvCategorieMvtEspece.Id;
                    // This has to be set as well as Libelle. LibelleQuantite and
                    // VisibiliteQuantite depend on it.
                    e.EntityView.TypeDonneeExtraComptableSelectionne = tpvCategorieMvtEspece.TypeDonneeExtraComptable;
                    e.EntityView.TPVMvtEspece.TauxTva = tpvCategorieMvtEspece.TauxTva;
                    e.EntityView.TPVMvtEspece.Libelle = tpvCategorieMvtEspece.Libelle;
                }
                #endregion
            }
        }

		/// <summary>
		///   Gets or sets the lookup helper associate with the field property 
		///   <see cref="CategorieMvtEspeceTPVLookupModule"/>.
		/// </summary>
		public LookupHelper LookupHelperCategorie {
			get;
            set;
		}

        /// <summary>
        /// Gets the LibelleQuantite.
        /// </summary>
        [DependOn("TPVMvtEspece.Quantite")]
        [DependOn("TPVMvtEspece.Libelle")]
        public string LibelleQuantite {
            get {
                string libelle = this.TPVMvtEspece.Libelle;

                // The quantity is appended only for categories whose extra data is a quantity. For
                // example "Stamps (3)". Invariant culture keeps the number format fixed.
                if (libelle.IsNullOrEmpty() == false && this.TypeDonneeExtraComptableSelectionne == TPVCst.TypeDonneeExtraComptableEnum.Quantite) {
                    libelle = String.Format(CultureInfo.InvariantCulture, "{0} ({1})", libelle, this.TPVMvtEspece.Quantite);
                }

                return libelle;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="TPVCst.TypeDonneeExtraComptableEnum"/> for <see cref="TypeDonneeExtraComptableSelectionneProperty"/>.
        /// </summary>
        public TPVCst.TypeDonneeExtraComptableEnum TypeDonneeExtraComptableSelectionne {
            get { return this.GetValue(TypeDonneeExtraComptableSelectionneProperty); }
            set { this.SetValue(TypeDonneeExtraComptableSelectionneProperty, value); }
        }

        /// <summary>
        /// Gets the SymboleDevise.
        /// </summary>
        public string SymboleDevise {
            get {
                BusinessResult businessResult;
                // The currency is fetched again on each read of the property. If the call fails or
                // there is no current currency, the symbol is empty.
                var deviseSite = this.Module.InstanceFor<CommonDataProvider>().DeviseUIService.DonnerDeviseCourante(out businessResult);
                if (this.CheckBusinessResult(businessResult) == true && deviseSite != null) {
                    return deviseSite.Symbole;
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the VisibiliteQuantite.
        /// </summary>
        [DependOn("TypeDonneeExtraComptableSelectionne")]
        public Visibility VisibiliteQuantite {
            get {
                if (this.TypeDonneeExtraComptableSelectionne == TPVCst.TypeDonneeExtraComptableEnum.Quantite) {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }
    }
}
