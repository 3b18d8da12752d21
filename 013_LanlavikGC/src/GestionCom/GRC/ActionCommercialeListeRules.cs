namespace Lanlavik.GC.GestionCom.GRC {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Règles concernant votre Type action commerciale
    /// </summary>
    public static class ActionCommercialeListeRules {
        /// <summary>
        /// Permet de renvoyer la liste des actions commerciales filtrées
        /// </summary>
        /// <param name="listeActionCommercialeListe">Liste rapide d'actions commerciales à filtrer</param>
        /// <param name="filtre">Filtre actions commerciales</param>
        /// <returns>La liste filtrée</returns>
        public static IEnumerable<ActionCommercialeListe> FiltrerListeActionCommercialeListe(
            IEnumerable<ActionCommercialeListe> listeActionCommercialeListe,
            ActionCommercialeListeFiltre filtre) {

            // Only the filter is checked; a null list fails later, when the deferred Where runs or
            // when FiltreFoireSalon needs it.
            Requires.NotNull(filtre, "filtre");

            // Every step below only chains a deferred Where, so nothing is evaluated until the
            // caller enumerates the result.
            IEnumerable<ActionCommercialeListe> resultListeFiltrer = listeActionCommercialeListe;

            // Filtre sur la visibilité.
            resultListeFiltrer = FiltreVisibilite(filtre.Visibilite, resultListeFiltrer);

            // Filtre sur les foires/salons.
            resultListeFiltrer = FiltreFoireSalon(filtre.ListeFoireSalonId, resultListeFiltrer);

            // Filtre sur les dates.
            if (filtre.DateDeRecherche.HasValue) {

                // Filtre "DateDebut égal à la DateDeRecherche ou DateFin égal à la DateDeRecherche ou DateDeRecherche comprise entre la plage [DateDebut ; DateFin]".
                resultListeFiltrer = FiltreDateRecherche(filtre.DateDeRecherche, resultListeFiltrer);
            }
            else {
                // Les dates sont remplies.
                if (filtre.DateDebut.HasValue && filtre.DateFin.HasValue) {

                    // Filtre "DateDebut ou DateFin égal à la DateDebut ou DateFin".
                    resultListeFiltrer = FiltreDateDebutEtFin(filtre.DateDebut, filtre.DateFin, resultListeFiltrer);
                }

                // UNE SEULE des dates est remplies.
                else if ((!filtre.DateDebut.HasValue && filtre.DateFin.HasValue) || (filtre.DateDebut.HasValue && !filtre.DateFin.HasValue)) {

                    // Filtre "DateDebut doit être égal ou précéder à la DateFin" et "DateFin doit être égal ou suivre à la DateDebut".
                    resultListeFiltrer = FiltreDateDebutOuFin(filtre.DateDebut, filtre.DateFin, resultListeFiltrer);
                }
            }

            // Enfin on renvoit le résultat.
            return resultListeFiltrer;
        }

        /// <summary>
        /// Filtrer la liste par rapport à une seule date
        /// </summary>
        /// <param name="dateDebut">Date début des actions commerciales</param>
        /// <param name="dateFin">Date fin des actions commerciales</param>
        /// <param name="listeAFiltrer">Liste des actions commerciales à filtrer par rapport aux dates</param>
        /// <returns>Liste des actions commerciales filtrées</returns>
        private static IEnumerable<ActionCommercialeListe> FiltreDateDebutOuFin(DateTime? dateDebut, DateTime? dateFin, IEnumerable<ActionCommercialeListe> listeAFiltrer) {

            // Exactly one bound is set here. With only an end, actions ending or, if open-ended,
            // starting on or before that day are kept; with only a start, actions ending or, if
            // open-ended, starting on or after that day are kept. Actions with no dates always
            // pass.
            listeAFiltrer = listeAFiltrer.Where(actComListe =>
                        (
                            dateFin != null &&
                            (
                                (!actComListe.DateDebut.HasValue && !actComListe.DateFin.HasValue) ||
                                (actComListe.DateFin != null && actComListe.DateFin.Value.IsLessThanOrEqualTo(dateFin, DateComparisonType.Day)) ||
                                (actComListe.DateDebut != null && actComListe.DateFin == null && actComListe.DateDebut.Value.IsLessThanOrEqualTo(dateFin, DateComparisonType.Day))
                            )
                        )
                        ||
                        (
                            dateFin == null &&
                            (
                                (!actComListe.DateDebut.HasValue && !actComListe.DateFin.HasValue) ||
                                (actComListe.DateFin != null && actComListe.DateFin.Value.IsGreaterThanOrEqualTo(dateDebut, DateComparisonType.Day)) ||
                                (actComListe.DateDebut != null && actComListe.DateFin == null && actComListe.DateDebut.Value.IsGreaterThanOrEqualTo(dateDebut, DateComparisonType.Day))
                            )
                        ));

            return listeAFiltrer;
        }

        /// <summary>
        /// Filtrer la liste par rapport à deux dates
        /// </summary>
        /// <param name="dateDebut">Date début des actions commerciales</param>
        /// <param name="dateFin">Date fin des actions commerciales</param>
        /// <param name="listeAFiltrer">Liste des actions commerciales à filtrer par rapport aux dates</param>
        /// <returns>Liste des actions commerciales filtrées</returns>
        private static IEnumerable<ActionCommercialeListe> FiltreDateDebutEtFin(DateTime? dateDebut, DateTime? dateFin, IEnumerable<ActionCommercialeListe> listeAFiltrer) {

            // Both bounds are set: an action is kept when all of its known dates lie inside the
            // range, compared by day. An action with no dates always passes.
            listeAFiltrer = listeAFiltrer.Where(actComListe =>
                (!actComListe.DateDebut.HasValue && !actComListe.DateFin.HasValue)
                ||
                (
                 actComListe.DateDebut != null && actComListe.DateFin != null &&
                 actComListe.DateDebut.Value.IsGreaterThanOrEqualTo(dateDebut, DateComparisonType.Day) && actComListe.DateFin.Value.IsLessThanOrEqualTo(dateFin, DateComparisonType.Day)
                )
                ||
                (
                 actComListe.DateDebut == null && actComListe.DateFin != null &&
                 actComListe.DateFin.Value.IsGreaterThanOrEqualTo(dateDebut, DateComparisonType.Day) && actComListe.DateFin.Value.IsLessThanOrEqualTo(dateFin, DateComparisonType.Day)
                )
                ||
                (
                 actComListe.DateDebut != null && actComListe.DateFin == null &&
                 actComListe.DateDebut.Value.IsGreaterThanOrEqualTo(dateDebut, DateComparisonType.Day) && actComListe.DateDebut.Value.IsLessThanOrEqualTo(dateFin, DateComparisonType.Day)
                )
            );

            return listeAFiltrer;
        }

        /// <summary>
        /// Filtrer la liste par rapport à une seule date si DateDeRecherche n'est pas null
        /// </summary>
        /// <param name="dateDeRecherche">Date début des actions commerciales</param>
        /// <param name="listeAFiltrer">Liste des actions commerciales à filtrer par rapport aux dates</param>
        /// <returns>Liste des actions commerciales filtrées</returns>
        private static IEnumerable<ActionCommercialeListe> FiltreDateRecherche(DateTime? dateDeRecherche, IEnumerable<ActionCommercialeListe> listeAFiltrer) {

            // An action is kept when the search day lies between its start and end, by day; a
            // missing bound counts as open on that side, and an action with no dates always
            // passes.
            listeAFiltrer = listeAFiltrer.Where(actComListe =>
                (!actComListe.DateDebut.HasValue && !actComListe.DateFin.HasValue)
                ||
                (
                 actComListe.DateDebut != null && actComListe.DateFin != null && actComListe.DateDebut.Value.IsLessThanOrEqualTo(dateDeRecherche, DateComparisonType.Day) && actComListe.DateFin.Value.IsGreaterThanOrEqualTo(dateDeRecherche, DateComparisonType.Day)
                )
                ||
                (
                 actComListe.DateDebut == null && actComListe.DateFin != null && actComListe.DateFin.Value.IsGreaterThanOrEqualTo(dateDeRecherche, DateComparisonType.Day)
                )
                ||
                (
                 actComListe.DateDebut != null && actComListe.DateFin == null && actComListe.DateDebut.Value.IsLessThanOrEqualTo(dateDeRecherche, DateComparisonType.Day)
                )
            );

            return listeAFiltrer;
        }

        /// <summary>
        /// Filtrer sur la visibilité si le filtre n'est pas coché
        /// </summary>
        /// <param name="visibilite">Valeur du filtre sur la visibilité</param>
        /// <param name="listeAFiltrer">Liste à filtrer</param>
        /// <returns>La liste filtrée</returns>
        private static IEnumerable<ActionCommercialeListe> FiltreVisibilite(bool visibilite, IEnumerable<ActionCommercialeListe> listeAFiltrer) {

            // An unticked visibility filter keeps only visible actions; a ticked one keeps
            // everything.
            if (visibilite == false) {
                listeAFiltrer = listeAFiltrer.Where(actComListe => actComListe.Visibilite == true);
            }

            return listeAFiltrer;
        }

        /// <summary>
        /// Filtrer les foires/salons si l'utilisateur en a mis des cochés
        /// </summary>
        /// <param name="listeFoireSalonId">Liste des ids des foires/salons à filtrer</param>
        /// <param name="listeAFiltrer">Liste à filtrer</param>
        /// <returns>La liste filtrée</returns>
        private static IEnumerable<ActionCommercialeListe> FiltreFoireSalon(List<Guid> listeFoireSalonId, IEnumerable<ActionCommercialeListe> listeAFiltrer) {
            // An empty id list means no filtering. The list must not be null, because Count is
            // read first.
            if (listeFoireSalonId.Count > 0) {
                foreach (Guid foireSalonId in listeFoireSalonId) {
                    // Each id adds a further Where, so an action must carry every selected fair,
                    // not just one of them. Each iteration gets its own foireSalonId variable, so
                    // every lambda tests its own id.
                    listeAFiltrer = listeAFiltrer.Where(actComListe => actComListe.ListeFoireSalonId.Contains(foireSalonId));
                }
            }

            return listeAFiltrer;
        }
    }
}
