// Missing from the first commit, written from their caller (part 015's utilities interop, which the native world asks to
// open the capsule-update windows): the proxies of those windows of GC.GestionCom.UI, found by their names and shown
// modal with the buttons asked for.
using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Assistance
{
    public abstract class MiseAJourCapsuleFormProxyBase : UIFormProxyBase
    {
        /// <summary>Opens the window modal with these buttons and gives its result.</summary>
        public DialogResult ShowDialog(DialogHostButton boutons)
        {
            var form = CreateFormInstance();
            var formType = form.GetType();
            return GetSpecificDialogResult(formType.GetMethod("ShowDialog", new[] { typeof(DialogHostButton) }).Invoke(form, new object[] { boutons }));
        }
    }

    public partial class SaisieMiseAJourTypeCapsuleFormProxy : MiseAJourCapsuleFormProxyBase
    {
        public static readonly SaisieMiseAJourTypeCapsuleFormProxy Instance = new SaisieMiseAJourTypeCapsuleFormProxy();

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourTypeCapsuleForm, GC.GestionCom.UI"; }
        }
    }

    public partial class SaisieMiseAJourBibBtCapsuleFormProxy : MiseAJourCapsuleFormProxyBase
    {
        public static readonly SaisieMiseAJourBibBtCapsuleFormProxy Instance = new SaisieMiseAJourBibBtCapsuleFormProxy();

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourBibBtCapsuleForm, GC.GestionCom.UI"; }
        }
    }
}
