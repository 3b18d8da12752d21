/*
 * Code-behind for the supplier entry form: it creates a SaisieFournisseurModule, registers itself
 * with that module as its ISaisieClientFournisseurModule, and turns each parameter received
 * through ParamChanged into module state such as the opening section, the supplier code or id, the
 * current item and which navigation parts are shown. The interface methods then look up named
 * child controls in the form's content (billing and contact coordinates, the GRC relations list)
 * and forward focus, export, copy and print requests to them, doing nothing when a control is not
 * found.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.Windows.Input;
using Lanlavik.Rights;
using Lanlavik.GC.GestionCom;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Interaction logic for SaisieFournisseurForm.xaml
    /// </summary>
    public partial class SaisieFournisseurForm : UIFormGC, ISaisieClientFournisseurModule
    {
        /// <summary>
        /// Module associé au formulaire.
        /// </summary>
        public new SaisieFournisseurModule Module
        {
            // The cast returns the typed module held in the base InternalModule; a module of any
            // other type would make this getter throw InvalidCastException.
            get { return (SaisieFournisseurModule)InternalModule; }
            set { InternalModule = value; }
        }

        private void InitializeModule()
        {
            Module = new SaisieFournisseurModule();
        }
        
        /// <summary> Constructeur par défaut </summary>
        public SaisieFournisseurForm()
        {
            // Order matters: the module is created before the form is assigned to its
            // SaisieClientFournisseur and before the parameter handler that writes to Module is
            // attached.
            this.InitializeComponent();

            InitializeModule();
            
            this.Module.SaisieClientFournisseur = this;

            this.ParamChanged += (s, p) =>
            {
                // A null parameter leaves the module unchanged.
                if (p.Param != null)
                {
                    if (p.Param is ParamClientFournisseurUI)
                    {
                        ParamClientFournisseurUI param = (ParamClientFournisseurUI)p.Param;
                    
                        // The opening section is replaced only when one is supplied, whereas
                        // CodeFournisseur below is always overwritten by CodeTiers, even when that
                        // is null.
                        if (param.ClientFournisseurSection != null)
                        {
                            this.Module.NoeudOuverture = param.ClientFournisseurSection;
                        }

                        Module.CodeFournisseur = param.CodeTiers;


                        // When an item is supplied the manager moves to it; opening from an
                        // external file import then gives the code only Read visibility on the
                        // current item.
                        if (param.ClientFournisseurUI != null)
                        {
                            Module.Manager.MoveCurrentTo(param.ClientFournisseurUI);

                            Module.AppelDepuisImportFichierExterne = param.OuvertureDepuisImportTiers;

                            if (Module.AppelDepuisImportFichierExterne)
                                Module.CurrentItem.VisibiliteCode = RightType.Read;
                        }

                        Module.EnSaisieRapide = param.EstModeRapide;
                        // Navigator and context menu are switched together:
                        // NePasAfficherNavigateur true collapses both, false makes both visible.
                        if (param.NePasAfficherNavigateur)
                        {
                            Module.NePasAfficherNavigateur = Visibility.Collapsed;
                            Module.NePasAfficherContextMenu = Visibility.Collapsed;
                        }
                        else
                        {
                            Module.NePasAfficherNavigateur = Visibility.Visible;
                            Module.NePasAfficherContextMenu = Visibility.Visible;
                        }
                    }
                    else
                    {
                        Guid clientFournisseurId;
                        // Any other parameter is read as text: a string in Guid format sets
                        // FournisseurId, while text that does not parse is ignored without error.
                        if (Guid.TryParse(p.Param.ToString(), out clientFournisseurId))
                            Module.FournisseurId = clientFournisseurId;
                    }
                }
            };
        }

        /// <summary>
        /// Gère si les vues enfants classes sont defaut scrollables.
        /// <br>Cadre utilisation fiche saisie client et fournisseur</br>
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #region methodes ISaisieClientFournisseurModule

        /// <summary>
        /// Met le focus sur la zone de saisie du nom ou de la dénomination du fournisseur en cours de saisie,<br/>
        /// puis sur le nom du contact.
        /// </summary>
        public void MettreFocusSurCode()
        {
            // The two lookups run independently: a missing billing control does not stop the
            // contact name from receiving focus afterwards, and which billing field gets focus
            // depends on the current item's TypeDenomination.
            CoordonneesFacturationControl coordonneesFacturation = this.xFournisseurContentControl.TrouverElementParNom<CoordonneesFacturationControl>("xCoordonneesFacturation");
            if (coordonneesFacturation != null)
                coordonneesFacturation.DonnerFocusSurNomOuDenomination(Module.CurrentItem.TypeDenomination);

            CoordonneesContactsControl coordonneesContacts = this.xFournisseurContentControl.TrouverElementParNom<CoordonneesContactsControl>("xCoordonneesContacts");
            if (coordonneesContacts != null)
                coordonneesContacts.DonnerFocusSurNom();
        }

        /// <summary>
        /// Exporter La liste des GRF dans excel CanExecute
        /// </summary>
        public bool ExporterContenuListeDansExcelCanExecute
        {
            get
            {
                // The relations control is looked up again on each read rather than kept, so the
                // result is false whenever it is absent from the content, and otherwise whatever
                // that control reports.
                var relationGrc = this.xFournisseurContentControl.TrouverElementParNom<RelationsGRCControl>("xGRCRelations");
                return relationGrc != null && relationGrc.ExporterContenuListeDansExcelCanExecute;
            }
        }
        
        /// <summary>
        /// Exporter La liste des GRF dans excel
        /// </summary>
        public void ExporterContenuListeDansExcel()
        {
            var relationGrc = this.xFournisseurContentControl.TrouverElementParNom<RelationsGRCControl>("xGRCRelations");
            if (relationGrc != null)
                relationGrc.ExporterContenuListeDansExcel();
        }

        /// <summary>
        /// Copier la liste dans le presse papiers
        /// </summary>
        public void CopierListeDansPressePapiers()
        {
            var relationGrc = this.xFournisseurContentControl.TrouverElementParNom<RelationsGRCControl>("xGRCRelations");
            if (relationGrc != null)
                relationGrc.CopierListeDansPressePapiers();
        }
        
        /// <summary>
        /// Imprimer la liste GRC
        /// </summary>
        public void ImprimerListe()
        {
            // Prints using the current item's Code; like the export and copy methods, this does
            // nothing when xGRCRelations is not found.
            var relationGrc = this.xFournisseurContentControl.TrouverElementParNom<RelationsGRCControl>("xGRCRelations");
            if (relationGrc != null)
                relationGrc.ImprimerListe(Module.CurrentItem.Code);
        }
        #endregion

    }
}
