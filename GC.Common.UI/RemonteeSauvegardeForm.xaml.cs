// GC's own window (GC.Common.UI), missing from the first commit, written from its caller (001's DossierInteropService, through
// RemonteeSauvegardeFormProxy): asks the user's agreement to send the dossier's backup. The caller loads the sending setting
// before and saves the refusal after (IParametreSauvegardeService); the window gives OK when the user agrees.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Fenêtre de demande d'accord pour l'envoi de la sauvegarde du dossier.
    /// </summary>
    public partial class RemonteeSauvegardeForm : UIFormGC
    {
        public RemonteeSauvegardeForm()
        {
            InitializeComponent();
            xMessage.Text = ApplicationResources.Instance.GetString("Common.RemonteeSauvegardeForm.MessageAccordEnvoi");
        }

        /// <summary>
        /// Ouvre la fenêtre avec les boutons OK et Annuler : OK donne l'accord d'envoi, Annuler ou la fermeture le refuse.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return ShowDialog(DialogHostButton.OkCancel);
        }
    }
}
