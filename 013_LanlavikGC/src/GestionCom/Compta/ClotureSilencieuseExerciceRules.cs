/*
 * Decides whether an exercise may be closed silently by asking two caller-supplied Existe
 * delegates whether cash movements, and then refunds, remain unrecorded over the exercise's DtDeb
 * to DtFin range for its EntrepriseId. Both answers are merged into one BusinessResult and the
 * checks run strictly in that order. A failed lookup or a true answer ends the method, so the
 * refund delegate runs only when the cash check succeeded and returned false.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    public static class ClotureSilencieuseExerciceRules
    {
        public static Data.BusinessResult ExisteMvtEspeceOuRemboursementNonComptabilise(Lanlavik.Compta.External.Periodes.Exercices.ExerciceV1 exerciceV1
            , Existe existeMvtEspeceNonComptabilise
            , Existe existeRemboursementNonComptabilise)
        {
            Requires.NotNull(exerciceV1, nameof(exerciceV1));

            Data.BusinessResult result = new Data.BusinessResult();
            Data.BusinessResult<bool> existeMvtEspeceResult = existeMvtEspeceNonComptabilise(exerciceV1.DtDeb, exerciceV1.DtFin
                , exerciceV1.EntrepriseId);
            result.Merge(existeMvtEspeceResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            // A true answer becomes the only business error returned, and stopping here means a
            // caller never sees both errors at once.
            if (existeMvtEspeceResult.Value)
            {
                result.AddError(BusinessErrorKindsGestionCom.ClotureSilencieuseExercice.MvtEspeceNonComptabilise
                    , BusinessErrorResGestionCom.ClotureSilencieuseExercice.MvtEspeceNonComptabilise);
                return result;
            }

            Data.BusinessResult<bool> existeRemboursementResult = existeRemboursementNonComptabilise(exerciceV1.DtDeb, exerciceV1.DtFin
                , exerciceV1.EntrepriseId);
            result.Merge(existeRemboursementResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            if (existeRemboursementResult.Value)
            {
                result.AddError(BusinessErrorKindsGestionCom.ClotureSilencieuseExercice.RemboursementNonComptabilise
                    , BusinessErrorResGestionCom.ClotureSilencieuseExercice.RemboursementNonComptabilise);
            }

            return result;
        }
    }
}
