/*
 * Returns the first chart's container as a FrameworkElement, for printing.
 */
using System.Windows;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    public interface IStatistiqueCommerciale
    {
        FrameworkElement ImprimerContainerGraphique1();
    }
}
