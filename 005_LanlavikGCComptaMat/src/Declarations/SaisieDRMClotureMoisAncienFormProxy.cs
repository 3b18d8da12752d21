// Missing from the first commit, written from its callers (ImpressionDRMModule's closing of a month outside the web service, part 015's cellar register): the proxy of
// the closing of an old month's DRM window of this part, which it builds, initialises on the tax warehouse and month, and shows modal.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieDRMClotureMoisAncienFormProxy : UIFormProxyBase
    {
        private static readonly SaisieDRMClotureMoisAncienFormProxy _instance = new SaisieDRMClotureMoisAncienFormProxy();

        public static SaisieDRMClotureMoisAncienFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieDRMClotureMoisAncienForm).AssemblyQualifiedName; }
        }

        public DialogResult ShowModal(Guid entrFiscId, DateTime moisDeclaration)
        {
            var form = new SaisieDRMClotureMoisAncienForm();
            FormInstance = form;
            return form.ShowModal(entrFiscId, moisDeclaration);
        }
    }
}
