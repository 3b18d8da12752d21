using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Implementation de IExoComptaSocieUIService
    /// </summary>
    public class ExoComptaSocieUIService : UIServiceListeCacheBase<ExoComptaSocieUIService, EntityKey, ExoComptaSocie>
    {
        /// <summary>
        /// DomainClient scope: the list of accounting years is loaded once and shared per domain on
        /// the client.
        /// </summary>
        private static CacheDescription<EntityKey, ExoComptaSocie> exoComptaSocieCacheDescription = new CacheDescription<EntityKey, ExoComptaSocie>(ObjectScope.DomainClient);

        /// <inheritdoc/>
        protected override CacheDescription<EntityKey, ExoComptaSocie> GetCacheDescription()
        {
            return exoComptaSocieCacheDescription;
        }

        /// <inheritdoc/>
        protected override BusinessResult<IEnumerable<ExoComptaSocie>> ChargerListe()
        {
            var resultat = new BusinessResult<IEnumerable<ExoComptaSocie>>();
            // Years are loaded per billing company, so a failure listing the companies leaves
            // Value unset and the service for years is never called.
            var resultatEntreprises = InstanceFor(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
            var listeExercies = new List<ExoComptaSocie>();
            resultat.Merge(resultatEntreprises);
            if (resultat.IsSuccess)
            {
                foreach (var entrepriseFacturanteCommon in resultatEntreprises.Value)
                {
                    // One service call per billing company; the first failing call stops the loop
                    // and the partially built list is discarded.
                    var listeExercicesV1 = Lanlavik.ServiceModel.ServiceProvider.Instance.GetService<IExerciceServiceV1>().ChargerListeExercice(Lanlavik.GC.Common.ExternalServices.ExternalServicesHelper.ExternalContextV1, entrepriseFacturanteCommon.Id, false);
                    resultat.Merge(BusinessResultHelper.CreateFrom(listeExercicesV1));
                    if (!resultat.IsSuccess)
                    {
                        break;
                    }

                    // The company's folder code is passed so each year carries the SocieteCode
                    // used by the code-based lookups below.
                    listeExercies.AddRange(ExoComptaSocieRules.TransformerListeExercieV1(listeExercicesV1.Value, entrepriseFacturanteCommon.Dossier.Code));
                }
            }

            if (resultat.IsSuccess)
            {
                resultat.Value = listeExercies;
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre
        /// </summary>
        /// <param name="societeCode">Code de la société</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date context</returns>
        public BusinessResult<ExoComptaSocie> DonnerExercice(string societeCode)
        {
            // Uses the working date from the folder context, so the result changes when that date
            // changes.
            return DonnerExerciceADate(societeCode, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
        }

        /// <summary>
        /// Retourne la liste de tous les exercices
        /// </summary>
        /// <returns> La liste des exercices </returns>
        public BusinessResult<IEnumerable<ExoComptaSocie>> DonnerTousExercices()
        {
            return DonnerListe();
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre
        /// </summary>
        /// <param name="exerciceId">d'identifiant de l'exercice</param>
        /// <returns>business result contenant l'exercice</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceParExerciceId(Guid exerciceId)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            // An empty id returns a successful result with a null Value, without touching the
            // list.
            if (!GuidHelper.IsNullOrEmpty(exerciceId))
            {
                var resultatInter = DonnerListe();
                resultat.Merge(resultatInter);
                if (resultatInter.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
                {
                    resultat.Value = resultatInter.Value.Where(exo => GuidHelper.IsEqual(exo.Id, exerciceId)).FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre
        /// </summary>
        /// <param name="societeCode">identifiant de la société</param>
        /// <param name="date">Une date</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceADate(string societeCode, DateTime date)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            if (!EnumerableHelper.IsNullOrEmpty(societeCode))
            {
                var resultatInter = DonnerListe();
                resultat.Merge(resultatInter);
                if (resultatInter.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
                {
                    // Company code is compared ignoring case. A year matches when DtDebut <= date
                    // <= DtFin, both bounds inclusive; e.g. a year 01/07 to 30/06 matches 30/06
                    // but not 01/07 of the next year.
                    resultat.Value = resultatInter.Value.Where(exo => string.Equals(exo.SocieteCode, societeCode, StringComparison.OrdinalIgnoreCase) &&
                                                                         DateHelper.ComparesDates(exo.DtDebut, date) <= 0 && !(DateHelper.ComparesDates(exo.DtFin, date) < 0)).FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner le dernier exercice ouvert pour une société passée en paramètres
        /// </summary>
        /// <param name="societeCode">Code de l'entreprise dont on cherche l'exercice</param>
        /// <returns>business result contenant le dernier exercice ouvert de la société passé en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerDernierExerciceOuvert(string societeCode)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            if (!EnumerableHelper.IsNullOrEmpty(societeCode))
            {
                var resultatInter = DonnerListe();
                resultat.Merge(resultatInter);
                if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
                {
                    // Only years not closed are kept; the one ending latest wins, so with two open
                    // years ending 31/12 and 30/06 the 31/12 one is returned.
                    resultat.Value = resultatInter.Value.Where(exo => !exo.Cloture && string.Equals(exo.SocieteCode, societeCode, StringComparison.OrdinalIgnoreCase))
                        .OrderByDescending(exo => exo.DtFin)
                        .FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner le dernier exercice ouvert pour une société passée en paramètres
        /// </summary>
        /// <param name="entrepriseFacturanteId">Entreprise facturante dont on cherche l'exercice</param>
        /// <returns>business result contenant le dernier exercice ouvert de la société passé en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerDernierExerciceOuvert(Guid entrepriseFacturanteId)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            if (!GuidHelper.IsNullOrEmpty(entrepriseFacturanteId))
            {
                var resultatInter = DonnerListe();
                resultat.Merge(resultatInter);
                if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
                {
                    // object.Equals compares the boxed values, so it only matches when SocieteId
                    // holds a Guid equal to the given id.
                    resultat.Value = resultatInter.Value.Where(exo => !exo.Cloture && object.Equals(exo.SocieteId, entrepriseFacturanteId))
                        .OrderByDescending(exo => exo.DtFin)
                        .FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre
        /// </summary>
        /// <param name="societeId">identifiant de la société</param>
        /// <param name="date">Une date</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceADate(Guid societeId, DateTime date)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                var resultatInter = DonnerListe();
                resultat.Merge(resultatInter);
                if (resultatInter.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
                {
                    resultat.Value = resultatInter.Value.Where(exo => GuidHelper.IsEqual(exo.SocieteId, societeId) &&
                                                                         DateHelper.ComparesDates(exo.DtDebut, date) <= 0 &&
                                                                         !(DateHelper.ComparesDates(exo.DtFin, date) < 0)).FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la date travail et la société context, sinon à défaut dernier exercice ouvert de la société
        /// </summary>
        /// <param name="societeId">identifiant de la société</param>
        /// <returns>business result contenant l'exercice en fonction de la société passée en paramètre et la date travail retrouvées dans le UiContext</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceaADateTravailOuDernierExerciceOuvert(Guid? societeId)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            var socId = Guid.Empty;
            var date = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
            // A null or empty id falls back to the entry company from the folder context, so this
            // never queries with an empty company.
            if (GuidHelper.IsNullOrEmpty(societeId))
            {
                socId = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
            }
            else
            {
                socId = societeId.Value;
            }

            var resultatInter = DonnerListe();
            resultat.Merge(resultatInter);
            if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
            {
                resultat.Value = resultatInter.Value.Where(exo => object.Equals(exo.SocieteId, socId) &&
                                                                         DateHelper.ComparesDates(exo.DtDebut, date) <= 0 &&
                                                                         !(DateHelper.ComparesDates(exo.DtFin, date) < 0)).FirstOrDefault();
                // When no year covers the working date, the latest open year of that company is
                // used instead; Value stays null if none is open.
                if (resultat.Value == null)
                {
                    resultat.Value = resultatInter.Value.Where(exo => object.Equals(exo.SocieteId, socId) && !exo.Cloture).OrderByDescending(exo => exo.DtFin).FirstOrDefault();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre sinon à défaut dernier exercice ouvert de la société
        /// </summary>
        /// <param name="societeCode">Identifiant de la sociocitété</param>
        /// <param name="date">Une date</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceADateOuDernierExerciceOuvert(string societeCode, DateTime date)
        {
            var resultat = DonnerExerciceADate(societeCode, date);
            // The fallback only runs when the date lookup succeeded but found nothing; an error
            // from the first lookup is returned as is.
            if (resultat.IsSuccess && resultat.Value == null)
            {
                var resultatInter = DonnerDernierExerciceOuvert(societeCode);
                resultat.Merge(resultatInter);
                if (resultat.IsSuccess)
                {
                    resultat.Value = resultatInter.Value;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour la société passée en paramètre sinon à défaut dernier exercice ouvert de la société
        /// </summary>
        /// <param name="entrepriseFacturanteId">Entreprise facturante</param>
        /// <param name="date">Une date</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceADateOuDernierExerciceOuvert(Guid entrepriseFacturanteId, DateTime date)
        {
            var resultat = DonnerExerciceADate(entrepriseFacturanteId, date);
            if (resultat.IsSuccess && resultat.Value == null)
            {
                var resultatInter = DonnerDernierExerciceOuvert(entrepriseFacturanteId);
                resultat.Merge(resultatInter);
                if (resultat.IsSuccess)
                {
                    resultat.Value = resultatInter.Value;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice pour le code de l'exercice et la sociocitété selon les paramètres renseignés
        /// </summary>
        /// <param name="codeExercice">le code de l'exercice</param>
        /// <param name="entrepriseFacturanteId">Entreprise facturante</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaSocie> DonnerExerciceParCodeExerciceEtEntrepriseFacturante(string codeExercice, Guid entrepriseFacturanteId)
        {
            var resultat = new BusinessResult<ExoComptaSocie>();
            var resultatInter = DonnerListe();
            resultat.Merge(resultatInter);
            if (resultat.IsSuccess)
            {
                // Year codes are compared case-sensitively, unlike the company code lookups. Value
                // is read without an empty-list check, unlike the other lookups.
                resultat.Value = resultatInter.Value.Where(exo => GuidHelper.IsEqual(exo.SocieteId, entrepriseFacturanteId) &&
                                                                     string.Equals(codeExercice, exo.CodeExercice, StringComparison.Ordinal)).FirstOrDefault();
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner la liste des exercices actifs
        /// </summary>
        /// <param name="entrepriseFacturanteId">Entreprise facturante</param>
        /// <returns>business result contenant l'exercice en actif qui plus est le dossier passé en paramètre</returns>
        public BusinessResult<IEnumerable<ExoComptaSocie>> DonnerListeExerciceActif(Guid entrepriseFacturanteId)
        {
            var resultat = new BusinessResult<IEnumerable<ExoComptaSocie>>();
            var resultatInter = DonnerListe();
            resultat.Merge(resultatInter);
            if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty<ExoComptaSocie>(resultatInter.Value))
            {
                // The filter is deferred: it runs each time the caller enumerates the returned
                // sequence.
                resultat.Value = resultatInter.Value.Where(exo => !exo.Cloture && GuidHelper.IsEqual(exo.SocieteId, entrepriseFacturanteId));
            }

            return resultat;
        }

        /// <summary>
        /// Permet de retourner l'exercice comptamat pour la société passée en paramètre
        /// </summary>
        /// <param name="societeCode">identifiant de la société</param>
        /// <param name="date">Une date</param>
        /// <returns>business result contenant l'exercice en fonction de la société et la date passée en paramètre</returns>
        public BusinessResult<ExoComptaMat> DonnerExerciceComptaMatADate(string societeCode, DateTime date)
        {
            var resultat = new BusinessResult<ExoComptaMat>();
            var resultatInter = DonnerExerciceADate(societeCode, date);

            resultat.Merge(resultatInter);
            if (resultat.IsSuccess)
            {
                if (resultatInter.Value == null)
                {
                    var resultatV2 = DonnerDernierExerciceOuvert(societeCode);
                    resultat.Merge(resultatV2);
                    if (resultat.IsSuccess)
                    {
                        // With no year covering the date, a fictitious year is built from the
                        // latest open one and the date; that open year may be null.
                        resultat.Value = ExoComptaMatRules.CreerExoComptaMatFictif(resultatV2.Value, date);
                    }
                }
                else
                {
                    resultat.Value = ExoComptaMatRules.TransformerExoComptaSocie(resultatInter.Value);
                }
            }

            return resultat;
        }
    }
}
