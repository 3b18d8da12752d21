using System.Collections.Generic;
using System.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;

namespace Lanlavik.GC.Common
{
    public static class ExoComptaSocieRules
    {
        /// <summary>Les exercices comptables d'une société, sous le code de cette société.</summary>
        public static IEnumerable<ExoComptaSocie> TransformerListeExercieV1(IEnumerable<ExerciceV1> exercices, string societeCode)
        {
            return (exercices ?? Enumerable.Empty<ExerciceV1>()).Select(exercice => new ExoComptaSocie
            {
                SocieteCode = societeCode,
                SocieteId = exercice.EntrepriseId,
                DtDebut = exercice.DtDeb,
                DtFin = exercice.DtFin,
                Cloture = exercice.EstCloture,
                CodeExercice = exercice.Code.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Id = exercice.Id,
            }).ToList();
        }
    }
}
