/*
 * Looks up accounting exercises for a company, both the stock module's own ones through
 * ExerciceDAL and the merchant's social exercise through the external exercise service. The
 * instance methods wrap DAL calls with a fresh BusinessResult. DonnerExerciceCourant reuses
 * DonnerExerciceSuivantDate with the current time. DonnerExoComptaNegociant is static and returns
 * its exercise inside a BusinessResult.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.GC.ComptaMat.Rules;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ExerciceService : ServiceBase, IExerciceService
    {
        public Exercice DonnerExerciceCourant(Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            // DateTime.Now is local time, so the current exercise depends on the server clock and
            // time zone.
            DateTime currentDate = DateTime.Now;
            return DonnerExerciceSuivantDate(currentDate, societeId, out br);
        }

        public Exercice DonnerExercicePrecedent(Exercice exercice, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExerciceDAL.DonnerExercicePrecedent(exercice, br);
        }

        public Exercice DonnerExerciceSuivantDate(DateTime date, Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExerciceDAL.DonnerExerciceSuivantDate(date, societeId, br);
        }

        /// <summary>
        /// Méthode permettant d'avoir l'exercice comptable social du négociant 
        /// </summary>
        /// <param name="entrFisc">EntrFisc où effectuer l'opération</param>
        /// <param name="societeId">Identifiant de la société où effectuer l'opération</param>
        /// <param name="dateRecherche">Date de recherche dans l'exercice</param>
        /// <returns>l'exercice comptable social du négociant</returns>
        public static BusinessResult<ExoComptaSocie> DonnerExoComptaNegociant(EntrFisc entrFisc, Guid societeId, DateTime dateRecherche)
        {


            BusinessResult<ExoComptaSocie> resultat = new BusinessResult<ExoComptaSocie>();

            ExoComptaSocie exoComptaSocieFisc = null;

            // Only when a fiscal warehouse is given and DRMRules says its campaign periodicity
            // follows the accounting exercise. Otherwise the result is a success with a null
            // Value.
            if (entrFisc != null && DRMRules.ComptaMatSurExoCompta(entrFisc.PeriodiciteCampagne))
            {
                ExternalContextV1 externalContext = new ExternalContextV1();
                // The current service context is copied so the external call runs under it.
                ServiceContext.Current.CopyToExternalContext(externalContext);

                var exerciceSocietes = ServiceProvider.Instance.GetService<IExerciceServiceV1>().ChargerListeExercice(externalContext, societeId, false);

                // Any violation from the external service becomes a generic error, which makes the
                // method return at once.
                if (exerciceSocietes.Violations.Count > 0)
                {
                    var resultatBr = Data.BusinessResultHelper.CreateFrom(exerciceSocietes, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique);
                    resultat.Merge(resultatBr);
                }

                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The search date is one year earlier, so the exercise returned is the one
                // covering the same day of the previous year; AddYears turns 29 February into 28
                // February.
                DateTime dateRecherchePrecedente = dateRecherche.AddYears(-1);

                //recupération de l'exercice d'il y a 1 ans
                ExerciceV1 exerciceRecherchePrecedent = exerciceSocietes.Value.Find(e => e.DtDeb.CompareTo(dateRecherchePrecedente) <= 0 &&
                                                                                         e.DtFin.CompareTo(dateRecherchePrecedente) >= 0);

                // No exercise covering that date is still a success with a null Value.
                if (exerciceRecherchePrecedent == null)
                {
                    return resultat;
                }
                 
                exoComptaSocieFisc = new ExoComptaSocie();

                // An exercise counts as closed as soon as it has a closing date.
                exoComptaSocieFisc.Cloture = exerciceRecherchePrecedent.DtCloture != null;
                exoComptaSocieFisc.CodeExercice = exerciceRecherchePrecedent.Code.ToString(CultureInfo.InvariantCulture);
                exoComptaSocieFisc.DtDebut = exerciceRecherchePrecedent.DtDeb;
                exoComptaSocieFisc.DtFin = exerciceRecherchePrecedent.DtFin;
                exoComptaSocieFisc.SocieteId = societeId;

                resultat.Value = exoComptaSocieFisc;

            }

            return resultat;
        }

    }
}
