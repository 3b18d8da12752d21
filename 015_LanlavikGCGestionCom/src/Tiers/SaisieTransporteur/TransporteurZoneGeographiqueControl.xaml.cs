/*
 * Code-behind for the carrier geographic-zone control: it shows the wait status, then builds the
 * XAML.
 */
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
   public partial class TransporteurZoneGeographiqueControl
   {
      public TransporteurZoneGeographiqueControl()
      {
         Wait.ShowWaitStatus();
         InitializeComponent();
      }
   }
}
