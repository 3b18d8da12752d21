// Missing from the first commit, written from its caller (part 005's Ciel label lookup, which opens the label entry window and
// reads back the label entered): the proxy of that window (SaisieLibelleCielForm, of this part).
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieLibelleCielFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return typeof(SaisieLibelleCielForm).AssemblyQualifiedName; }
        }

        /// <summary>Shows the entry window; the label entered comes back in libelleCiel, whichever button closed it.</summary>
        public DialogResult Gerer(ref DRMDematLibelleCiel libelleCiel)
        {
            var form = new SaisieLibelleCielForm();
            FormInstance = form;
            return form.Gerer(out libelleCiel);
        }
    }
}
