using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Règles de gestion applicables à la classe <see cref="Transfert"/>
    /// </summary>
    public static class TransfertRules
    {
        #region Methodes publiques
        /// <summary>
        /// Procède au contrôle de validité d'une instance de <see cref="Transfert"/>, en provoquant les erreurs dans le cas contraire
        /// </summary>
        /// <param name="transfertAControler">Instance de <see cref="Transfert"/> à contrôler</param>
        /// <param name="br">Retour de la validation</param>
        public static void Controler(Transfert transfertAControler, BusinessResult br)
        {
            // Missing origins are recorded as a violation on the transfert itself, not on a
            // property. Checking continues, so every error of the origins and destinations is
            // collected in a single pass. br is used without a null test, unlike in
            // MvtDetailRules.Controler.
            if (transfertAControler.Origines.Count == 0)
            {
                // On ajoute l'erreur sur la valeur
                br.EntitiesRef[transfertAControler].Violations.Add(BusinessErrorKindsCuverie.Interventions.OrigineTransfertObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Interventions.OrigineTransfertObligatoire);
            }
            // Pour chaque mouvement à l'origine
            foreach (MvtDetail mvtDetail in transfertAControler.Origines)
            {
                // On effectue les test de validité
                MvtDetailRules.Controler(mvtDetail, true, br);
            }
            // The same rule applies to destinations. Each origin and destination line is checked
            // with full validity, so a zero or negative quantity is reported per line with a
            // message that depends on whether the line is a transfer origin.
            if (transfertAControler.Destinations.Count == 0)
            {
                // On ajoute l'erreur sur la valeur
                br.EntitiesRef[transfertAControler].Violations.Add(BusinessErrorKindsCuverie.Interventions.DestinationTransfertObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.Interventions.DestinationTransfertObligatoire);
            }
            // Pour chaque mouvement à la destination
            foreach (MvtDetail mvtDetail in transfertAControler.Destinations)
            {
                // On effectue les test de validité
                MvtDetailRules.Controler(mvtDetail, true, br);
            }
        }

        /// <summary>
        /// Initialise une instance de <see cref="Transfert"/> 
        /// </summary>
        /// <param name="transfertAInitialiser">Instance de <see cref="Transfert"/> à initialiser</param>
        public static void Initialiser(Transfert transfertAInitialiser)
        {
            // On génère une guid
            transfertAInitialiser.Id = System.Guid.NewGuid();
        }

        /// <summary>
        /// Méthode chargée de donner la description des contenants et des quantités a l'origine du transfert.
        /// </summary>
        /// <param name="transfert">Le transfert.</param>
        /// <param name="interventionsRulesDataProvider">Provider des données intervention avec lequel accéder aux données en base</param>
        /// <param name="cultureInfo">Culture courante</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Description du contenu du transfert à l'origine</returns>
        public static string DonnerDescriptionOrigines(Transfert transfert, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            // On initialise le résultat
            br = new BusinessResult();

            // On déclare une variable de retour
            String retour = String.Empty;

            // Le résultat de l'opération
            BusinessResult brReadDescription;

            // On récupère la description des origines
            String descriptionOrigines = MvtDetailRules.DonnerDescription(transfert.Origines, interventionsRulesDataProvider, cultureInfo, out brReadDescription);

            // On ajoute les erreurs rencontré
            br.Merge(brReadDescription);

            // The origin description is returned unchanged. Any provider failure is reported
            // through br, and a failure leaves an empty or partial description, so callers should
            // check br.IsSuccess before showing it.
            return descriptionOrigines;
        }

        /// <summary>
        /// Méthode chargée de donner la description des contenants et des quantités a la destination de transfert.
        /// </summary>
        /// <param name="transfert">Le transfert.</param>
        /// <param name="interventionsRulesDataProvider">Provider des données intervention avec lequel accéder aux données en base</param>
        /// <param name="cultureInfo">Culture courante</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Description du contenu du transfert à la destination</returns>
        public static string DonnerDescriptionDestinations(Transfert transfert, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            // On initialise le résultat
            br = new BusinessResult();

            // On déclare une variable de retour
            String retour = String.Empty;

            // Le résultat de l'opération
            BusinessResult brReadDescription;

            // On récupère la description des destinations
            String descriptionDestinations = MvtDetailRules.DonnerDescription(transfert.Destinations, interventionsRulesDataProvider, cultureInfo, out brReadDescription);

            // On ajoute les erreurs rencontré
            br.Merge(brReadDescription);

            // As for the origins, destination lines are described one per contenant with the
            // converted quantity and unit label. The text stops at the first contenu that cannot
            // be read, and br carries the merged errors.
            return descriptionDestinations;
        }
        #endregion
    }
}
