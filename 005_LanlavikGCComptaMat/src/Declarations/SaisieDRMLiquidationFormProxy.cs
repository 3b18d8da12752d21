// Missing from the first commit, written from its callers (ImpressionDRMModule's liquidation update): the proxy of
// the DRM liquidation entry (the duties of a month's declaration) window of this part, which it builds, initialises on the tax warehouse and month, and shows modal.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieDRMLiquidationFormProxy : UIFormProxyBase
    {
        private static readonly SaisieDRMLiquidationFormProxy _instance = new SaisieDRMLiquidationFormProxy();

        public static SaisieDRMLiquidationFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieDRMLiquidationForm).AssemblyQualifiedName; }
        }

        public DialogResult ShowModal(Guid entrFiscId, DateTime moisDeclaration, DeclarationCst.DRMLiquidationUIMotif motif)
        {
            var form = new SaisieDRMLiquidationForm();
            FormInstance = form;
            return form.ShowModal(entrFiscId, moisDeclaration, motif);
        }
    }
}
