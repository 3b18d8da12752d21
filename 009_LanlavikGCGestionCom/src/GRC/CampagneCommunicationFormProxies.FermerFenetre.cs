// Missing from the first commit, written from its caller (part 015's campaigns list, SaisieListeCampagneCommunicationModule):
// the campaign forms' proxies close the form they opened, if it is still open, through the form's own FermerFenetre.
using System;

namespace Lanlavik.GC.GestionCom.GRC
{
    public partial class SaisieCampagneCommunicationFormProxy
    {
        /// <summary>Closes the campaign entry form the proxy opened, if any.</summary>
        public void FermerFenetre()
        {
            CampagneCommunicationFormProxyHelper.Fermer(FormInstance);
        }
    }

    public partial class SaisieListeCampagneCommunicationFormProxy
    {
        /// <summary>Closes the campaigns list form the proxy opened, if any.</summary>
        public void FermerFenetre()
        {
            CampagneCommunicationFormProxyHelper.Fermer(FormInstance);
        }
    }

    internal static class CampagneCommunicationFormProxyHelper
    {
        internal static void Fermer(object form)
        {
            if (form != null)
            {
                form.GetType().GetMethod("FermerFenetre", Type.EmptyTypes).Invoke(form, null);
            }
        }
    }
}
