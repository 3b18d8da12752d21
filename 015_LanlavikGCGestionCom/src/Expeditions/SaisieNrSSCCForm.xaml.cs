/*
 * Dialog that lists the SSCC numbers of parcels or pallets passed in through a
 * ParamAfficherListeSSCC. When the parameter arrives, the identities are deep-copied and
 * SSCCRules.DonnerNrSSCC recomputes each copy's SSCC from the EDI settings. The grid then shows
 * the copies ordered by Nr. LibelleNr is a two-way dependency property, bound through the
 * DataContext set in the constructor, that labels the number column for either parcels or pallets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.GC.GestionCom.Expeditions.SaisieNrSSCC;
using Lanlavik.Windows;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieNrSSCCForm : Lanlavik.Progiciel.Windows.UIForm
    {
        public SaisieNrSSCCForm()
        {
            InitializeComponent();
            // The XAML bindings to LibelleNr depend on the form itself being the panel's
            // DataContext.
            xDockPanelPrincipal.DataContext = this;
            PrepareParamChanged += SaisieNrSSCCForm_PrepareParamChanged;
        }
        #region Evenements

        /// <summary>
        /// PrepareParamChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieNrSSCCForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter leaves the grid and label as they are.
            ParamAfficherListeSSCC paramSaisieNrSSCC = (ParamAfficherListeSSCC)e.Param;
            if (paramSaisieNrSSCC != null)
            {
                #region Si il y a des colis en paramètre
                // Parcels take precedence: the pallet list is used only when there are no parcels,
                // and if both lists are empty the grid gets no source.
                if (paramSaisieNrSSCC.ColisIdentites != null && paramSaisieNrSSCC.ColisIdentites.Any())
                {

                    // Working on deep copies keeps the caller's identities unchanged while their
                    // SSCC is rewritten for display.
                    List<ColisIdentite> identitesColis = CloneableManager.DeepCopy(paramSaisieNrSSCC.ColisIdentites);
                    foreach (ColisIdentite item in identitesColis)
                    {
                        item.SSCC = SSCCRules.DonnerNrSSCC(paramSaisieNrSSCC.ParametresEdi, item.SSCC);
                    }
                    xEDGNrSSCC.ItemsSource = identitesColis.OrderBy(cl => cl.Nr);
                    LibelleNr = ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.NrColis");
                }
                #endregion
                #region Si il y a des palettes en paramètre
                else if (paramSaisieNrSSCC.PalettesIdentites != null && paramSaisieNrSSCC.PalettesIdentites.Any())
                {

                    List<PaletteIdentite> identitesPalettes = CloneableManager.DeepCopy(paramSaisieNrSSCC.PalettesIdentites);

                    foreach (PaletteIdentite item in identitesPalettes)
                    {
                        item.SSCC = SSCCRules.DonnerNrSSCC(paramSaisieNrSSCC.ParametresEdi, item.SSCC);
                    }
                    // The label resource follows the list shown, so the number column is labelled
                    // for pallets here and for parcels in the branch above.
                    xEDGNrSSCC.ItemsSource = identitesPalettes.OrderBy(pl => pl.Nr);
                    LibelleNr = ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieExpeditionForm.NrPalette");
                }
                #endregion
            }
        }
        #endregion
        #region Propriétés
        public static readonly DependencyProperty LibelleNrProperty = DependencyProperty.Register("LibelleNr", typeof(string), typeof(SaisieNrSSCCForm), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Libellé du numéro
        /// </summary>
        public string LibelleNr
        {
            get
            {
                return (string)GetValue(LibelleNrProperty);
            }
            set
            {
                SetValue(LibelleNrProperty, value);
            }
        }
        #endregion
    }
    /// <summary>
    /// Paramètre pour afficher la liste des colis
    /// </summary>
    public class ParamAfficherListeSSCC
    {
        /// <summary>
        /// Both lists start empty and have private setters, so callers fill them through the
        /// getters and never receive null.
        /// </summary>
        private List<PaletteIdentite> _palettesIdentites = new List<PaletteIdentite>();
        public List<PaletteIdentite> PalettesIdentites
        {
            get { return _palettesIdentites; }
            private set { _palettesIdentites = value; }
        }
        private List<ColisIdentite> _colisIdenties = new List<ColisIdentite>();
        public List<ColisIdentite> ColisIdentites
        {
            get { return _colisIdenties; }
            private set { _colisIdenties = value; }
        }
        public ParamEDISociete ParametresEdi { get; set; }

        public ParamAfficherListeSSCC()
        { }
    }
}
