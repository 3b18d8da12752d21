// Missing from the first commit, written from its callers (the Italian export settings module, which closes its window
// through the proxy once the documents are generated): the proxy of SaisieParamsDocItalieForm; it keeps the form it
// opened, and closes it on FermerFenetre.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class SaisieParamsDocItalieFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieParamsDocItalieForm).AssemblyQualifiedName; }
        }

        /// <summary>Closes the settings window the proxy opened, if it is still open.</summary>
        public void FermerFenetre()
        {
            var form = GetInstance() as SaisieParamsDocItalieForm;
            if (form != null)
            {
                form.FermerFenetre();
                FormInstance = null;
            }
        }
    }
}
