/*
 * Validates and initialises chaptalisation entries in two settings: a commercial stock movement
 * with source and target containers, detail lines and lots, and a tank intervention whose base
 * wine, liqueur and obtained wine are movement details. Each Controler method starts an empty
 * BusinessResult and merges the results of smaller checks into it, so every failing rule is
 * reported together rather than only the first. ControlerChaptalisation holds the checks both
 * settings share: alcohol strength before and after, and the reference product for the date. The
 * class is static and holds no state. The calculation helpers turn the strength gain, a
 * referential quantity and a volume into the amount of sugar, liqueur or MCR to add, the resulting
 * volume and the sugar content, and the referential quantity itself is looked up by colour and
 * date.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.BusinessRules;
    using Lanlavik.GC.Common.DataProviders;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Common.SaisiesMetier;
    using Lanlavik.GC.Cuverie;
    using Lanlavik.GC.Cuverie.Interventions;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.ComptaMat.Maj;
    using Lanlavik.GC.Cuverie.Traçabilite;
    using System;
    using System.Collections.Generic;
    using Lanlavik.GC.GestionCom.Etablissements;
    using System.Linq;
    using BusinessErrorKindsCuverie = Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using BusinessErrorResCuverie = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;

    /// <summary>
    /// Classe ChaptalisationRules
    /// </summary>
    public static class ChaptalisationRules
    {

        #region Méthodes pour le GC

        /// <summary>
        /// Shared core of the commercial and tank checks. It merges three results in order:
        /// strength after, strength before, then the reference product at dateChaptalisation. Both
        /// strength checks read the other strength from the entity, so a pair with the before value
        /// not below the after value is reported whichever side is being edited.
        /// </summary>
        public static BusinessResult ControlerChaptalisation(IChaptalisation chaptalisation, ProduitReferenceChaptalisation produitReference, DateTime dateChaptalisation)
        {
            Requires.NotNull(chaptalisation, "chaptalisation");

            BusinessResult resultatControle = new BusinessResult();
            resultatControle.Merge(ControlerTAVApres(chaptalisation, chaptalisation.TavApresChapta));
            resultatControle.Merge(ControlerTAVAvant(chaptalisation, chaptalisation.TavAvantChapta));
            resultatControle.Merge(ControlerProduitReferenceChaptalisation(chaptalisation, produitReference, dateChaptalisation));
            return resultatControle;
        }

        /// <summary>
        /// Checks that a reference product is chosen and that it is in force on dateChaptalisation.
        /// When the id is set, produitReference goes to EstDateProduitChaptalisationValide, which
        /// passes it to Requires.NotNull, so callers must supply the matching reference whenever
        /// the id is filled in.
        /// </summary>
        private static BusinessResult ControlerProduitReferenceChaptalisation(IChaptalisation chaptalisation, ProduitReferenceChaptalisation produitReference, DateTime dateChaptalisation)
        {
            BusinessResult resultatControle = new BusinessResult();
            if (string.IsNullOrWhiteSpace(chaptalisation.ProduitReferenceChaptalisationId))
            {
                resultatControle.AddError<string>(
                    () => chaptalisation.ProduitReferenceChaptalisationId,
                    BusinessErrorKindsGestionCom.Chaptalisation.ProduitManipuleObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.ProduitManipuleObligatoire);
            } else if (!EstDateProduitChaptalisationValide(produitReference, dateChaptalisation))
            {
                // The validity test below failed. If the date is not before DateDebut, the only
                // way to fail is to fall after DateFin, so DateFin has a value here. Example:
                // period 1 Aug to 31 Oct. On 15 Nov this branch reports the end date 31 Oct. On 15
                // Jul the else branch reports the start date 1 Aug.
                if (DateHelper.IsGreaterThanOrEqualTo(dateChaptalisation, produitReference.DateDebut, DateComparisonType.DateTime))
                {
                    resultatControle.AddError<string>(
                    () => chaptalisation.ProduitReferenceChaptalisationId,
                    BusinessErrorKindsGestionCom.Chaptalisation.DateProduitReferenceIncorrecte,
                    BusinessErrorResGestionCom.Chaptalisation.DateProduitReferenceIncorrecteDateFin,
                    produitReference.DateFin.Value.ToShortDateString());
                }
                else
                {
                    resultatControle.AddError<string>(
                    () => chaptalisation.ProduitReferenceChaptalisationId,
                    BusinessErrorKindsGestionCom.Chaptalisation.DateProduitReferenceIncorrecte,
                    BusinessErrorResGestionCom.Chaptalisation.DateProduitReferenceIncorrecteDateDebut,
                    produitReference.DateDebut.Date.ToShortDateString());
                }               
            }

            return resultatControle;
        }
        /// <summary>
        /// Returns true when dateChaptalisation lies between DateDebut and DateFin, both ends
        /// included and compared on the date only. A missing DateFin leaves the period open.
        /// Example: start 1 Aug and no end gives true for 1 Aug and every later day, and false for
        /// 31 Jul.
        /// </summary>
        public static bool EstDateProduitChaptalisationValide(ProduitReferenceChaptalisation produitReference, DateTime dateChaptalisation)
        {
            Requires.NotNull(produitReference, "produitReference");
            var result = false;
            if (DateHelper.IsLessThanOrEqualTo(produitReference.DateDebut, dateChaptalisation, DateComparisonType.Date))
            {
                if (produitReference.DateFin.HasValue)
                {
                    result = DateHelper.IsGreaterThanOrEqualTo(produitReference.DateFin.Value, dateChaptalisation, DateComparisonType.Date);
                } else
                {
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Valide l'instance de Chaptalisation spécifique GC selon les règles de gestion commerciale
        /// </summary>
        /// <param name="chaptalisation">La chaptalisation GC à valider</param>
        /// <param name="produitReference">Le produit de référence pour la chaptalisation GC</param>
        /// <param name="famArt">Famille d'article du produit manipulé</param>
        /// <returns>Le résultat de la validation de l'instance de Chaptalisation</returns>
        public static BusinessResult ControlerChaptalisationGC(Chaptalisation chaptalisation, ProduitReferenceChaptalisation produitReference, FamArt famArt)
        {
            // famArt drives the lot and vintage rules further down, so it is required even when
            // every other field is filled.
            Requires.NotNull(famArt, "famArt");

            BusinessResult resultatControle = new BusinessResult();
            // The shared checks use the entity's own Dt as the date, so Dt must be set before
            // validation. InitialiserChaptalisationGC sets it.
            resultatControle.Merge(ControlerChaptalisation(chaptalisation, produitReference, chaptalisation.Dt));
            // The two volume checks apply the same comparison from each side. A pair with the
            // volume after not above the volume before therefore marks both volume fields.
            resultatControle.Merge(ControlerVolumeAvantChaptalisation(chaptalisation, chaptalisation.VolumeAvantChapta));
            resultatControle.Merge(ControlerVolumeApresChaptalisation(chaptalisation, chaptalisation.VolumeApresChapta));
            if (GuidHelper.IsNullOrEmpty(chaptalisation.ProduitManipuleId))
            {
                resultatControle.AddError<Guid>(
                    () => chaptalisation.ProduitManipuleId,
                    BusinessErrorKindsGestionCom.Chaptalisation.VinAlcoolConcerneObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.VinAlcoolConcerneObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(chaptalisation.ContenantAvantChaptaId))
            {
                resultatControle.AddError<Guid>(
                    () => chaptalisation.ContenantAvantChaptaId,
                    BusinessErrorKindsGestionCom.Chaptalisation.ContenantAvantChaptaObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.ContenantAvantChaptaObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(chaptalisation.ContenantApresChaptaId))
            {
                resultatControle.AddError<Guid>(
                    () => chaptalisation.ContenantApresChaptaId,
                    BusinessErrorKindsGestionCom.Chaptalisation.ContenantApresChaptaObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.ContenantApresChaptaObligatoire);
            }

            // A chaptalisation without detail lines is rejected. A null list and an empty list are
            // both caught by IsNullOrEmpty.
            if (chaptalisation.ListeChaptalisationDetail.IsNullOrEmpty())
            {
                resultatControle.AddError<List<ChaptalisationDetail>>(
                    () => chaptalisation.ListeChaptalisationDetail,
                    BusinessErrorKindsGestionCom.Chaptalisation.ListeChaptalisationDetailObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.ListeChaptalisationDetailObligatoire);
            }

            // The lot is required only when LotRules says the article family needs a lot for bulk.
            // Otherwise an empty LotId is accepted.
            if (GuidHelper.IsNullOrEmpty(chaptalisation.LotId) && LotRules.EstLotObligatoirePourVrac(famArt))
            {
                resultatControle.AddError<Guid?>(
                    () => chaptalisation.LotId,
                    BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.LotObligatoire);
            }

            // The vintage is required only when the family has VinAlc data and its Millesime flag
            // is set. A family with no VinAlc never requires it.
            if (GuidHelper.IsNullOrEmpty(chaptalisation.MillesimeId) && famArt.VinAlc != null && famArt.VinAlc.Millesime)
            {
                resultatControle.AddError<Guid?>(
                    () => chaptalisation.MillesimeId,
                    BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire,
                    BusinessErrorResGestionCom.Chaptalisation.MillesimeObligatoire);
            }

            return resultatControle;
        }
        /// <summary>
        /// Méthode de validation des lots de chaptalisation détails Gt Registre spécifique chaptalisation
        /// </summary>
        /// <param name="lot">Tous les champs à valider</param>
        /// <param name="depotSociete">L'association entre le Dépot utilisé et la Société à Facturer</param>
        /// <param name="estLotObligatoire">Si le lot de chaptalisation est obligatoire</param>
        /// <returns>Retourne vrai si la saisie de lot est valide sinon faux</returns>
        public static BusinessResult ValiderChaptalisationDetail(ChaptalisationDetail lot, DepotSociete depotSociete, bool estLotObligatoire)
        {
            // Checks one detail line on its own. The caller looks up the depot and company
            // association and decides whether a lot is mandatory, then passes both in.
            BusinessResult resultatControle = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(lot.DepotId))
            {
                resultatControle.AddError<Guid>(() => lot.DepotId, BusinessErrorKindsGestionCom.Chaptalisation.DepotObligatoire, BusinessErrorResGestionCom.Chaptalisation.DepotObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(lot.EntrepriseFacturanteId))
            {
                resultatControle.AddError<Guid>(() => lot.EntrepriseFacturanteId, BusinessErrorKindsGestionCom.Chaptalisation.EntrepriseIdObligatoire, BusinessErrorResGestionCom.Chaptalisation.EntrepriseIdObligatoire);
            }

            // The test matches a quantity exactly equal to zero.
            if (lot.Quantite == decimal.Zero)
            {
                resultatControle.AddError<decimal>(() => lot.Quantite, BusinessErrorKindsGestionCom.Chaptalisation.QuantiteObligatoire, BusinessErrorResGestionCom.Chaptalisation.QtNegativeOuZero);
            }

            // A null association means the chosen depot and invoicing company do not go together.
            // The error is attached to both fields so that each of them shows it.
            if (depotSociete == null)
            {
                resultatControle.AddError<Guid>(() => lot.DepotId, BusinessErrorKindsGestionCom.Chaptalisation.AssociationDepotSocieteIncompatible, BusinessErrorResGestionCom.Chaptalisation.AssociationDepotSocieteIncompatible);
                resultatControle.AddError<Guid>(() => lot.EntrepriseFacturanteId, BusinessErrorKindsGestionCom.Chaptalisation.AssociationDepotSocieteIncompatible, BusinessErrorResGestionCom.Chaptalisation.AssociationDepotSocieteIncompatible);
            }

            // estLotObligatoire comes from the caller, unlike ControlerChaptalisationGC, which
            // asks LotRules itself.
            if (estLotObligatoire && GuidHelper.IsNullOrEmpty(lot.LotId))
            {
                resultatControle.AddError<Guid?>(() => lot.LotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Chaptalisation.LotObligatoire);
            }

            return resultatControle;
        }
        /// <summary>
        /// Prepares a fresh commercial chaptalisation for entry. The shared initialiser runs first,
        /// assigning a new Id and possibly the reference product. The stock movement fields are set
        /// after it, and the volumes and sugar content are cleared so that the user must enter them
        /// again.
        /// </summary>
        public static void InitialiserChaptalisationGC(Chaptalisation chapta, ProduitReferenceChaptalisation produitReference, DateTime dateChaptalisation)
        {
            Requires.NotNull(chapta, "chapta");
            InitialiserChaptalisation(chapta, produitReference, dateChaptalisation);
            // DtSysteme records the clock time of creation. Dt is the business date given by the
            // caller, and validation later checks against Dt.
            chapta.DtSysteme = DateTime.Now;
            chapta.Dt = dateChaptalisation;
            chapta.MvtStockNatureId = StockCst.MvtStockNatureCode.Chaptalisation;
            chapta.VolumeAvantChapta = null;
            chapta.VolumeApresChapta = null;
            chapta.TeneurEnSucre = null;
        }
        /// <summary>
        /// Common to both settings. Every call replaces Id with a new Guid. The reference product
        /// id is assigned only when a reference is given and is valid on dateChapta, so an
        /// out-of-period reference leaves the previous id untouched.
        /// </summary>
        private static void InitialiserChaptalisation(IChaptalisation chaptalisation, ProduitReferenceChaptalisation produitReference, DateTime dateChapta)
        {
            chaptalisation.Id = Guid.NewGuid();
            if (produitReference != null && EstDateProduitChaptalisationValide(produitReference,dateChapta))
            {
                chaptalisation.ProduitReferenceChaptalisationId = produitReference.Id;
            }
        }
        /// <summary>
        /// Validates the strength after chaptalisation. The value tested is the tavApres argument,
        /// while the strength before is read from the entity. Each stage runs only if the earlier
        /// ones passed, so at most one error is added.
        /// </summary>
        public static BusinessResult ControlerTAVApres(IChaptalisation chaptalisationAControler, decimal? tavApres)
        {
            BusinessResult resultatControle = new BusinessResult();

            // Null and zero are both treated as missing, so a zero strength produces the required
            // message rather than the out-of-range one.
            if (tavApres == null || tavApres == decimal.Zero)
            {
                resultatControle.AddError<decimal>(() => chaptalisationAControler.TavApresChapta, BusinessErrorKindsGestionCom.Chaptalisation.TAVApresObligatoire, BusinessErrorResGestionCom.Chaptalisation.TAVApresObligatoire);
            }

            if (resultatControle.IsSuccess)
            {
                if (tavApres != null)
                {
                    // The accepted range is 0.01 to 99.99 inclusive. With zero already rejected,
                    // this mainly catches negative values and values above 99.99.
                    if (tavApres < 0.01m || tavApres > 99.99m)
                    {
                        resultatControle.AddError<decimal>(() => chaptalisationAControler.TavApresChapta, BusinessErrorKindsGestionCom.Chaptalisation.TAVApresHorsIntervalle, BusinessErrorResGestionCom.Chaptalisation.TAVApresHorsIntervalle);
                    }
                }

                // A zero strength before counts as not entered yet and skips the comparison. Only
                // a strictly lower after value is reported here. Example: before 11.0 and after
                // 10.5 is an error, while equal values pass this check.
                if (resultatControle.IsSuccess && tavApres != null && chaptalisationAControler.TavAvantChapta != decimal.Zero && tavApres < chaptalisationAControler.TavAvantChapta)
                {
                    resultatControle.AddError<decimal>(() => chaptalisationAControler.TavApresChapta, BusinessErrorKindsGestionCom.Chaptalisation.TavAvantSuperieurTavApres, BusinessErrorResGestionCom.Chaptalisation.TavAvantSuperieurTavApres);
                }
            }

            return resultatControle;
        }

        /// <summary>
        /// True only in the Champagne context and when at least one of the two RCA flags is set.
        /// </summary>
        public static bool EstContexteChampenoisEtRCA(bool estContexteChampenois, bool estRCA, bool estRCAAutonome)
        {
            return estContexteChampenois && (estRCA || estRCAAutonome);
        }

        /// <summary>
        /// Mirror of ControlerTAVApres for the strength before, with the same null-or-zero, range
        /// and stepwise rules. The after value is read from the entity.
        /// </summary>
        public static BusinessResult ControlerTAVAvant(IChaptalisation chaptalisationAControler, decimal? tavAvant)
        {
            BusinessResult resultatControle = new BusinessResult();

            if (tavAvant == null || tavAvant == decimal.Zero)
            {
                resultatControle.AddError<decimal>(() => chaptalisationAControler.TavAvantChapta, BusinessErrorKindsGestionCom.Chaptalisation.TAVAvantObligatoire, BusinessErrorResGestionCom.Chaptalisation.TAVAvantObligatoire);
            }

            if (resultatControle.IsSuccess)
            {
                if (tavAvant != null)
                {
                    if (tavAvant < 0.01m || tavAvant > 99.99m)
                    {
                        resultatControle.AddError<decimal>(() => chaptalisationAControler.TavAvantChapta, BusinessErrorKindsGestionCom.Chaptalisation.TAVAvantHorsIntervalle, BusinessErrorResGestionCom.Chaptalisation.TAVAvantHorsIntervalle);
                    }
                }

                // The comparison here uses less-than-or-equal, so equal strengths fail on this
                // side. Example: before 10.5 and after 10.5 adds this error on TavAvantChapta,
                // while ControlerTAVApres accepts the same pair.
                if (resultatControle.IsSuccess && chaptalisationAControler.TavApresChapta != decimal.Zero && tavAvant != null && chaptalisationAControler.TavApresChapta <= tavAvant)
                {
                    resultatControle.AddError<decimal>(() => chaptalisationAControler.TavAvantChapta, BusinessErrorKindsGestionCom.Chaptalisation.TavAvantSuperieurTavApres, BusinessErrorResGestionCom.Chaptalisation.TavAvantSuperieurTavApres);
                }
            }

            return resultatControle;
        }

        /// <summary>
        /// A missing volume before is reported as required. When it is present, it is compared with
        /// the entity's volume after, but only if that one is set. Example: before 100 and after
        /// 100 fails, while before 100 and after 101.32 passes.
        /// </summary>
        public static BusinessResult ControlerVolumeAvantChaptalisation(Chaptalisation chaptalisation, decimal? volumeAvantChapta)
        {
            BusinessResult resultatControle = new BusinessResult();
            if (volumeAvantChapta.HasValue)
            {
                if (chaptalisation.VolumeApresChapta != null && chaptalisation.VolumeApresChapta <= volumeAvantChapta)
                {
                    resultatControle.AddError<Nullable<decimal>>(
                        () => chaptalisation.VolumeAvantChapta,
                        BusinessErrorKindsGestionCom.Chaptalisation.VolumeAvantChaptaSuperieurVolumeApresChapta,
                        BusinessErrorResGestionCom.Chaptalisation.VolumeAvantChaptaSuperieurVolumeApresChapta);
                }
            }
            else
            {
                resultatControle.AddError<Nullable<decimal>>(() => chaptalisation.VolumeAvantChapta, BusinessErrorKindsGestionCom.Chaptalisation.VolumeAvantChaptaObligatoire, BusinessErrorResGestionCom.Chaptalisation.VolumeAvantChaptaObligatoire);
            }

            return resultatControle;
        }

        /// <summary>
        /// Same rule seen from the volume after. Example: after 100 and before 100 fails here too,
        /// so ControlerChaptalisationGC flags both volume fields for the same pair.
        /// </summary>
        public static BusinessResult ControlerVolumeApresChaptalisation(Chaptalisation chaptalisation, decimal? volumeApresChapta)
        {
            BusinessResult resultatControle = new BusinessResult();
            if (volumeApresChapta.HasValue)
            {
                if (chaptalisation.VolumeAvantChapta != null && volumeApresChapta <= chaptalisation.VolumeAvantChapta)
                {
                    resultatControle.AddError<Nullable<decimal>>(
                    () => chaptalisation.VolumeApresChapta,
                    BusinessErrorKindsGestionCom.Chaptalisation.VolumeApresChaptaInferieurVolumeAvantChapta,
                    BusinessErrorResGestionCom.Chaptalisation.VolumeApresChaptaInferieurVolumeAvantChapta);
                }
            }
            else
            {
                resultatControle.AddError<Nullable<decimal>>(() => chaptalisation.VolumeApresChapta, BusinessErrorKindsGestionCom.Chaptalisation.VolumeApresChaptaObligatoire, BusinessErrorResGestionCom.Chaptalisation.VolumeApresChaptaObligatoire);
            }

            return resultatControle;
        }

        #endregion

        #region Méthodes communes aux modules GC et cave


        /// <summary>
        /// Sugar quantity is the strength gain times the referential quantity times the volume,
        /// divided by 1000. Example: before 10 and after 11.5 with referential 17 and volume 100
        /// gives 1.5 × 17 × 100 / 1000 = 2.55. A negative gain gives a negative quantity.
        /// </summary>
        private static decimal DonnerQuantiteSucre(decimal tavAvant, decimal tavApres, decimal qteReferentiel, decimal volumeContenant)
        {
            return (tavApres - tavAvant) * qteReferentiel * volumeContenant / 1000;
        }

        /// <summary>
        /// Converts the sugar quantity into an amount of liquid with the given sugar content by
        /// multiplying by 1000 / content. Example: 2.55 of sugar with content 500 gives 2.55 × 2 =
        /// 5.1. A zero content returns zero instead of dividing by zero.
        /// </summary>
        private static decimal DonnerQuantiteLiqueurOuMCR(decimal tavAvant, decimal tavApres, decimal qteReferentiel, decimal volumeContenant, decimal teneurEnSucre)
        {
            if (teneurEnSucre == decimal.Zero)
            {
                return decimal.Zero;
            }

            return DonnerQuantiteSucre(tavAvant, tavApres, qteReferentiel, volumeContenant) * (1000 / teneurEnSucre);
        }

        /// <summary>
        /// Inverse of DonnerQuantiteLiqueurOuMCR: 1000 / (quantite / sugar) equals 1000 × sugar /
        /// quantite. Example: sugar 2.55 and quantity 5.1 give 500. A zero quantity or a zero
        /// strength gain makes a decimal divisor zero, and that throws DivideByZeroException.
        /// </summary>
        public static decimal DonnerTeneurEnSucre(decimal tavAvant, decimal tavApres, decimal qteReferentiel, decimal volumeContenant, decimal quantite)
        {
            return 1000 / (quantite / DonnerQuantiteSucre(tavAvant, tavApres, qteReferentiel, volumeContenant));
        }

        /// <summary>
        /// Donner la quantité à chaptaliser
        /// </summary>
        /// <param name="typeAddition">Type d'addition</param>
        /// <param name="tavAvant">Tav avant</param>
        /// <param name="tavApres">Tav après</param>
        /// <param name="qteReferentiel">Quantité dans le référentiel</param>
        /// <param name="volumeContenant">Le volume du contenant</param>
        /// <param name="teneurEnSucre">La teneur en sucre</param>
        /// <returns>Retourne la quantité à chaptaliser => volume sucre</returns>
        public static decimal DonnerQuantiteAChaptaliser(TypeAdditionEnum typeAddition, decimal tavAvant, decimal tavApres, decimal qteReferentiel, decimal volumeContenant, decimal? teneurEnSucre)
        {
            // Stays zero when the addition is not sugar and no sugar content is given, because
            // there is then nothing to convert the sugar quantity with.
            decimal quantiteAChaptaliser;

            quantiteAChaptaliser = default(decimal);
            // Sugar is added as such. Every other addition type, including any value not listed,
            // goes through the sugar content conversion.
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                quantiteAChaptaliser = DonnerQuantiteSucre(tavAvant, tavApres, qteReferentiel, volumeContenant);
            } else if (teneurEnSucre != null)
            {
                quantiteAChaptaliser = DonnerQuantiteLiqueurOuMCR(tavAvant, tavApres, qteReferentiel, volumeContenant, teneurEnSucre.Value);
            }

            return quantiteAChaptaliser;
        }

        /// <summary>
        /// Donner le volume après chapta
        /// </summary>
        /// <param name="typeAddition">Type d'addition</param>
        /// <param name="volumeAvantChapta">Volume avant chapta</param>
        /// <param name="quantiteAjoutee">Quantité ajoutée</param>
        /// <param name="volumeGenereParFonteKiloSucre">Volume généré</param>
        /// <returns>Retourne le volume après hapta</returns>
        public static decimal DonnerVolumeApresChapta(TypeAdditionEnum typeAddition, decimal volumeAvantChapta, decimal quantiteAjoutee, decimal volumeGenereParFonteKiloSucre = 0.0066m)
        {
            // For sugar the quantity is a weight, and each unit adds volumeGenereParFonteKiloSucre
            // of volume. Example: 100 + 200 × 0.0066 = 101.32. For the other types the quantity is
            // already a volume and is added as it is, so 100 + 5.1 gives 105.1.
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                return volumeAvantChapta + (quantiteAjoutee * volumeGenereParFonteKiloSucre);
            }

            return volumeAvantChapta + quantiteAjoutee;
        }

        /// <summary>
        /// Donner le volume généré par fonte kilo sucre
        /// </summary>
        /// <param name="volumeAvantChapta">Volume avant chapta</param>
        /// <param name="quantiteAjoutee">Total quantité ajoutée</param>
        /// <param name="volumeApresChapta">Volume après chapta</param>
        /// <returns>Retourne le volume généré par fonte kilo sucre</returns>
        public static decimal DonnerVolumeGenereParFonteKiloSucre(decimal volumeAvantChapta, decimal quantiteAjoutee, decimal volumeApresChapta)
        {
            decimal volumeGenereParFonteKiloSucre;

            volumeGenereParFonteKiloSucre = default(decimal);
            // A zero quantity would divide by zero, so the result stays zero. Example: (101.32 −
            // 100) / 200 gives 0.0066, the default factor of DonnerVolumeApresChapta.
            if (quantiteAjoutee != decimal.Zero)
            {
                volumeGenereParFonteKiloSucre = (volumeApresChapta - volumeAvantChapta) / quantiteAjoutee;
            }

            return volumeGenereParFonteKiloSucre;
        }

        /// <summary>
        /// Gives the figure shown in the summary sentence. For sugar, volumeGenere must have a
        /// value, because reading Value on an empty nullable throws InvalidOperationException. For
        /// other types the total is returned and volumeGenere is not read.
        /// </summary>
        public static decimal DonnerQuantiteCalculeePourPhraseSynthese(TypeAdditionEnum typeAddition, decimal totalQuantiteAjoute, decimal? volumeGenere)
        {
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                return totalQuantiteAjoute * volumeGenere.Value;
            }

            return totalQuantiteAjoute;
        }

        /// <summary>
        /// Renvoi le libellé pour l'infobulle
        /// </summary>
        /// <param name="typeAddition">Type Addition</param>
        /// <returns>Retourne le libellé correspondant au type d'addition</returns>
        public static string DonnerLibelleInfoBulle(TypeAdditionEnum typeAddition)
        {
            // Sugar gets its own tooltip text. Liqueur, MCR and any other type share the second
            // text.
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.LibelleInformationSucre");
            }

            return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.LibelleInformationLiqueurMCR");
        }

        /// <summary>
        /// Sugar content is labelled with the HL unit text for sugar and with the GL unit text for
        /// every other type.
        /// </summary>
        public static string DonnerLibelleUniteTeneurSucre(TypeAdditionEnum typeAddition)
        {
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.UniteHL");
            }

            return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.UniteGL");
        }

        /// <summary>
        /// Donner le libellé de l'unité de la quantité
        /// </summary>
        /// <param name="typeAddition">Type d'addition</param>
        /// <returns>Retourne le libellé correspondant au type d'addition</returns>
        public static string DonnerLibelleUniteQuantite(TypeAdditionEnum typeAddition)
        {
            // Matches DonnerVolumeApresChapta: a sugar quantity is labelled in kilograms and every
            // other quantity in litres.
            if (typeAddition == TypeAdditionEnum.Sucre)
            {
                return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.UniteKg");
            }

            return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieChaptalisationForm.UniteLitre");
        }

        /// <summary>
        /// Donner la teneur en sucre ou le volume genere de la fonte de sucre
        /// </summary>
        /// <param name="typeAddition">Type d'addition</param>
        /// <param name="chaptalisation">Chaptalisation</param>
        public static void DonnerTeneurEnSucreOuVolumeGenereFonteSucre(TypeAdditionEnum typeAddition, IChaptalisation chaptalisation)
        {
            // A null entity is ignored. Both branches clear TeneurEnSucre, so a content typed for
            // one addition type never carries over to another.
            if (chaptalisation != null)
            {
                if (typeAddition == TypeAdditionEnum.Sucre)
                {
                    // For sugar the generated volume gets the value 0.66. For the other types it
                    // is cleared, because they use a sugar content instead.
                    chaptalisation.VolumeGenereFonteSucre = 0.66m;
                    chaptalisation.TeneurEnSucre = null;
                }
                else
                {
                    chaptalisation.VolumeGenereFonteSucre = null;
                    chaptalisation.TeneurEnSucre = null;
                }
            }
        }

        public static ProduitListeCst.TypeProduitListeEnum RenvoyerFiltreArticle(TypeAdditionEnum typeAddition)
        {
            // Chooses the product list filter for the article picker from the addition type. Any
            // value without its own case returns the TIV filter and the sugar filter combined with
            // a bitwise OR.
            switch (typeAddition)
            {
                case TypeAdditionEnum.Liqueur:
                    return ProduitListeCst.TypeProduitListeEnum.PoliceFromFamille;
                case TypeAdditionEnum.MCR:
                    return ProduitListeCst.TypeProduitListeEnum.PoliceTIV;
                case TypeAdditionEnum.Sucre:
                    return ProduitListeCst.TypeProduitListeEnum.PoliceFiltreTypeProduitSucre;
                default:
                    return ProduitListeCst.TypeProduitListeEnum.PoliceTIV | ProduitListeCst.TypeProduitListeEnum.PoliceFiltreTypeProduitSucre;
            }

        }

        #endregion

        #region Méthodes pour le module cave

        /// <summary>
        /// Tank version of the initialisation. A null entity is ignored. After the shared Id and
        /// reference step, each of the three movement details is created only if it is missing and
        /// is tagged with its role. Details that already exist are kept, and only the sugar content
        /// is cleared.
        /// </summary>
        public static void InitialiserChaptalisationCuve(Cuverie.Interventions.Chaptalisation chaptalisation, ProduitReferenceChaptalisation produitReference, DateTime dateChapta)
        {
            if (chaptalisation != null)
            {
                InitialiserChaptalisation(chaptalisation, produitReference, dateChapta);
                if (chaptalisation.VinBase == null)
                {
                    chaptalisation.VinBase = new MvtDetail();
                    chaptalisation.VinBase.TypeMvtDetail = TypeMvtDetailEnum.VinBase;
                }

                if (chaptalisation.Liqueur == null)
                {
                    chaptalisation.Liqueur = new MvtDetail();
                    chaptalisation.Liqueur.TypeMvtDetail = TypeMvtDetailEnum.Liqueur;
                }

                if (chaptalisation.VinObtenu == null)
                {
                    chaptalisation.VinObtenu = new MvtDetail();
                    chaptalisation.VinObtenu.TypeMvtDetail = TypeMvtDetailEnum.VinObtenu;
                }

                chaptalisation.TeneurEnSucre = null;
            }
        }

        /// <summary>
        /// The reads of VinBase and VinObtenu below need both details to exist, which
        /// InitialiserChaptalisationCuve ensures. The container checks come before the shared
        /// checks, so their errors are listed first.
        /// </summary>
        public static BusinessResult ControlerChaptalisationCuve(Cuverie.Interventions.Chaptalisation chaptalisation, TypeAdditionEnum typeAddition, ContenuListe contenuListeVinObtenu, ProduitReferenceChaptalisation produitReference, DateTime dateChaptalisation)
        {
            BusinessResult resultatControle = new BusinessResult();

            if (chaptalisation.VinBase.ContenuAvantMvtId == null)
            {
                resultatControle.AddError<Guid?>(() => chaptalisation.VinBase.ContenuAvantMvtId, BusinessErrorKindsGestionCom.Chaptalisation.ContenantAvantChaptaObligatoire, BusinessErrorResGestionCom.Chaptalisation.ContenantAvantChaptaObligatoire);
            }

            if (chaptalisation.VinObtenu.ContenuAvantMvtId == null)
            {
                resultatControle.AddError<Guid?>(() => chaptalisation.VinObtenu.ContenuAvantMvtId, BusinessErrorKindsGestionCom.Chaptalisation.ContenantApresChaptaObligatoire, BusinessErrorResGestionCom.Chaptalisation.ContenantApresChaptaObligatoire);
            }

            resultatControle.Merge(ControlerChaptalisation(chaptalisation, produitReference, dateChaptalisation));

            if (chaptalisation.Liqueur != null)
            {
                // The liqueur may not be drawn from the tank that holds the base wine.
                if (GuidHelper.IsEqual(chaptalisation.VinBase.ContenuAvantMvtId, chaptalisation.Liqueur.ContenuAvantMvtId))
                {
                    resultatControle.AddError<Guid?>(() => chaptalisation.Liqueur.ContenuAvantMvtId, BusinessErrorKindsCuverie.Chaptalisations.CuveVinBaseEtLiqueurIdentique, BusinessErrorResCuverie.Chaptalisations.CuveVinBaseEtLiqueurIdentique);
                }
            }

            if (contenuListeVinObtenu != null)
            {
                // When the base wine and the obtained wine use the same tank, the tank's current
                // content is counted as zero. Otherwise it is added to the obtained quantity.
                // Example: capacity 1000 with 400 already in a different tank and 700 obtained
                // gives 1100 and fails. The same 700 in the base wine's own tank passes.
                var quantiteALaDestination = GuidHelper.IsEqual(chaptalisation.VinBase.ContenuAvantMvtId, chaptalisation.VinObtenu.ContenuAvantMvtId) ? decimal.Zero : IContenuRules.CalculerQuantiteCourante(contenuListeVinObtenu);
                if ((chaptalisation.VinObtenu.Quantite + quantiteALaDestination) > contenuListeVinObtenu.ContenantListe.Capacite)
                {
                    resultatControle.AddError<Guid?>(() => chaptalisation.VinObtenu.ContenuAvantMvtId, BusinessErrorKindsCuverie.MvtDetails.QuantiteSuperieureALaCapacite, BusinessErrorResCuverie.MvtDetails.VolumeFinalDoitEtreInferieurALaCapacite);
                }
            }

            // Extra requirements depend on the addition type. Liqueur needs a sugar content and a
            // source tank. MCR needs a sugar content and additional product lots. Sugar needs the
            // generated volume and lots. Any other value adds nothing.
            switch (typeAddition)
            {
                case TypeAdditionEnum.Liqueur:
                    {
                        if (chaptalisation.TeneurEnSucre == null)
                        {
                            resultatControle.AddError<Nullable<decimal>>(() => chaptalisation.TeneurEnSucre, BusinessErrorKindsCuverie.Chaptalisations.TeneurSucreObligatoire, BusinessErrorResCuverie.Chaptalisations.TeneurSucreObligatoire);
                        }

                        if (chaptalisation.Liqueur.ContenuAvantMvtId == null)
                        {
                            resultatControle.AddError<Nullable<Guid>>(() => chaptalisation.Liqueur.ContenuAvantMvtId, BusinessErrorKindsCuverie.Chaptalisations.LiqueurObligatoire, BusinessErrorResCuverie.Chaptalisations.LiqueurObligatoire);
                        }

                        break;
                    }

                case TypeAdditionEnum.MCR:
                    {
                        if (chaptalisation.TeneurEnSucre == null)
                        {
                            resultatControle.AddError<Nullable<decimal>>(() => chaptalisation.TeneurEnSucre, BusinessErrorKindsCuverie.Chaptalisations.TeneurSucreObligatoire, BusinessErrorResCuverie.Chaptalisations.TeneurSucreObligatoire);
                        }

                        if (chaptalisation.LotsPdtAdditionnel.IsNullOrEmpty())
                        {
                            resultatControle.AddError<List<LotPdtAdditionnel>>(() => chaptalisation.LotsPdtAdditionnel, BusinessErrorKindsCuverie.Chaptalisations.LotPdtAdditionnelObligatoire, BusinessErrorResCuverie.Chaptalisations.LotPdtAdditionnelObligatoire);
                        }

                        break;
                    }

                case TypeAdditionEnum.Sucre:
                    {
                        if (chaptalisation.VolumeGenereFonteSucre == null)
                        {
                            resultatControle.AddError<Nullable<decimal>>(() => chaptalisation.VolumeGenereFonteSucre, BusinessErrorKindsCuverie.Chaptalisations.VolumeHLGenereObligatoire, BusinessErrorResCuverie.Chaptalisations.VolumeHLGenereObligatoire);
                        }

                        if (chaptalisation.LotsPdtAdditionnel.IsNullOrEmpty())
                        {
                            resultatControle.AddError<List<LotPdtAdditionnel>>(() => chaptalisation.LotsPdtAdditionnel, BusinessErrorKindsCuverie.Chaptalisations.LotPdtAdditionnelObligatoire, BusinessErrorResCuverie.Chaptalisations.LotPdtAdditionnelObligatoire);
                        }

                        break;
                    }
            }

            return resultatControle;
        }

        /// <summary>
        /// Describes where the addition came from by passing only the liqueur detail to
        /// MvtDetailRules. br is always assigned. A null entity yields an empty string and an empty
        /// result.
        /// </summary>
        public static string DonnerDescriptionOrigines(Cuverie.Interventions.Chaptalisation chaptalisation, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult brDetail;
            string descriptionOrigines = string.Empty;
            if (chaptalisation != null)
            {
                descriptionOrigines = MvtDetailRules.DonnerDescription(new List<MvtDetail>() { chaptalisation.Liqueur }, interventionsRulesDataProvider, cultureInfo, out brDetail);
                br.Merge(brDetail);
            }

            return descriptionOrigines;
        }

        /// <summary>
        /// Describes the destination the same way, using only the obtained wine detail.
        /// </summary>
        public static string DonnerDescriptionDestinations(Cuverie.Interventions.Chaptalisation chaptalisation, IInterventionsRulesDataProvider interventionsRulesDataProvider, IFormatProvider cultureInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult brDetail;
            string descriptionDestinations = string.Empty;
            if (chaptalisation != null)
            {
                descriptionDestinations = MvtDetailRules.DonnerDescription(new List<MvtDetail>() { chaptalisation.VinObtenu }, interventionsRulesDataProvider, cultureInfo, out brDetail);
                br.Merge(brDetail);
            }

            return descriptionDestinations;
        }

        /// <summary>
        /// Keeps the depot and company associations whose company is the base wine's invoicing
        /// company. Where is deferred, so the filter runs again each time the sequence is read
        /// below. lotPdtAdditionnel serves only as the field the errors attach to.
        /// </summary>
        public static BusinessResult ControlerDepotLotPdtAdditionnel(List<DepotSociete> listeDepotSociete, LotPdtAdditionnel lotPdtAdditionnel, bool possedeModuleRegistreCaveActif, Guid vinBaseEntrepriseFacturanteId)
        {
            BusinessResult resultatControle = new BusinessResult();
            var listeDepotSelonSocieteFacturante = listeDepotSociete.Where(depotSociete => (GuidHelper.IsEqual(depotSociete.SocieteId, vinBaseEntrepriseFacturanteId)));
            if (listeDepotSelonSocieteFacturante.IsNullOrEmpty())
            {
                resultatControle.AddError<Nullable<Guid>>(() => lotPdtAdditionnel.DepotId, BusinessErrorKindsCuverie.Chaptalisations.SocietePdtAdditionnelDifferente, BusinessErrorResCuverie.Chaptalisations.SocietePdtAdditionnelDifferente);
            }
            else if (possedeModuleRegistreCaveActif == true)
            {
                // With the cellar register module active, at least one of the matching depots must
                // have a fiscal entity id. Which one it is does not matter.
                var depot = listeDepotSelonSocieteFacturante.FirstOrDefault(d => (!GuidHelper.IsNullOrEmpty(d.EntrFiscId)));
                if (depot == null)
                {
                    resultatControle.AddError<Nullable<Guid>>(() => lotPdtAdditionnel.DepotId, BusinessErrorKindsCuverie.Chaptalisations.DepotSansEntrFisc, BusinessErrorResCuverie.Chaptalisations.DepotSansEntrFisc);
                }
            }

            return resultatControle;
        }
        #endregion

        /// <summary>
        /// Finds the referential quantity for the product colour that is in force on the date. Both
        /// ends of the period are included and a null DateFin leaves it open. If several entries
        /// match, the first in list order wins. If none matches, the default constant from
        /// GestionComCst is used.
        /// </summary>
        public static decimal DonnerQuantiteReferentielChaptalisation(DateTime dateChaptalisation, string couleurProduit, List<QuantiteReferentielChaptalisation> listeQuantitesPossibles)
        {
            CouleurQuantiteReferentielAlcoolChaptalisationEnum couleur = DonnerCouleurQuantiteAChaptaliser(couleurProduit);
            QuantiteReferentielChaptalisation resultat = listeQuantitesPossibles.FirstOrDefault(x => x.CouleurQuantiteReferentiel == couleur &&
                                                                                             DateHelper.IsLessThanOrEqualTo(x.DateDebut, dateChaptalisation, DateComparisonType.Date) &&
                                                                                             (x.DateFin == null || DateHelper.IsGreaterThanOrEqualTo(x.DateFin, dateChaptalisation, DateComparisonType.Date)));
            if(resultat == null)
            {
                resultat = new QuantiteReferentielChaptalisation()
                {
                    Quantite = GestionComCst.QuantiteReferentielChaptalisation.QuantiteDefautReferentielChaptalisation,
                };
            }

            return resultat.Quantite;
        }

        private static CouleurQuantiteReferentielAlcoolChaptalisationEnum DonnerCouleurQuantiteAChaptaliser(string couleurId)
        {
            // The colour id is first turned into a product code by RecolteRules. It is then
            // compared, ignoring case, with the white and red codes.
            string codeCouleur = RecolteRules.DonnerCodeProduitDRACouleur(couleurId);
            if (codeCouleur != null)
            {
                if (string.Equals(ProduitCst.CodeProduitCst.DRAB, codeCouleur, StringComparison.OrdinalIgnoreCase))
                {
                    return CouleurQuantiteReferentielAlcoolChaptalisationEnum.BLANC;
                }
                else if (string.Equals(ProduitCst.CodeProduitCst.DRAR, codeCouleur, StringComparison.OrdinalIgnoreCase))
                {
                    return CouleurQuantiteReferentielAlcoolChaptalisationEnum.ROUGE;
                }
            }

            // Any code other than white or red, including an unresolved one (rosé), falls back to AUTRE.
            return CouleurQuantiteReferentielAlcoolChaptalisationEnum.AUTRE;
        }
    }
}
