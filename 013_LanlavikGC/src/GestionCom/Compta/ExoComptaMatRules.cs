/*
 * Finds the ComptaMat exercise in force at a date for a billing company and depot by walking a
 * chain of lookups on the provider: depot company, then its fiscal entity, then the billing
 * company, then the exercise for that company's Dossier code. Every lookup result is merged into
 * one BusinessResult. A missing link, a failed lookup or a fiscal entity for which
 * DRMRules.ComptaMatSurExoCompta returns false leaves Value unset, while any merged messages are
 * kept.
 */
using System;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Compta
{
    public static class ExoComptaMatRules
    {
        public static Data.BusinessResult<Common.ExoComptaMat> DonnerExoComptaNegociant(Guid entrepriseFacturanteId, Guid depotId, DateTime date,
            IExoComptaMatRulesDataProvider fournisseur)
        {
            Requires.NotNull(fournisseur, nameof(fournisseur));

            Data.BusinessResult<Common.ExoComptaMat> resultat = new Data.BusinessResult<Common.ExoComptaMat>();

            Data.BusinessResult<DepotSociete> depotSocieteResult = fournisseur.DonnerDepotSociete(entrepriseFacturanteId, depotId);
            resultat.Merge(depotSocieteResult);
            if (resultat.IsSuccess)
            {
                // A depot with a null or empty fiscal entity id yields no exercise rather than an
                // error.
                if (depotSocieteResult.Value != null && !GuidHelper.IsNullOrEmpty(depotSocieteResult.Value.EntrFiscId))
                {
                    Data.BusinessResult<ComptaMat.Parametre.EntrFisc> entrFiscResult =
                        fournisseur.DonnerEntrFisc(depotSocieteResult.Value.EntrFiscId.Value);
                    resultat.Merge(entrFiscResult);

                    if (resultat.IsSuccess && entrFiscResult.Value != null &&
                        ComptaMat.Declarations.DRMRules.ComptaMatSurExoCompta(entrFiscResult.Value
                            .PeriodiciteCampagne))
                    {
                        Data.BusinessResult<Common.Tiers.EntrepriseFacturante> entrepriseFacturanteResult =
                            fournisseur.DonnerEntrepriseFacturante(entrepriseFacturanteId);
                        resultat.Merge(entrepriseFacturanteResult);

                        if (entrepriseFacturanteResult.IsSuccess && entrepriseFacturanteResult.Value != null)
                        {
                            Data.BusinessResult<Common.ExoComptaMat> exerciceComptaMatADateResult = fournisseur.DonnerExerciceComptaMatADate(
                                entrepriseFacturanteResult.Value.Dossier.Code, date);
                            resultat.Merge(exerciceComptaMatADateResult);
                            if (resultat.IsSuccess)
                            {
                                // Value is copied only on full success, so a failed final lookup
                                // never surfaces a partial exercise.
                                resultat.Value = exerciceComptaMatADateResult.Value;
                            }
                        }

                    }
                }
            }

            return resultat;
        }

        public static Common.ExoComptaMat TransformerExerciceV1(ExerciceV1 exoV1)
        {
            // Only the two dates are carried over, and a null exercise maps to null.
            if (exoV1 == null)
            {
                return null;
            }

            return new Common.ExoComptaMat
            {
                DtDebut = exoV1.DtDeb,
                DtFin = exoV1.DtFin
            };
        }
    }
}
