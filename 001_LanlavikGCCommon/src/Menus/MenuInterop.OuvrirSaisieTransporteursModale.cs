// Written from its caller (part 015's carrier record, whose geographic-zones command opens the native carriers' entry on
// the current carrier, modal): a command of the native menu manager like the others, the carrier given by its code; the
// native managers are not available here, so the call refuses.
// Chosen (no file shows it): the command name (the method's name).
namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        public void OuvrirSaisieTransporteursModale(string codeTransporteur)
        {
            Envoyer("OuvrirSaisieTransporteursModale", new ParametresMenuInterop { CodeTiers = codeTransporteur });
        }
    }
}
