// Written from their caller (part 015's customer/supplier record, whose consultation and document commands open the
// native shell's screens on the current third party): commands of the native menu manager like the others, the third
// party given by its code; the native managers are not available here, so the calls refuse.
// Chosen (no file shows them): the command names (the methods' names).
namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        public void OuvrirHistoriqueClientParTiers(string codeTiers)
        {
            Envoyer("OuvrirHistoriqueClientParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirHistoriqueFournisseurParTiers(string codeTiers)
        {
            Envoyer("OuvrirHistoriqueFournisseurParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirStatistiquesClientParTiers(string codeTiers)
        {
            Envoyer("OuvrirStatistiquesClientParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieFactureVenteParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieFactureVenteParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieFactureAchatParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieFactureAchatParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieLivraisonVenteParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieLivraisonVenteParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieLivraisonAchatParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieLivraisonAchatParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieCommandeVenteParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieCommandeVenteParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieCommandeAchatParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieCommandeAchatParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieReservationParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieReservationParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }

        public void OuvrirSaisieDevisParTiers(string codeTiers)
        {
            Envoyer("OuvrirSaisieDevisParTiers", new ParametresMenuInterop { CodeTiers = codeTiers });
        }
    }
}
