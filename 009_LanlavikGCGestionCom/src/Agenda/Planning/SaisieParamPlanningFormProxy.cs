// Missing from the first commit, written from its caller (part 015's GRC agenda, ConsultationAgendaModule): the proxy
// of GC.GestionCom.UI's planning-settings form, opened modal.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
    public class SaisieParamPlanningFormProxy : UIFormProxyBase
    {
        private static readonly SaisieParamPlanningFormProxy _instance = new SaisieParamPlanningFormProxy();

        public static SaisieParamPlanningFormProxy Instance
        {
            get { return _instance; }
        }

        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanningForm, GC.GestionCom.UI"; }
        }

        /// <summary>Opens the form modal and gives its result.</summary>
        public DialogResult ShowDialog()
        {
            return GetSpecificDialogResult(ShowDialog(new object[0]));
        }
    }
}
