// Missing from the first commit, written from its caller (the till's "other actions" screen, which prints the X report of
// the till's site): the proxy of ImpressionTPVZCaisseForm.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ImpressionTPVZCaisseFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(ImpressionTPVZCaisseForm).AssemblyQualifiedName; }
        }

        /// <summary>Prints the X report of the site (the form's own ImprimerTPVXCaisse).</summary>
        public DialogResult ImprimerTPVXCaisse(Guid? siteId)
        {
            var form = new ImpressionTPVZCaisseForm();
            FormInstance = form;
            return form.ImprimerTPVXCaisse(siteId);
        }
    }
}
