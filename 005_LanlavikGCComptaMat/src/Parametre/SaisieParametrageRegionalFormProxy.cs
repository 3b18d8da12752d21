// Missing from the first commit, written from its callers (the DRM print screen, which opens the regional settings on a tax
// warehouse, or on a tab and warehouse): the proxy of the regional settings window (SaisieParametrageRegionalForm, found by
// its name when it opens), which builds the window, hands it its parameter and shows it modal.
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieParametrageRegionalFormProxy : UIFormProxyBase
    {
        private static readonly SaisieParametrageRegionalFormProxy _instance = new SaisieParametrageRegionalFormProxy();

        public static SaisieParametrageRegionalFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegionalForm, GC.ComptaMat.UI"; }
        }

        /// <summary>Opens the settings on a tax warehouse (its id) or on a tab and warehouse (ArgumentsOuvertureFenetreParametreRegional).</summary>
        public DialogResult ShowDialog(object parametre)
        {
            Type typeForm = Type.GetType(FormTypeName, false);
            if (typeForm == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = (UIForm)Activator.CreateInstance(typeForm);
            FormInstance = form;
            return form.ShowDialog(parametre);
        }
    }
}
