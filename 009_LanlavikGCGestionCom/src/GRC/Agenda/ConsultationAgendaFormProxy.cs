// Missing from the first commit, written from its caller (ActionComInteropService.OuvrirAgenda):
// the proxy of the GRC agenda window.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    /// <summary>
    /// Proxy de la fenêtre de consultation de l'agenda GRC (bibliothèque d'écrans GC.GestionCom.UI).
    /// </summary>
    public class ConsultationAgendaFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgendaForm, GC.GestionCom.UI"; }
        }
    }
}
