// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (the till-settings interop): the
// proxy of part 015's till settings window, found by its name, handed its parameter (its ParamChanged) and opened without
// waiting for it to close.
using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieParamGenCaisseFormProxy : UIFormProxyBase
    {
        private static readonly SaisieParamGenCaisseFormProxy _instance = new SaisieParamGenCaisseFormProxy();

        public static SaisieParamGenCaisseFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisseForm, GC.GestionCom.UI"; }
        }

        public void Show(ParamParamGenCaisseUI param)
        {
            Type formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            object form = Activator.CreateInstance(formType);
            FormInstance = form;
            formType.GetMethod("ChangeParam", new[] { typeof(object) }).Invoke(form, new object[] { param });
            formType.GetMethod("Show", Type.EmptyTypes).Invoke(form, null);
        }
    }
}
