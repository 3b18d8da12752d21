// Missing from the first commit, written from its callers (the DRM print screen, which opens the regional settings on a tax
// warehouse, or on a tab and warehouse): the proxy of the regional settings window (SaisieParametrageRegionalForm, found by
// its name when it opens), which builds the window, hands it its parameter and shows it modal; the module puts the caret of
// the open form's summaries through it (SetFocusDetail, SetFocusLigne).
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieParametrageRegionalFormProxy : UIFormProxyBase
    {
        /// <summary>The same proxy as UIFormProxy&lt;SaisieParametrageRegionalFormProxy&gt;.Instance, through which the module reaches the open form.</summary>
        public static SaisieParametrageRegionalFormProxy Instance
        {
            get { return UIFormProxy<SaisieParametrageRegionalFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegionalForm, GC.ComptaMat.UI"; }
        }

        /// <summary>Opens the settings on a tax warehouse (its id) or on a tab and warehouse (ArgumentsOuvertureFenetreParametreRegional).</summary>
        public DialogResult ShowDialog(object parametre)
        {
            var form = (UIForm)CreateFormInstance();
            return form.ShowDialog(parametre);
        }

        /// <summary>Puts the caret of the open form's detail summary at this position.</summary>
        public void SetFocusDetail(int position)
        {
            var form = FormInstance as SaisieParametrageRegionalForm;
            if (form != null)
            {
                form.SetFocusDetail(position);
            }
        }

        /// <summary>Puts the caret of the open form's line summary at this position.</summary>
        public void SetFocusLigne(int position)
        {
            var form = FormInstance as SaisieParametrageRegionalForm;
            if (form != null)
            {
                form.SetFocusLigne(position);
            }
        }
    }
}
