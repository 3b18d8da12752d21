// Missing from the first commit, written from its callers (the movement-title entry, which asks where to write the DTI+
// file): the proxy of the folder-choice window SaisieRepDestinationDTI; each call gives a new window, shown modal.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class SaisieRepDestinationDTIProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieRepDestinationDTI).AssemblyQualifiedName; }
        }

        /// <summary>Shows the window on the previous folder; the folder chosen comes back when the user confirms (OK).</summary>
        public DialogResult SelectionnerRepertoire(string repertoirePrecedent, out string repertoireSelectionne)
        {
            var form = new SaisieRepDestinationDTI();
            FormInstance = form;
            return form.SelectionnerRepertoire(repertoirePrecedent, out repertoireSelectionne);
        }
    }
}
