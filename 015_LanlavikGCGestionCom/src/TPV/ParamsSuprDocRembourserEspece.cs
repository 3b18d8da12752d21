/*
 * Carries data between caller and refund dialog: display settings and payment flags going in, the
 * chosen refund mode coming back.
 */
using System.Windows;


namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamsSuprDocRembourserEspece
    {
        public string Titre { get; set; }
        public string Texte { get; set; }
        public Visibility AffichageLoiAntiFraude { get; set; }
        public ModeRemboursementTicket ModeRemboursement { get; set; }
        public bool FactureSansReglement { get; set; }
        public bool PasDeReglementsDispo { get; set; }
    }
}
