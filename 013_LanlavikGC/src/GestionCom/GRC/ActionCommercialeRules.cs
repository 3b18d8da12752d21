namespace Lanlavik.GC.GestionCom.GRC {
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom;

    /// <summary>
    /// Logique métier pour les actions commerciales
    /// </summary>
    public static class ActionCommercialeRules {

        /// <summary>
        /// Logique d'initialisation de l'action commerciale
        /// </summary>
        /// <param name="actionCommerciale">Actions commerciales</param>
        public static void Initialiser(ActionCommerciale actionCommerciale) {

            Requires.NotNull(actionCommerciale, "actionCommerciale");

            // A new Id is always given, even if the action already had one.
            actionCommerciale.Id = System.Guid.NewGuid();
            actionCommerciale.EstPeriodique = false;
            actionCommerciale.Visibilite = false;

            // The first period always ends up labelled "1", so period code 1 stays a fixed
            // reference.
            if (!actionCommerciale.ListePeriodesGRC.Any()) {

                // 54015 n'a le droit qu'a une période donc on l'ajoute avec le code 1.
                actionCommerciale.ListePeriodesGRC.Add(new PeriodeGRC {
                    Id = System.Guid.NewGuid(),
                    LibellePeriode = "1"
                });
            }
            else {

                // Si on arrive ici en cas D'IMPORT on réinitialise pour être sûr de correspondre à notre logique de code de période.
                actionCommerciale.ListePeriodesGRC[0].Id = System.Guid.NewGuid();
                // Only the first period is reset; any further periods keep their Id and label.
                actionCommerciale.ListePeriodesGRC[0].LibellePeriode = "1";
            }
        }

        /// <summary>
        /// Logique de validation de l'action commerciale
        /// </summary>
        /// <param name="actionCommerciale">Actions commerciales</param>
        /// <returns>Le résultat de la validation de l'action commerciale</returns>
        public static BusinessResult Valider(ActionCommerciale actionCommerciale) {

            // Every failed rule adds its own error, so one call can report code, label and period
            // errors together.
            BusinessResult resultatValidation = new BusinessResult();

            // No null check is made on actionCommerciale here, unlike in Initialiser.
            if (actionCommerciale.Code.IsNullOrEmpty()) {
                resultatValidation.AddError(() => actionCommerciale.Code, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }

            if (actionCommerciale.Libelle.IsNullOrEmpty()) {
                resultatValidation.AddError(() => actionCommerciale.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
            }

            // ListePeriodesGRC must not be null; an empty list is reported as an error rather than
            // thrown.
            if (actionCommerciale.ListePeriodesGRC.Count == 0) {
                resultatValidation.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.GestionRelationClient.ActionCommercialeSansPeriode);
            }

            return resultatValidation;
        }

        /// <summary>
        /// Logique de calcul du cout de revient de l'action commerciale
        /// </summary>
        /// <param name="actionCommerciale">Actions commerciales</param>
        /// <returns>Retourne le cout de revient</returns>
        public static decimal DonnerCoutRevient(ActionCommerciale actionCommerciale) {

            Requires.NotNull(actionCommerciale, "actionCommerciale");

            // An action with no periods costs 0. Each period adds its own cost, e.g. periods
            // costing 100 and 50 give 150.
            decimal resultatCoutRevientAction = 0;

            // Pour chaque période on calcule le cout total.
            resultatCoutRevientAction +=
                actionCommerciale.ListePeriodesGRC.Sum(item => PeriodeGRCRules.DonnerCoutRevient(item));

            return resultatCoutRevientAction;
        }
    }
}
