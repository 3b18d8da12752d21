// Missing from the first commit, written from its callers (the quick catalogue's module closes its window through it, the
// till ticket opens it): the proxy of CatalogueRapideForm; it reaches the form it opened for FermerCatalogue (nothing when none is open).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class CatalogueRapideFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(CatalogueRapideForm).AssemblyQualifiedName; }
        }

        /// <summary>Closes the quick catalogue's window.</summary>
        public void FermerCatalogue()
        {
            var form = GetInstance() as CatalogueRapideForm;
            if (form != null)
            {
                form.FermerCatalogue();
            }
        }
    }
}
