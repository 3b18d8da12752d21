// Written from their callers (part 015's customer works module, whose statistics command opens the native shell's customer
// statistics on several customers, and the customer information sheet, whose reminder command opens the sales reminders of
// the customer): commands of the native menu manager like the others; the native managers are not available here, so the
// calls refuse.
// Chosen (no file shows them): the command names (the methods' names).
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        public void OuvrirStatistiquesClientParListeTiers(IEnumerable<string> codesTiers)
        {
            Envoyer("OuvrirStatistiquesClientParListeTiers", new ParametresMenuInterop { Codes = codesTiers.ToList() });
        }

        public void OuvrirSaisieRelancesVentesSuivandCodeClient(string codeClient)
        {
            Envoyer("OuvrirSaisieRelancesVentesSuivandCodeClient", new ParametresMenuInterop { CodeTiers = codeClient });
        }
    }
}
