// GC's own UI entity (Lanlavik GC client): the members of the sales document that the till ticket (SaisieTicketModule, part
// 015) reads and writes besides those of DocumentUI.cs: the payment methods offered on the ticket, the quick catalogue's
// filter buttons, the amounts before the footer discount, the customer's former footer discount, and whether the
// customer's record was changed from the ticket.
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocumentUI
    {
        /// <summary>The payment methods the ticket offers (the till's, plus "no payment" on an invoice).</summary>
        public List<ModeReglement> ModesReglement { get; } = new List<ModeReglement>();

        /// <summary>The quick catalogue's filter values offered as buttons (those used by a product available at the till), in order.</summary>
        public List<ValeurFiltreCatalogue> ListeValeurFiltreCatalogue { get; } = new List<ValeurFiltreCatalogue>();

        /// <summary>The total (tax included) before the footer discount.</summary>
        public decimal? MontantSansRemise { get; set; }

        /// <summary>The part of that total that the footer discount may apply to.</summary>
        public decimal? MontantSansRemiseRemisable { get; set; }

        /// <summary>The customer's footer discount before the ticket changed customer.</summary>
        public double RemisePiedPrecedente { get; set; }

        /// <summary>Flipped each time the customer's record is changed from the ticket (so that what reads it is read again).</summary>
        public bool FicheClientModifiee { get; set; }
    }
}
