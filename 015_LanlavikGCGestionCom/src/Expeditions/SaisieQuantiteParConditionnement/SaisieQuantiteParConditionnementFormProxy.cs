// Missing from the first commit, written from its caller (the carriage-cost optimisation's quantities by packaging): the proxy of SaisieQuantiteParConditionnementForm, opened modal on its parameter (ParamDetailParConditionnement, which the form fills) with OK and Cancel.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieQuantiteParConditionnement
{
    public partial class SaisieQuantiteParConditionnementFormProxy : UIFormProxyBase
    {
        private static readonly SaisieQuantiteParConditionnementFormProxy _instance = new SaisieQuantiteParConditionnementFormProxy();

        public static SaisieQuantiteParConditionnementFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieQuantiteParConditionnementForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter, with OK and Cancel; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieQuantiteParConditionnementForm();
            FormInstance = form;
            return form.ShowDialog(param, DialogHostButton.OkCancel);
        }
    }
}
