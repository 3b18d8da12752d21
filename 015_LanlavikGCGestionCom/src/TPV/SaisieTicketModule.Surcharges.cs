// GC's own code, written from its callers (the ticket's own parts call these without arguments): the short forms of the
// till ticket's line, ticket and held-tickets calls. With no argument: an empty line ready for a product code, a new
// ticket with no identification to apply, the held-tickets count read again.
using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule
    {
        /// <summary>Adds an empty line, the focus on its product code.</summary>
        public void AjouterNouvelleLigne()
        {
            AjouterNouvelleLigne(true, null);
        }

        /// <summary>Adds a line (empty when ligneVide, else on no product chosen yet).</summary>
        public void AjouterNouvelleLigne(bool ligneVide)
        {
            AjouterNouvelleLigne(ligneVide, null);
        }

        /// <summary>Starts a new ticket with no identification to apply.</summary>
        public void CreationNouveauTicket()
        {
            CreationNouveauTicket(null);
        }

        /// <summary>Shows the ticket's total on the customer display, no payment chosen yet.</summary>
        private void AfficherTotalSurAfficheurClient(decimal? montantTTC, decimal renduMonnaie, Devise devise)
        {
            AfficherTotalSurAfficheurClient(montantTTC, renduMonnaie, devise, null, null);
        }

        /// <summary>Reads the held-tickets count again for the resume button.</summary>
        private void MAJLibBoutonReprise()
        {
            MAJLibBoutonReprise(null);
        }
    }
}
