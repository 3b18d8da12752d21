// Missing from the first commit, written from its callers (the DRM print screen's reopening of closed months): the proxy of
// the DRM reopening window (SaisieDRMDeclotureForm, found by its name when it opens; the first commit holds its view
// DRMDeclotureView but not the window), which builds the window, hands it the tax warehouse and shows it modal.
using System;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class SaisieDRMDeclotureFormProxy : UIFormProxyBase
    {
        private static readonly SaisieDRMDeclotureFormProxy _instance = new SaisieDRMDeclotureFormProxy();

        public static SaisieDRMDeclotureFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Declarations.SaisieDRMDeclotureForm, GC.ComptaMat.UI"; }
        }

        public DialogResult ShowDialog(GuidContainer entrFisc)
        {
            var form = (UIForm)CreateFormInstance();
            return form.ShowDialog(entrFisc);
        }
    }
}
