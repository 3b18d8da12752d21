// Missing from the first commit, written from its callers (the till ticket's footer-discount command, SaisieRemisePiedForm
// and SaisieRemisePiedModule): what the ticket hands to its footer-discount screen and reads back once it is confirmed.
namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamRemiseUI
    {
        /// <summary>The ticket's amount before the discount.</summary>
        public decimal MontantSansRemise { get; set; }
        /// <summary>The discount rate, in percent.</summary>
        public double PourcentageRemise { get; set; }
        /// <summary>The discount amount.</summary>
        public decimal MontantRemise { get; set; }
        /// <summary>The ticket's amount, all taxes included, once discounted.</summary>
        public decimal MontantTTC { get; set; }
    }
}
