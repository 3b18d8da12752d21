namespace Lanlavik.GC.GestionCom.GRC {
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom;

    /// <summary>
    /// 54194 : Cette classe permet de transformer les entités GRC.
    /// </summary>
    public static class ActionCommercialeTransformation {

        /// <summary>
        /// Transformer une ActionCommerciale en liste d'ActionCommercialeListe
        /// </summary>
        /// <param name="actionCommerciale">Action commerciale à transformer</param>
        /// <returns>Une liste d'actionCommercialeListe où pour chaque période on a un actionCommercialeListe</returns>
        public static List<ActionCommercialeListe> ActionCommercialeVersActionCommercialeListe(ActionCommerciale actionCommerciale) {
            // Each period becomes one list row, so an action with three periods gives three rows
            // sharing the same ActionCommercialeId, and one with no periods gives an empty list.
            Requires.NotNull(actionCommerciale, "actionCommerciale");

            List<ActionCommercialeListe> resultatActionCommercialeListe = new List<ActionCommercialeListe>();

            // Pour chaque période de la liste on doit transformé en Action commercialeListe.
            foreach (PeriodeGRC periode in actionCommerciale.ListePeriodesGRC) {
                ActionCommercialeListe actionCommercialeListe
                    = new ActionCommercialeListe {
                        ActionCommercialeId = actionCommerciale.Id,
                        Code = actionCommerciale.Code,
                        DateDebut = periode.DateDebut,
                        DateFin = periode.DateFin,
                        EstPeriodique = actionCommerciale.EstPeriodique,
                        Libelle = actionCommerciale.Libelle,
                        LibellePeriode = periode.LibellePeriode,
                        PeriodeId = periode.Id,
                        Visibilite = actionCommerciale.Visibilite,
                    };

                // The ids are copied one by one into the row's own list, so later changes to the
                // period's list do not reach the row.
                foreach (System.Guid item in periode.ListeFoireSalonId) {
                    actionCommercialeListe.ListeFoireSalonId.Add(item);
                }

                resultatActionCommercialeListe.Add(actionCommercialeListe);
            }

            return resultatActionCommercialeListe;
        }
    }
}
