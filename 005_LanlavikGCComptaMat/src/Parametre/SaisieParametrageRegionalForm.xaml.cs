/*
 * Code-behind for the WPF form that edits regional settings for fiscal warehouses. The constructor
 * creates the module, binds the warehouse navigation list and subscribes to load, lookup and
 * parameter events. When parameters arrive, PrepareParamChanged first rebuilds the
 * article-characteristic context menu and the code-insertion buttons from two services.
 * ParamChanged then moves to the requested warehouse or opens the entry from the DRM flow, and
 * puts the current settings into edit mode. The text boxes for the centilisation summary keep
 * their caret positions on the entity and block keystrokes that would leave the caret somewhere
 * the rules do not allow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class SaisieParametrageRegionalForm : UIFormGC
    {
        /// <summary>
        /// Must run before anything reads Module, since the Module getter only casts whatever is
        /// stored in InternalModule.
        /// </summary>
        private void InitializeModule()
        {
            Module = new SaisieParametrageRegionalModule();
        }

        /// <summary>
        /// Hides the base Module with a typed view of the same InternalModule storage, so setting
        /// it here also sets the base module.
        /// </summary>
        public new SaisieParametrageRegionalModule Module
        {
            // A direct cast, so a module of another type stored in InternalModule throws
            // InvalidCastException here rather than giving null.
            get { return (SaisieParametrageRegionalModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        public SaisieParametrageRegionalForm()
        {
            InitializeComponent();
            // The module is created after InitializeComponent but before the binding below,
            // because Module.Manager is read right away.
            InitializeModule();

            // ---------------------------------
            // 1 - Bindings
            xUCListeEntrFisc.DataContext = Module.Manager.ListeNavigation;

            Loaded += SaisieParametrageRegionalForm_Loaded;
            // Lets the form set the load type of the regional-settings lookup each time that
            // lookup initialises.
            ParamRegionLookupModule.LookupEvents[LkParamRegion].Initialize += SaisieParametrageRegionalForm_Initialize;

            // ParamChanged
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(this.SaisieParametrageRegionalForm_PrepareParamChanged);
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(this.SaisieParametrageRegionalForm_ParamChanged);
        }

        /// <summary>Se produit pour passer les paramètres</summary>
        /// e : De type <see cref="T:ParamChangeEventArgs" /> / e.Param : de type <see cref="T:Guid" /> ou <see cref="T:ParametreCst.ArgumentsOuvertureFenetreParametreRegional" />
        private void SaisieParametrageRegionalForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter changes nothing; any non-null parameter ends with the current
            // settings put into edit mode and EstDematDRM set to true, even if it is neither a
            // Guid nor the DRM arguments type.
            if (e.Param != null)
            {
                // The "as Guid?" cast gives null for any other type, so GuidHelper.IsNullOrEmpty
                // routes both non-Guid values and the empty Guid to the else branch.
                var guidEntrFisc = e.Param as Guid?;
                if (!GuidHelper.IsNullOrEmpty(guidEntrFisc))
                {
                    // On lance le processus de navigation parmi les établissements fiscaux (ConcernerParNavigate d'un hyperlien).
                    Module.Manager.ListeNavigation.MoveToEntrepot(guidEntrFisc);
                    // Opening on a warehouse also selects the electronic administrative documents
                    // tab.
                    Module.OngletSelectionne = ParametreCst.OngletParametreRegionalSelectionne.DocAdminisElec;
                }
                else
                {
                    // Only reached when the parameter is not a usable Guid; a value of any other
                    // type is ignored here.
                    var argsOuvertureFenetreParam = e.Param as ParametreCst.ArgumentsOuvertureFenetreParametreRegional;
                    if (argsOuvertureFenetreParam != null)
                    {
                        // On lance le processus d'ouverture depuis MonitoringDRM
                        Module.OuvrirSaisieDepuisImpressionDRM(argsOuvertureFenetreParam);
                    }
                }
                // BeginEdit comes before the assignment so the EstDematDRM change is made inside
                // the edit session.
                Module.CurrentItem.ParamEntrFisc.BeginEdit();
                Module.CurrentItem.ParamEntrFisc.EstDematDRM = true;
            }
        }

        public override bool IsScrollableDefault
        {
            // The default scroll behaviour is simply whatever the base IsScrollable reports.
            get { return base.IsScrollable; }
        }

        private void SaisieParametrageRegionalForm_Initialize(object sender, InitializeLookupModuleEventArgs<ParamRegionLookupFilter> e)
        {
            //On ne doit pas proposer le chargement d'un paramètre régional personnalisé en Espagne.
            //Dans ce cas, le type de chargement est passé à SansRegionPerso dans le paramétrage du Lookup Paramètre Régional.
            if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
            {
                // Spanish application context: the lookup is loaded without custom regional
                // settings.
                e.Params.TypeChgt = ParametreCst.TypeChgtLkParamRegion.SansRegionPerso;
            }
            else
            {
                // Every other context also offers custom regional settings in the lookup.
                e.Params.TypeChgt = ParametreCst.TypeChgtLkParamRegion.AvecRegionPerso;
            }
        }

        /// <summary>
        /// Se produit quand la page est chargée
        /// </summary>
        private void SaisieParametrageRegionalForm_Loaded(object sender, RoutedEventArgs e)
        {
            // The warehouse check runs only when the module has no current entity yet.
            if (this.Module.CurrentEntity == null)
            {
                // On interdit l'ouverture de la saisie des paramètres si aucun entrepôt n'est défini
                BusinessResult br;

                IEnumerable<EntrFisc> listeEntrepot = this.Module.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerListe(out br);
                // Raises any failure from the list call before the emptiness test is made.
                this.Module.ThrowBusinessResult(br);

                if (listeEntrepot.IsNullOrEmpty())
                {
                    // With no warehouse in the file, the user is warned and the form closes
                    // instead of showing an empty entry.
                    DialogBox.Warning(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.AucunEntrFiscDansDossier"));
                    this.Close();
                }
            }
        }

        private void Click_Consulter(object sender, RoutedEventArgs e)
        {
            // Builds the ParamRegion from the current view, using the warehouse's declarant status
            // for the conversion.
            ParamRegion paramRegionSelectionne = Module.CurrentItem.ParametrageRegional.SynchroParamRegionViewVersParamRegion(Module.CurrentItem.EntrFisc.StatutDeclarant);

            // Opens the modal with the selected settings, the warehouse id and the current
            // EstDematDRM value.
            var res = UIFormProxy<SaisieParametresRegionauxFormProxy>.Instance.AfficherSaisieModale(
                paramRegionSelectionne, Module.CurrentItem.EntrFisc.Id, Module.CurrentItem.ParamEntrFisc.EstDematDRM.Value);

            // The detail is refreshed only for custom settings (EstParamRegionLanlavik false), and
            // only when the user confirms with Valider.
            if (!paramRegionSelectionne.EstParamRegionLanlavik && res == DialogResult.Valider)
            {
                Module.MAJDetailParametragePersonnalise(paramRegionSelectionne.Id);
            }
        }

        private void LkParamRegion_Commited(object sender, EventArgs e)
        {
            // The lookup key is taken as a string id; a key of another type would throw
            // InvalidCastException at this cast.
            string idParamRegion = (string)LkParamRegion.SelectedKey;
            Module.ChargerParametreRegionalParId(idParamRegion);
        }

        /// <summary>
        /// Gère les actions des flèches pour la zone Nb exemplaires DAA
        /// </summary>
        private void xNbExemplaireDAA_Increment(object sender, IncrementRoutedEventArgs e)
        {
            // Boutton Haut
            if (e.Action == GradualAction.Increment)
            {
                // Si c'est négatif on sort
                if (Module.CurrentItem.ParamEntrFisc.NbExemplaireDAA <= 0)
                    e.Handled = true;
                else
                    Module.CurrentItem.ParamEntrFisc.NbExemplaireDAA = Module.CurrentItem.ParamEntrFisc.NbExemplaireDAA - 1;
            }
            // Bouton Bas
            if (e.Action == GradualAction.Decrement)
            {
                // The Decrement action adds one to the DAA copy count; the Increment branch above
                // only subtracts when the count is above zero, so it never goes below zero.
                Module.CurrentItem.ParamEntrFisc.NbExemplaireDAA = Module.CurrentItem.ParamEntrFisc.NbExemplaireDAA + 1;
            }
        }

        /// <summary>
        /// Gère les actions des flèches pour la zone Nb exemplaires DSA
        /// </summary>
        private void NbExemplaireDSA_Increment(object sender, IncrementRoutedEventArgs e)
        {
            // Boutton Haut
            if (e.Action == GradualAction.Increment)
            {
                // Si c'est négatif on sort
                if (Module.CurrentItem.ParamEntrFisc.NbExemplaireDSA <= 0)
                    e.Handled = true;
                else
                    Module.CurrentItem.ParamEntrFisc.NbExemplaireDSA = Module.CurrentItem.ParamEntrFisc.NbExemplaireDSA - 1;
            }
            // Bouton Bas
            if (e.Action == GradualAction.Decrement)
            {
                // Same rule for the DSA copy count: Decrement adds one, and Increment subtracts
                // only while the count is above zero.
                Module.CurrentItem.ParamEntrFisc.NbExemplaireDSA = Module.CurrentItem.ParamEntrFisc.NbExemplaireDSA + 1;
            }
        }
        #region Caractéristique article

        private void xCaracArticle_Click(object sender, RoutedEventArgs e)
        {
            // The menu opens only if the sender is an ExtendedButton that already has a context
            // menu.
            ExtendedButton button = sender as ExtendedButton;
            if (button != null && button.ContextMenu != null)
            {
                button.ContextMenu.IsOpen = true;
                // Anchors the opened menu on the clicked button.
                button.ContextMenu.PlacementTarget = button;
            }
        }
        #endregion

        #region Resumé centilisation

        /// <summary>
        /// Positionne le focus dans le détail
        /// </summary>
        /// <param name="position"> : Position du cursor</param>
        public void SetFocusDetail(int position)
        {
            // The caret is placed before focus is given, so the text box shows the requested
            // position when it becomes active.
            xDetailResumCenti.CaretIndex = position;
            xDetailResumCenti.Focus();
        }

        /// <summary>
        /// Positionne le focus dans la ligne
        /// </summary>
        /// <param name="position"> : Position du cursor</param>
        public void SetFocusLigne(int position)
        {
            // Same order as SetFocusDetail: caret first, then focus.
            xLigneResumCenti.CaretIndex = position;
            xLigneResumCenti.Focus();
        }

        /// <summary>
        /// Récupérère la position du focus dans le détail
        /// </summary>
        private void xDetailResumCenti_LostFocus(object sender, RoutedEventArgs e)
        {
            // Other senders are ignored.
            var control = sender as ExtendedTextBox;
            if (control != null)
            {
                // Keeps the caret index on the entity so the detail position is still known after
                // the text box loses focus.
                Module.CurrentItem.ParamEntrFisc.FocusDetail = control.CaretIndex;
            }
        }

        /// <summary>
        /// Récupérère la position du focus dans la ligne
        /// </summary>
        private void xLigneResumCenti_LostFocus(object sender, RoutedEventArgs e)
        {
            var control = sender as ExtendedTextBox;
            if (control != null)
            {
                // Keeps the line text box's caret index on the entity in the same way.
                Module.CurrentItem.ParamEntrFisc.FocusLigne = control.CaretIndex;
            }
        }

        /// <summary>
        /// Sécurise le positionnement du curseur dans le détail
        /// </summary>
        private void xDetailResumCenti_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The key is swallowed whenever the rules reject the current caret position.
            e.Handled = !VerificationPositionnerDansBalise(sender);

        }

        /// <summary>
        /// Sécurise le positionnement du curseur dans la ligne
        /// </summary>
        private void xLigneResumCenti_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Applies the same caret check as the detail box.
            e.Handled = !VerificationPositionnerDansBalise(sender);
        }

        /// <summary>
        /// Détermine si le positionnement du curseur est correct ou non (si habréviation proposée)
        /// </summary>
        private static bool VerificationPositionnerDansBalise(object sender)
        {
            // Defaults to true, which lets the key through unless the rules say otherwise.
            bool resultat = true;

            var control = sender as ExtendedTextBox;
            // ParamEntrFiscRules.VerifierPositionFocus decides from the box's text and caret index
            // whether the position is allowed.
            if (sender != null)
                resultat = ParamEntrFiscRules.VerifierPositionFocus(control.Text, control.CaretIndex);

            return resultat;
        }
        #endregion

        #region Chargement Caractéristique Article

        private void SaisieParametrageRegionalForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A new menu on every parameter change keeps items from earlier loads from piling up.
            xCaracArticle.ContextMenu = new ContextMenu();

            BusinessResult br;
            List<LibImprTitreMvt> listLibImprTitreMvt = ChargementCompoCode(out br);
            // The buttons are only updated when both loads succeeded and a list came back.
            if (br.IsSuccess && listLibImprTitreMvt != null)
            {
                //On le remonte à l'utilisateur:
                foreach (LibImprTitreMvt libImprTitreMvt in listLibImprTitreMvt)
                {
                    // Ids are matched case-insensitively; each matched entry sets the insertion
                    // code (Code) as the command parameter and the display text (Resource) as the
                    // content.
                    if (string.Equals(libImprTitreMvt.Id, ParametreCst.CodeLibImpr.NbBouteille, StringComparison.OrdinalIgnoreCase))
                    {
                        // The bottle-count entry feeds two buttons, one for the detail and one for
                        // the line.
                        this.xNbBouteilleDetail.CommandParameter = libImprTitreMvt.Code;
                        this.xNbBouteilleLigne.CommandParameter = libImprTitreMvt.Code;
                        this.xNbBouteilleDetail.Content = libImprTitreMvt.Resource;
                        this.xNbBouteilleLigne.Content = libImprTitreMvt.Resource;

                    }
                    else if (string.Equals(libImprTitreMvt.Id, ParametreCst.CodeLibImpr.NbColis, StringComparison.OrdinalIgnoreCase))
                    {
                        this.xNbColis.CommandParameter = libImprTitreMvt.Code;
                        this.xNbColis.Content = libImprTitreMvt.Resource;
                    }
                    else if (string.Equals(libImprTitreMvt.Id, ParametreCst.CodeLibImpr.NomenclatureUE, StringComparison.OrdinalIgnoreCase))
                    {
                        this.xNomenclature.CommandParameter = libImprTitreMvt.Code;
                        this.xNomenclature.Content = libImprTitreMvt.Resource;
                    }
                    else if (string.Equals(libImprTitreMvt.Id, ParametreCst.CodeLibImpr.Centilisation, StringComparison.OrdinalIgnoreCase))
                    {
                        this.xCentilisation.CommandParameter = libImprTitreMvt.Code;
                        this.xCentilisation.Content = libImprTitreMvt.Resource;
                    }
                }
            }

            // Raises any failure left in the merged result once the buttons have been handled.
            Module.ThrowBusinessResult(br);
        }

        /// <summary>
        /// Menu order is fixed: the degree item goes in first at index 0, then the characteristics
        /// header at index 1, which AffecterCompoCode depends on.
        /// </summary>
        private List<LibImprTitreMvt> ChargementCompoCode(out BusinessResult br)
        {
            // On vide le menu
            this.xCaracArticle.ContextMenu.Items.Clear();
            // Starts a fresh result and merges both sub-results into it, so a failure from either
            // call shows up in br.
            br = new BusinessResult();
            BusinessResult brLib;
            List<LibImprTitreMvt> listLibImprTitreMvt = AffecterListeLibelle(out brLib);
            // The degree item is already added at this point, so it sits at index 0 before the
            // code composition entries.
            br.Merge(brLib);
            BusinessResult brCode;
            // The code composition runs even if the label load failed; both results are reported
            // together just after.
            AffecterCompoCode(out brCode);
            br.Merge(brCode);
            //Si un des deux appels a généré une erreur on renvoie une erreur:
            //Evite aussi de matraquer le serveur s'il n'est pas joignable
            Module.ThrowBusinessResult(br);
            // Only reached when ThrowBusinessResult did not raise on the merged result.
            return listLibImprTitreMvt;
        }

        private List<LibImprTitreMvt> AffecterListeLibelle(out BusinessResult brLib)
        {
            // Gets the labels through the cached UI service for LibImprTitreMvt and copies them
            // into a list.
            List<LibImprTitreMvt> listLibImprTitreMvt = Module.InstanceFor<LibImprTitreMvtUIService>(UIAncServiceCacheBase<LibImprTitreMvtUIService, String, LibImprTitreMvt>.DefaultDescription)
                                                                                                                          .DonnerListe(out brLib).ToList();
            // The list must hold an entry whose Id matches Degre exactly (case-sensitive); First
            // throws InvalidOperationException if none is found.
            this.xCaracArticle.ContextMenu.Items.Add(new MenuItem
                                                            {
                                                                Header = listLibImprTitreMvt.First(c => string.Equals(c.Id, ParametreCst.CodeLibImpr.Degre, StringComparison.Ordinal)).Resource,
                                                                Command = SaisieParametrageRegionalModule.CaracProduit,
                                                                CommandParameter = listLibImprTitreMvt.First(c => string.Equals(c.Id, ParametreCst.CodeLibImpr.Degre, StringComparison.Ordinal)).Code
                                                            });
            // The same list is returned so PrepareParamChanged can fill the buttons without
            // loading it again.
            return listLibImprTitreMvt;
        }

        private void AffecterCompoCode(out BusinessResult brCode)
        {
            // Gets the code composition elements from the service provider; its result is passed
            // back through brCode.
            List<CompoCodeElement> listeCompoCode = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out brCode);
            // The characteristics header is added only on success with at least one element;
            // otherwise the menu keeps just the degree item.
            if (brCode.IsSuccess && listeCompoCode != null && listeCompoCode.Count > 0)
            {
                // This header becomes Items[1] because the degree item is already at index 0.
                this.xCaracArticle.ContextMenu.Items.Add(new MenuItem
                {
                    Header = ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.Caracteristiques"),
                });
                // Ajout des libellés
                foreach (CompoCodeElement compoCodeElement in listeCompoCode)
                {
                    // Ajout l'élément
                    (this.xCaracArticle.ContextMenu.Items[1] as MenuItem).Items.Add(new MenuItem
                    {
                        Header = compoCodeElement.Libelle,
                        Command = SaisieParametrageRegionalModule.CaracProduit,
                        CommandParameter = compoCodeElement.Libelle
                    });
                }
            }
        }

        #endregion
    }
}
