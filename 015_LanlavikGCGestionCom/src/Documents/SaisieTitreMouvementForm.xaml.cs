using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Interop;
using Lanlavik.Windows.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe permettant de récupérer l’entrepôt fiscal de l’expéditeur et son 
    /// numéro d’accise associé à là prochaine titre de mouvement 
    /// a partir du numero d'accise de l'entrepot de l'utilisateur courant
    /// </summary>
    public class EntrFiscNumeroAccise
    {
        /// <summary>
        /// Id of the consignor's tax warehouse for the next movement document.
        /// </summary>
        public Guid EntrFiscId { get; set; }
        /// <summary>
        /// Excise number associated with that warehouse.
        /// </summary>
        public string NrAcciseAssocie { get; set; }
    }


    /// <summary>
    /// Logique interne de SaisieTitreMouvement.xaml
    /// </summary>
    public partial class SaisieTitreMouvementForm : UIFormGC
    {
        #region private methods

        void InitializeModule()
        {
            this.Module = new SaisieTitreMouvementModule();
        }

        /// <summary>
        /// Module qui décrit le controller du form de la liste.
        /// </summary>
        public new SaisieTitreMouvementModule Module
        {
            // Module is a typed view over InternalModule; the cast fails if InternalModule holds
            // another module type.
            get { return (SaisieTitreMouvementModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        private void Initialiser()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // The list control is bound to the manager's navigation list, which the parameter
            // handler later fills with document ids.
            this.xUC.DataContext = Module.Manager.ListeNavigation;
            Closed += SaisieTitreMouvementForm_Closed;
            Closing += SaisieTitreMouvementForm_Closing;
        }

        /// <summary>
        /// Nettoyage des fichiers temporaires avant fermeture du module
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieTitreMouvementForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled whenever the module reports that the generated DTI files could
            // not all be deleted, so the window stays open until that cleanup succeeds.
            e.Cancel = !this.Module.SupprimerFichiersDTIGeneres();
        }
        #endregion private methods

        #region Constructeurs
        /// <summary>
        /// Constructeur nominal
        /// </summary>
        public SaisieTitreMouvementForm()
        {
            Initialiser();

            // Only this constructor sets the shared entry-state flag; the modal constructors leave
            // it untouched, which matches the check in SaisieTitreMouvementForm_Closed.
            InfosAppliUIContext.DefaultContext.ModifierEtatSaisieTitreMvt(true);

            PrepareParamChanged += SaisieTitreMouvementForm_PrepareParamChanged;
        }

        private void SaisieTitreMouvementForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null or non-ParamTitreMouvement parameter is ignored by this block.
            if (e.Param != null && e.Param is ParamTitreMouvement)
            {
                ParamTitreMouvement ParamsTitreMvt = (ParamTitreMouvement)e.Param;
                // A fresh list is assigned before AddRange, so ids from an earlier parameter
                // change are dropped rather than appended to.
                this.Module.Manager.ListeNavigation.ListeTitreMouvementId = new List<Guid>();
                this.Module.Manager.ListeNavigation.ListeTitreMouvementId.AddRange(ParamsTitreMvt.ListeTitreMvtId);
                this.Module.EstOuvertDepuisExpedition = ParamsTitreMvt.EstAppeleDepuisExpedition;
                if (ParamsTitreMvt.EstAppeleDepuisExpedition)
                {
                    // Only an opening from a shipment moves the navigation to its first document;
                    // otherwise the current position is kept.
                    Module.Manager.MoveCurrentToFirst();
                }

                this.Module.IsListeExpanded = true;
            }

            // The string parameter "CorrectionPourDRM" only expands the list; it does not touch
            // the navigation ids.
            if (e.Param != null && e.Param is string && "CorrectionPourDRM".Equals((string)(object)e.Param))
            {
                this.Module.IsListeExpanded = true;
            }
        }

        /// <summary>
        /// Constructeur fonction des infos du titre de mouvement à saisir
        /// </summary>
        /// <param name="infosTitreMouvementInterop"></param>
        public SaisieTitreMouvementForm(InfosTitreMvtInterop infosTitreMouvementInterop)
        {
            Initialiser();

            //On cache tous les vues
            this.xNavigateur.Visibility = Visibility.Collapsed;
            this.xUC.Visibility = Visibility.Collapsed;
            this.xDDC.MasterVisibility = Visibility.Collapsed;
            // This repeats the hiding of xUC done just above.
            this.xUC.Visibility = Visibility.Collapsed;

            //On peut démarrer le module
            this.Module.BeginEdit();
            //On renseigne les info dans interopt
            this.Module.RenseignerTitreMouvement(infosTitreMouvementInterop);
            this.Module.OuvertEnModale = true;
        }

        /// <summary>
        /// Constructeur fonction de l'id du titre de mouvement à saisir
        /// </summary>
        /// <param name="titreMouvementId"></param>
        public SaisieTitreMouvementForm(Guid titreMouvementId)
        {
            Initialiser();

            //On cache tous les vues
            this.xNavigateur.Visibility = Visibility.Collapsed;
            this.xUC.Visibility = Visibility.Collapsed;
            // Unlike the InfosTitreMvtInterop constructor, this one does not hide xUC a second
            // time.
            this.xDDC.MasterVisibility = Visibility.Collapsed;

            //On peut démarrer le module
            this.Module.BeginEdit();
            //On renseigne les info dans interopt
            this.Module.ChargerTitreMouvementSuivantId(titreMouvementId, true);
            this.Module.OuvertEnModale = true;
        }

        /// <summary>
        /// Événement de deconstruction de l'IHN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaisieTitreMouvementForm_Closed(object sender, EventArgs e)
        {
            // Modal openings never switch the shared entry-state flag off here; only a non-modal
            // instance resets it on close.
            if (!Module.OuvertEnModale)
            {
                InfosAppliUIContext.DefaultContext.ModifierEtatSaisieTitreMvt(false);
            }
        }

        /// <summary>
        /// Méthode afin d'afficher l'ihm de saisie de titre de mouvement en modal
        /// </summary>
        /// <param name="infosTitreMouvementInterop"></param>
        /// <returns></returns>
        public DialogResult OuvrirSaisieEnModal(InfosTitreMvtInterop infosTitreMouvementInterop)
        {
            this.xUC.Visibility = Visibility.Collapsed;

            //On peut démarrer le module
            this.Module.BeginEdit();

            //On renseigne les info dans interopt
            this.Module.RenseignerTitreMouvement(infosTitreMouvementInterop);
            this.Module.OuvertEnModale = true;
            // OuvertEnModale is set before ShowDialog, so when the dialog closes the shared
            // entry-state flag is left as it was.
            return ShowDialog();
        }

        /// <summary>
        /// Méthode afin d'afficher l'ihm de saisie de titre de mouvement en modal en fonction d'un id de titre de mouvement
        /// </summary>
        /// <param name="titreMouvementId"></param>
        /// <returns></returns>
        public DialogResult OuvrirSaisieEnModalSuivantId(Guid titreMouvementId)
        {
            this.xUC.Visibility = Visibility.Collapsed;

            // If the document cannot be loaded, the dialog is never shown and DialogResult.None is
            // returned to the caller.
            if(this.Module.ChargerTitreMouvementSuivantId(titreMouvementId, true))
                return ShowDialog();
            else
                return DialogResult.None;
        }
        #endregion Constructeurs
    }
}
