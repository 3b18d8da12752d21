// Missing from the first commit, written from its callers (the till identification module, which closes its window and
// puts the focus back on the password through the proxy): the proxy of SaisieIdentificationTPVForm; it keeps the form it
// opened, and reaches it for FermerModale and FocusMdp (nothing when none is open).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieIdentificationTPVFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieIdentificationTPVForm).AssemblyQualifiedName; }
        }

        /// <summary>Closes the identification window (its Cancel command).</summary>
        public void FermerModale()
        {
            var form = GetInstance() as SaisieIdentificationTPVForm;
            if (form != null)
            {
                form.FermerModale();
            }
        }

        /// <summary>Puts the focus on the password, all of it selected.</summary>
        public void FocusMdp()
        {
            var form = GetInstance() as SaisieIdentificationTPVForm;
            if (form != null)
            {
                form.FocusMdp();
            }
        }
    }
}
