// Missing from the first commit, written from its callers (ChaptalisationRules, ChaptalisationView): the default
// quantity of the chaptalisation referential, used when no referential entry matches. No file shows its value:
// it is read from the application setting "GC.QuantiteDefautReferentielChaptalisation" (invariant culture).
using System.Configuration;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class QuantiteReferentielChaptalisation
    {
        public static decimal QuantiteDefautReferentielChaptalisation
        {
            get
            {
                string valeur = ConfigurationManager.AppSettings["GC.QuantiteDefautReferentielChaptalisation"];
                if (valeur == null)
                {
                    throw new ConfigurationErrorsException("Setting GC.QuantiteDefautReferentielChaptalisation is missing.");
                }

                return decimal.Parse(valeur, NumberStyles.Number, CultureInfo.InvariantCulture);
            }
        }
    }
}
