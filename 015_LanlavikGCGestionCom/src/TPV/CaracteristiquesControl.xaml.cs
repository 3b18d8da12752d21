// GC's own control (Lanlavik GC client): the till ticket's characteristic values list (CaracteristiquesControl.xaml), which
// the ticket form (SaisieTicketForm) shows beside the preferred products; written from that form.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class CaracteristiquesControl : UIControl
    {
        public CaracteristiquesControl()
        {
            InitializeComponent();
        }
    }
}
