// GC's own proxy (GC.Common.UI), missing from the first commit, written from its callers (part 005's DRM print and part 015's
// inventory entry, which warn that remote sites' data may not have come back yet): the proxy of the warning window, which
// takes the message and the two buttons' texts, opens the window modal and gives back the button that closed it
// (OK to go on, Cancel to give up).
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common
{
    public partial class AvertissementFormProxy : UIFormProxyBase
    {
        private static readonly AvertissementFormProxy _instance = new AvertissementFormProxy();

        private string _message;
        private string _libelleContinuer;
        private string _libelleAbandonner;

        public static AvertissementFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(AvertissementForm).AssemblyQualifiedName; }
        }

        /// <summary>The warning and the texts of the button that goes on and of the one that gives up.</summary>
        public void SetWarningParameters(string message, string libelleContinuer, string libelleAbandonner)
        {
            _message = message;
            _libelleContinuer = libelleContinuer;
            _libelleAbandonner = libelleAbandonner;
        }

        /// <summary>Shows the warning modal; OK when the user goes on, Cancel otherwise.</summary>
        public DialogResult ShowDialog(DialogHostButton boutons)
        {
            var form = new AvertissementForm(_message, _libelleContinuer, _libelleAbandonner);
            FormInstance = form;
            form.ShowDialog();
            return form.Resultat;
        }
    }
}
