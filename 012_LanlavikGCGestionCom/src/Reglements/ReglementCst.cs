// Missing from the first commit: the payment constants that the GestionCom entities type their
// properties with. Only the enums this part's entities name are declared; their values (and the
// codes they stand for) come with the parts that read them.
namespace Lanlavik.GC.GestionCom.Reglements
{
    public static partial class ReglementCst
    {
        /// <summary>Kind of payment of a payment mode.</summary>
        public enum TypeReglementEnum
        {
            Especes,
            // named by callers; no file shows its code
            Comptant,
            // named by the customer/supplier record (015): a direct-debit mandate and a pledge; no file shows their codes
            MandatPrelevement = 2,
            Nantissement = 3,
        }

        /// <summary>Direction of a cash movement at the point of sale.</summary>
        public enum SensMvtEspece
        {
            Entree,
            Sortie,
            // named by the till's closing (a counted cash above the expected one is a debit of the till: money in): other
            // names of Entree and Sortie
            Debit = Entree,
            Credit = Sortie,
        }

        /// <summary>Kind of cash movement at the point of sale.</summary>
        public enum TypeMvtEspece
        {
            Classique,
            Reglement,
            // named by callers; no file shows its code
            OuvertureCaisse = 2,
            // named by the till's cash movements, opening and closing; no file shows their codes (chosen)
            Encaissement = 3,
            FondCaisseOuvertureEntree = 4,
            FondCaisseClotureSortie = 5,
        }

        /// <summary>Codes of the payment modes that the rules test for; "Aucun" is the no-payment entry
        /// of the till (its code is its name, as for an enum value without a code).</summary>
        public static class ModeReglementCode
        {
            public const string Aucun = "Aucun";
        }

        /// <summary>Kind of image resource of a coin or note.</summary>
        public enum TypeRessource
        {
            // named by callers; no file shows its code
            Standard = 0,
            Personnalise = 1
        }
    }
}
