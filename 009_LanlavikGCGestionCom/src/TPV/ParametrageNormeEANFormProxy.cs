// Missing from the first commit, written from its caller (part 015's till settings, SaisieParamGenCaisseModule): the proxy of
// GC.GestionCom.UI's ParametrageNormeEANForm (the EAN standard to import), opened modal on its settings with the buttons
// asked for; the form writes the chosen prefix length into the settings it was given.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ParametrageNormeEANFormProxy : UIFormProxyBase
    {
        private static readonly ParametrageNormeEANFormProxy _instance = new ParametrageNormeEANFormProxy();

        public static ParametrageNormeEANFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.ParametrageNormeEANForm, GC.GestionCom.UI"; }
        }

        /// <summary>Hands the form its settings, opens it modal with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(ParametrageNormeEANUI parametrage, DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { parametrage });
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }
}
