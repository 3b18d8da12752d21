/*
 * Two forms are driven here: a picker for conditionings and a form for entering "MisesBt" records.
 * The picker receives an AppelChoixCondi through ParamChanged and lists the conditionings returned
 * by DonnerListeCondiLoge, sorted by volume. Each entry is pre-selected or disabled from the
 * caller's id lists. On an OK close, the picker writes the chosen ids back into that same
 * AppelChoixCondi, so the caller reads its result from the object it passed in. SaisieMisesBtForm
 * sets up its SaisieMisesBtModule, then hands its parameter to the module according to the
 * parameter's type.
 */
#region Entêtes

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using System.Xml.Serialization;
using Lanlavik.Data;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtCondiForm : UIFormGC
    {
        // Objet pour les tests d'ouverture de fenetres
        AppelChoixCondi ParamPourTestOuvertureFenetre;
        AppelChoixCondi appelChoixCondi;

        #region constructeurs

        /// <summary>
        /// Stores a default AppelChoixCondi and raises the test flag, so a later ParamChanged with
        /// a null parameter uses this object instead of casting null. The flag is turned off again
        /// once the list has been built.
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            this.ParamPourTestOuvertureFenetre = new AppelChoixCondi();
            this.EstTestOuvertureFenetreActif = true;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieMisesBtCondiForm()
        {
            InitializeComponent();
            this.ParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.SaisieMisesBtCondiForm_ParamChanged);
        }

        #endregion

        /// <summary>
        /// Serves as the list box's item source. Its elements are the objects whose IsSelected
        /// values are read back when the form closes.
        /// </summary>
        public List<CondiElement> CondiListe = new List<CondiElement>();

        private void SaisieMisesBtCondiForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Si on teste l'ouverture de fenetre
            if (e.Param == null && this.ParamPourTestOuvertureFenetre != null && this.EstTestOuvertureFenetreActif)
            {
                this.appelChoixCondi = this.ParamPourTestOuvertureFenetre;
            }
            else
            {
                this.appelChoixCondi = (AppelChoixCondi)e.Param;
            }
            
            ProduitDataProvider dataProvider = new ProduitDataProvider();
            BusinessResult result;

            IEnumerable<Conditionnement> listCondiLoge = dataProvider.ConditionnementUIService.DonnerListeCondiLoge(out result);
            // Entries appear in the order returned by TrierParVolume, and each gets a new
            // CondiElement that starts enabled.
            foreach (Conditionnement condi in dataProvider.ConditionnementUIService.TrierParVolume(listCondiLoge))
            {
                CondiElement condiElement = new CondiElement() { CondiId = condi.Id, LibCourt = condi.LibCourt, IsEnabled = true };

                // In test mode every entry is both selected and disabled. Otherwise an entry is
                // selected only when its id is in the caller's condiExistant list.
                if (e.Param == null && this.ParamPourTestOuvertureFenetre != null && this.EstTestOuvertureFenetreActif)
                {
                    condiElement.IsSelected = true;
                }
                else if (this.appelChoixCondi.condiExistant.IndexOf(condi.Id) != -1)
                {
                    condiElement.IsSelected = true;
                }

                if (e.Param == null && this.ParamPourTestOuvertureFenetre != null && this.EstTestOuvertureFenetreActif)
                {
                    condiElement.IsEnabled = false;
                }

                // This check runs in every mode, after selection has been set. An entry listed in
                // condiDisabled, or one whose Volume is zero, becomes read-only but keeps its
                // selection. For example, a zero-volume conditioning found in condiExistant is
                // shown selected and cannot be unticked.
                if (this.appelChoixCondi.condiDisabled.IndexOf(condi.Id) != -1 || condi.Volume == decimal.Zero)
                {
                    condiElement.IsEnabled = false;
                }

                this.CondiListe.Add(condiElement);

            }

            this.xListBoxCondi.ItemsSource = CondiListe;
            this.xListBoxCondi.Focus();
            this.EstTestOuvertureFenetreActif = false;

        }
        /// <summary>
        /// Bound as a list box item. IsEnabled controls whether the user can change IsSelected.
        /// </summary>
        public class CondiElement
        {
            public Guid CondiId { get; set; }
            public string LibCourt { get; set; }

            public bool IsEnabled { get; set; }
            public bool IsSelected { get; set; }
        }

        #region Evenements

        /// <summary>
        /// The caller's list is rewritten only when the dialog ends with Ok. In that case
        /// condiExistant is cleared and refilled with the selected ids in display order. Any other
        /// result leaves it as it was passed in.
        /// </summary>
        private void UIForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DialogResult == Windows.DialogResult.Ok)
            {
                appelChoixCondi.condiExistant.Clear();
                foreach (CondiElement condiElement in xListBoxCondi.Items)
                {
                    if (condiElement.IsSelected)
                        appelChoixCondi.condiExistant.Add(condiElement.CondiId);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Passed to the picker and read back after it closes. condiExistant holds the pre-selected ids
    /// going in and the chosen ids coming out. condiDisabled is only read.
    /// </summary>
    public class AppelChoixCondi
    {
        public bool EstModifie = false;

        public List<Guid> condiExistant = new List<Guid>();
        public List<Guid> condiDisabled = new List<Guid>();
    }

    public partial class SaisieMisesBtForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new SaisieMisesBtModule();
        }
        
        /// <summary>
        /// Hides the base Module property and casts the stored InternalModule to
        /// SaisieMisesBtModule.
        /// </summary>
        public new SaisieMisesBtModule Module
        {
            get
            {
                return (SaisieMisesBtModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }
        
        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public SaisieMisesBtForm()
        {
            InitializeComponent();
            // Must run before the next lines, because they dereference Module.
            this.InitializeModule();
            this.xListeNavigation.DataContext = this.Module.Manager.ListeNavigation;

            this.Module.lkProduitUtilise = xLkProduitUtilise;

        }

        #endregion

        #region Evenements

        /// <summary>
        /// Retourne False pour ne pas afficher les scrollBars de la fenêtre
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The flag is set before base.OnClosing so the module sees it during closing. It is
            // cleared again if closing is cancelled, so the module does not stay marked as
            // closing.
            this.Module.EnFermeture = true;
            base.OnClosing(e);
            if (e.Cancel)
            {
                this.Module.EnFermeture = false;
            }

        }
        #endregion

        /// <summary>
        /// A Guid opens an existing record. A ParamMisesBtUI opens by id when in consultation, and
        /// otherwise must be a ParamMisesBtOrdreFabricationUI or the cast throws. An intervention
        /// parameter starts entry from a tank inventory. A null parameter, or one of any other
        /// type, does nothing.
        /// </summary>
        private void UIFormGC_PrepareParamChanged(object sender, Windows.ParamChangeEventArgs e)
        {
            if (e.Param != null)
            {
                Object param = e.Param;
                if (param is Guid)
                {

                    Module.OuvrirMisesBtParId((Guid)param);

                }

                else if (e.Param is ParamMisesBtUI)
                {
                    if (((ParamMisesBtUI)param).EstEnConsultation)
                    {
                        Module.OuvrirMisesBtParId(((ParamMisesBtUI)param).MiseBtId);
                    }
                    else
                    {
                        ParamMisesBtOrdreFabricationUI paramSaisiMisesBtSansCuve = (ParamMisesBtOrdreFabricationUI)e.Param;
                        Module.SaisieDepuisOrdreFabrication(paramSaisiMisesBtSansCuve);
                    }
                }
                else if (e.Param is Lanlavik.GC.Cuverie.Interventions.ParamSaisieInterventionUI)
                {
                    Lanlavik.GC.Cuverie.Interventions.ParamSaisieInterventionUI paramInventaireCuve = param as Lanlavik.GC.Cuverie.Interventions.ParamSaisieInterventionUI;

                    Module.SaisieDepuisInventaireCuve(paramInventaireCuve);

                }



            }
        }


    }
}
