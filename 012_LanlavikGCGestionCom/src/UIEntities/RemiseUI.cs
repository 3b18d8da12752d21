// GC's own UI entity (Lanlavik GC client): the footer discount of a till ticket that the SaisieRemisePied screen edits,
// written from what its view and module in part 015 read and write.
namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class RemiseUI
    {
        /// <summary>The ticket's amount, all taxes included.</summary>
        public decimal? Montant { get; set; }
        /// <summary>The discount rate, in percent.</summary>
        public double? Taux { get; set; }
        /// <summary>The discount amount.</summary>
        public decimal? MontantRemise { get; set; }
    }
}
