namespace Lanlavik.GC.GestionCom.GRC {
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom;

    /// <summary>
    /// Logique métier pour les période GRC
    /// </summary>
    public static class PeriodeGRCRules {

        /// <summary>
        /// Logique d'initialisation de la période GRC
        /// </summary>
        /// <param name="periodeGRC">Période GRC</param>
        public static void Initialiser(PeriodeGRC periodeGRC) {

            Requires.NotNull(periodeGRC, "periodeGRC");

            // A new Id is always given, replacing any existing one.
            periodeGRC.Id = System.Guid.NewGuid();
        }

        /// <summary>
        /// Logique de validation de la période GRC
        /// </summary>
        /// <param name="periodeGRC">Période GRC</param>
        /// <returns>Le résultat de la validation de la période GRC</returns>
        public static BusinessResult Valider(PeriodeGRC periodeGRC) {

            BusinessResult resultatValidation = new BusinessResult();

            // La date de fin doit être supérieur à la date de début.
            if ((periodeGRC.DateDebut.HasValue && periodeGRC.DateFin.HasValue) && (periodeGRC.DateDebut.Value.IsGreaterThan(periodeGRC.DateFin.Value, DateComparisonType.Day))) {
                resultatValidation.AddError(() => periodeGRC.DateFin, BusinessErrorKindsCommon.ErreursGeneriques.DateFinDoitEtreSupDateDebut, BusinessErrorResCommon.ErreursCommunes.DateFinDoitEtreSupDateDebut);
            }

            return resultatValidation;
        }

        /// <summary>
        /// Logique de calcul du cout de revient de la période GRC
        /// </summary>
        /// <param name="periodeGRC">Période GRC</param>
        /// <returns>Retourne le cout de revient</returns>
        public static decimal DonnerCoutRevient(PeriodeGRC periodeGRC) {

            // Example: cost lines of 20 and 30 plus a CoutRevient of 10 give 60; a null list or a
            // null CoutRevient simply counts as 0.
            Requires.NotNull(periodeGRC, "periodeGRC");

            // Cout revient Période = SigmaCoutRevientGRC(CoutRevientGRC(Montant)) + CoutRevient
            decimal resultatCoutRevientPeriode = 0;

            // Si les coutsRevient sont renseignés on les rajoute.

            if ((periodeGRC.CoutsRevient != null) && (periodeGRC.CoutsRevient.Count > 0)) {
                resultatCoutRevientPeriode += periodeGRC.CoutsRevient.Sum(item => item.Montant);
            }

            if (periodeGRC.CoutRevient != null) {
                resultatCoutRevientPeriode += periodeGRC.CoutRevient.Value;
            }

            return resultatCoutRevientPeriode;
        }
    }
}
