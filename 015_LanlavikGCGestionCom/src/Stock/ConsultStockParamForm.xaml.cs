using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Rules.ServiceReferenceQualite;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for ConsultStockParamForm.xaml
    /// </summary>
    public partial class ConsultStockParamForm : UIFormGC
    {
        #region Initialisation des variables

        /// <summary>
        /// Initialise les variables membres de la page
        /// </summary>
        private void InitializeModule()
        {
            // Création du module de paramétrage de l'écran de consultation du stock
            this.Module = new ConsultStockParamModule();
        }

        /// <summary>
        /// Module du UIControl
        /// </summary>
        public new ConsultStockParamModule Module
        {
            get
            {
                return (ConsultStockParamModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public ConsultStockParamForm()
        {
            this.InitializeComponent();

            this.InitializeModule();

            // Gestion de la synchronisation des paramètres
            this.ParamChanged += new System.EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(this.ConsultStockForm_ParamChanged);
            this.Closing += ConsultStockParamForm_Closing;
        }

        private void ConsultStockParamForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK close saves; cancelling closes without writing anything.
            if (DialogResult == Lanlavik.Windows.DialogResult.OK)
            {
                // Sauvegarde le paramétrage par défaut
                e.Cancel = Module.Manager.SaveExecutedDefault(Module);

                // This overwrites the result of the default save just above, so only a failed
                // Sauver keeps the dialog open.
                e.Cancel = !Module.Sauver();
            }
        }

        #region Gestion des paramètres

        /// <summary>
        /// Affecte  les paramètres comportement
        /// </summary>
        private void ConsultStockForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // Other parameter types are ignored.
            if (e.Param is ConsultStockParam)
            {
                Module.AffecterParametre(e.Param as ConsultStockParam);
            }
        }

        /// <summary>
        /// Affiche la page modale en récupérant
        /// directement la vue de paramétrage zone éditable
        /// </summary>
        /// <param name="parametrageAAfficher">le paramétrage à afficher</param>
        /// <param name="parametrageModifie">le paramétrage modifié par l'utilisateur</param>
        /// <returns>retourne Oui ou non selon que l'on a validé ou non le formulaire</returns>
        public Lanlavik.Windows.DialogResult ShowModalAvecParametrage(
                                                            ConsultStockParam parametrageAAfficher,
                                                            out ConsultStockParam parametrageModifie)
        {
            // Stays null unless the dialog is confirmed, so callers must check the result before
            // using it.
            parametrageModifie = null;

            // Affiche la boîte de dialogue, et si oui est choisi
            if (ShowDialog(parametrageAAfficher) == Lanlavik.Windows.DialogResult.OK)
            {
                // Hands back the entity being edited, which holds the user's changes.
                parametrageModifie = Module.ConsultStockParam.UpdatingEntity;
            }

            return DialogResult;
        }
        #endregion

        private void xNombreChiffre_Increment(object sender, Lanlavik.Windows.Controls.IncrementRoutedEventArgs e)
        {
            // Keeps the digit count between 0 and 4: a step below 0 or above 4 is marked handled
            // and the value is left as is.
            if (e.Action == Lanlavik.Windows.Controls.GradualAction.DecreaseActionTaken)
            {
                if (this.Module.ConsultStockParam.NbrChiffres == 0)
                {
                    e.Handled = true;
                }
                else
                {
                    // Example: from 2, one decrease gives 1; at 0 a decrease does nothing.
                    this.Module.ConsultStockParam.NbrChiffres = (this.Module.ConsultStockParam.NbrChiffres - 1);
                }
            }

            if (e.Action == Lanlavik.Windows.Controls.GradualAction.IncreaseActionTaken)
            {
                if (this.Module.ConsultStockParam.NbrChiffres == 4)
                {
                    e.Handled = true;
                    // Leaves at 4 so the count never goes to 5.
                    return;
                }
                this.Module.ConsultStockParam.NbrChiffres = (this.Module.ConsultStockParam.NbrChiffres + 1);
            }
        }
    }
}
