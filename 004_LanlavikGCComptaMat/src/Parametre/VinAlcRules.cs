using Lanlavik.Data.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using static Lanlavik.Math;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.ComptaMat;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public static class VinAlcRules
    {
        #region Propriétés constantes
        /// <summary>Degré d'alcool minimum admis</summary>
        public static readonly double DegreAlcoolMinimumAdmis = 0;
        /// <summary>Degré d'alcool maximum admis</summary>
        public static readonly double DegreAlcoolMaximumAdmis = 100;
        #endregion

        #region Méthodes publiques
        /// <summary>
        /// Returns the first tax that is neither the security stamp nor the sugar tax, in list
        /// order, or null when there is none. A null list throws.
        /// </summary>
        public static DroitsTaxesDouane RecupererDroit(List<DroitsTaxesDouane> listeDroitsTaxes)
        {
            if (listeDroitsTaxes.Any())
            {
                return listeDroitsTaxes.Where(droit => !StringHelperGc.CompareChainesSansCasseSensitive(droit.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.VIGNETTE_SECU) && !StringHelperGc.CompareChainesSansCasseSensitive(droit.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.TAXE_SUCRE)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Takes the first rate, in stored order, dated on or before the campaign end. The list
        /// order therefore decides which eligible rate wins.
        /// </summary>
        public static DroitsTaxesDouaneTaux RecupererTaxe(DroitsTaxesDouane droitsTaxesDouane, Campagne campagne)
        {
            if (droitsTaxesDouane != null && droitsTaxesDouane.Taux.Any() && campagne != null)
            {
                return droitsTaxesDouane.Taux.Where(taux => taux.Dt.IsLessThanOrEqualTo(campagne.DtFin)).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Renvoie vrai si le type passé en paramètre correspond à un vin mousseux
        /// </summary>
        /// <param name="typeVinAlcId">Le type de famille de produit</param>
        /// <returns>Si vrai, la famille est un vin mousseux</returns>
        public static bool EstVinMousseux(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseux
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseuxCremant
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseuxMethTradition
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinPetillant;
        }

        /// <summary>
        /// Renvoie vrai si le type passé en paramètre correspond à un vin tranquille
        /// </summary>
        /// <param name="typeVinAlcId">Le type de famille de produit</param>
        /// <returns>Si vrai, la famille est un ivn tranquille</returns>
        public static bool EstVinTranquille(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinPaille
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinSelecGrainsNobles
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinTrieesSuccessives
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinVendangesTardives
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinJaune
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinPrimeur
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinSurLie
                // l'ajout de l'identifiant du type vin Tranquille pour le traitement de la dénomination "Vin" dans le cadre de l'inao
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE
                // #72716 
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.AutreVin
                // #97729 La famille "Vin destiné à l'élaboration de"
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinDestineElaboration;
        }

        /// <summary>
        /// Renvoie vrai si le type passé en paramètre correspond à un vin tranquille ou un vin mousseux
        /// </summary>
        /// <param name="vinAlc">Le type de famille de produit</param>
        /// <returns>Si vrai, la famille est un vin tranquille ou un vin mousseux</returns>
        public static bool EstVinTranquilleOuMousseux(VinAlc vinAlc)
        {
            if (vinAlc != null && vinAlc.TypeVinAlcId.HasValue)
            {
                return VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value) || VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value);
            }
            return false;
        }

        /// <summary>
        /// Renvoie vrai si le type passé en paramètre correspond à un vin de base pour effervescent
        /// </summary>
        /// <param name="typeVinAlcId">Le type de famille de produit</param>
        /// <returns>Si vrai, la famille est un vin de base pour effervescent</returns>
        public static bool EstVinDeBasePourEfferscent(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent;
        }

        /// <summary>
        /// Renvoie vrai si le type vin est un vin effervescent
        /// </summary>
        /// <param name="typeVinAlcId">Le type de famille de produit</param>
        /// <returns>Si vrai, la famille est un vin effervescent</returns>
        public static bool EstVinEffervescent(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.VinBase_PourEffervescent
                   || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseux
                   || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseuxCremant
                   || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinMousseuxMethTradition
                   || typeVinAlcId == ParametreCst.TypeVinAlcCode.VinPetillant;
        }

        /// <summary>
        /// Indique si AlcoolPur suffisant pour passer mouvement
        /// </summary>
        /// <param name="typeVinAlcId">Id du type de famille</param>
        /// <param name="qualiteVinId">Id de la qualité</param>
        /// <param name="libelleFiscalId">Id du libellé fiscal</param>
        /// <returns>Vrai si AlcoolPur</returns>
        public static bool EstConcerneParAlcoolPur(int? typeVinAlcId, string qualiteVinId, string libelleFiscalId)
        {
            return (typeVinAlcId == null ? false :
                EstAlcoolFortIndetermineVignetteSecu(typeVinAlcId.Value)
                || EstAlcoolFortNonSoumisVignetteSecu(typeVinAlcId.Value, qualiteVinId)
                || EstAlcoolFortSoumisVignetteSecu(typeVinAlcId.Value))
                || DematerialisationRules.EstLibelleFiscalDegreSaisissable(libelleFiscalId);
        }

        /// <summary>
        /// Indique si le type de famille d'alcool est soumis à la vignette sécu
        /// </summary>
        /// <param name="typeVinAlcId">Id du type de famille</param>
        /// <returns>Vrai si soumis a la vignette sécu</returns>
        public static bool EstAlcoolFortSoumisVignetteSecu(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Cidre
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Fruits
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Marc
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Poire
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Vin
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.RHUM;
        }


        /// <summary>
        /// Indique si le type de famille d'alcool n'est pas soumis à la vignette sécu
        /// </summary>
        /// <param name="typeVinAlcId">Id du type de famille</param>
        /// <param name="qualiteVinAlcId">Id de la qualité</param>
        /// <returns>Vrai si non soumis à la vignette sécu</returns>
        public static bool EstAlcoolFortNonSoumisVignetteSecu(int typeVinAlcId, string qualiteVinAlcId)
        {
            // Cider aperitif is exempt from the stamp only when not AOP. Premix is always exempt.
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.APERITIF_Cidre && StringHelperGc.CompareNullable(qualiteVinAlcId, QualitesAlcCode.AOP) != 0
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.Premix;
        }

        /// <summary>
        /// Indique si le type de famille d'alcool est indéterminé à la vignette sécu
        /// </summary>
        /// <param name="typeVinAlcId">Id du type de famille</param>
        /// <returns>Vrai si indéterminé à la vignette sécu</returns>
        public static bool EstAlcoolFortIndetermineVignetteSecu(int typeVinAlcId)
        {
            return typeVinAlcId == ParametreCst.TypeVinAlcCode.AUTRE_Alcool22
                || typeVinAlcId == ParametreCst.TypeVinAlcCode.Liqueur;
        }

        public static bool EstFamillesGestionDeLotPersonnalise(IEnumerable<VinAlc> listeVinAlc)
        {
            if (listeVinAlc == null)
            {
                return false;
            }
            return listeVinAlc.Any(x => x.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Personnalise);
        }

        /// <summary>
        /// Vrai si au moins une famille de vinAlc de la liste en paramètre est au mode de gestion automatique.
        /// </summary>
        /// <param name="listeVinAlc">Liste de famille de vin.</param>
        /// <returns>Vrai si au moins une famille de vinAlc est en gestion de lot automatique. Sinon retourne faux.</returns>
        public static bool EstFamillesGestionDeLotAutomatique(IEnumerable<VinAlc> listeVinAlc)
        {
            if (listeVinAlc == null)
            {
                return false;
            }
            return listeVinAlc.Any(x => x.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Automatique);
        }

        /// <summary>
        /// Donne la liste des VinAlcs sélectionnable sur la production.
        /// Une famille est sélectionnable en production si elle possède une INAOAppellation sélectionnable.
        /// </summary>
        /// <param name="listeVinAlc">Liste des VinAlcs que l'on souhaite filtrer</param>
        /// <returns>Liste filtrée des VinAlcs sélectionnable sur la production</returns>
        public static IEnumerable<VinAlc> DonnerListeSelonAppellationINAO(this IEnumerable<VinAlc> listeVinAlc,
            Func<int, bool> estINAOAppellation, bool possedeAppellation)
        {
            Requires.NotNull(listeVinAlc, nameof(listeVinAlc));
            var listeFiltree = listeVinAlc.Where(x => possedeAppellation == estINAOAppellation(x.InaoAppelationId ?? 0));
            return listeFiltree;
        }

        /// <summary>
        /// Méthode pour controler les règles de gestion d'un entité VinAlc
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <param name="codePays">Code du pays de travail</param>
        /// <param name="enCreation">Permet de savoir si l'entité est en cours de création</param>
        /// <param name="possedeModuleCuveActif">Indique si le module CUVE est actif</param>
        /// <returns>Résultat du contrôle</returns>
        public static BusinessResult ControlerVinAlc(VinAlc vinAlc, string codePays, bool enCreation, bool possedeModuleCuveActif)
        {
            var businessResult = new BusinessResult();

            businessResult.Merge(ControlerCouleurPourFrance(vinAlc, codePays));
            businessResult.Merge(ControlerCouleurPourEspagne(vinAlc, codePays));

            if (vinAlc.TypeVinAlcId == null || vinAlc.TypeVinAlcId == 0)
            {
                businessResult.AddError(() => vinAlc.TypeVinAlcId, BusinessErrorKindsComptaMat.VinAlcObligatoire.TypeVinAlcObligatoire, BusinessErrorResComptaMat.VinAlc.TypeVinAlcObligatoire);
            }

            if (string.IsNullOrEmpty(vinAlc.QualiteAlcId))
            {
                businessResult.AddError(() => vinAlc.QualiteAlcId, BusinessErrorKindsComptaMat.VinAlcObligatoire.QualiteAlcObligatoire, BusinessErrorResComptaMat.VinAlc.QualiteAlcObligatoire);
            }
            if (string.IsNullOrWhiteSpace(vinAlc.Code))
            {
                businessResult.AddError(() => vinAlc.Code, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }
            if (string.IsNullOrWhiteSpace(vinAlc.Libelle))
            {
                businessResult.AddError(() => vinAlc.Libelle, BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
            }

            // The day/month pair is tested against today's year, so 29 February is accepted or
            // rejected depending on the current year, not the harvest year.
            if (vinAlc.DtJourLib > 0 || vinAlc.DtMoisLib > 0)
            {
                DateTime dateTest = new DateTime();
                if (!DateTime.TryParse(Common.DateTimeHelper.DonnerDateChaine(DateTime.Today.Year, vinAlc.DtMoisLib, vinAlc.DtJourLib), CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTest))
                {
                    businessResult.AddError(() => vinAlc.DtJourLib, BusinessErrorKindsComptaMat.VinAlc.JourMoisIncorrect, BusinessErrorResComptaMat.VinAlc.JourMoisIncorrect);
                }
            }

            // Any release-year mode other than "none" requires both a day and a month, because
            // RetourneDateLiberation returns null without them.
            if (vinAlc.AnneeLiberation != ParametreCst.AnneeLibVinAlcEnum.Aucune)
            {
                if (vinAlc.DtJourLib <= 0 || vinAlc.DtMoisLib <= 0)
                {
                    businessResult.AddError(() => vinAlc.DtJourLib, BusinessErrorKindsComptaMat.VinAlcObligatoire.DateLiberationObligatoire, BusinessErrorResComptaMat.VinAlc.DateLiberationObligatoire);
                }
            }

            businessResult.Merge(ControlerPaiementDroitsMiseEnBouteille(vinAlc));
            businessResult.Merge(ControlerCompatibiliteUniquementAcquittePasCapsuleCRD(vinAlc));

            if (vinAlc.SeparerVinCepageComptaMat && (vinAlc.CepageId == null || vinAlc.CepageId <= 0))
            {
                businessResult.AddError(() => vinAlc.CepageId, BusinessErrorKindsComptaMat.VinAlcObligatoire.CepageObligatoire, BusinessErrorResComptaMat.VinAlc.CepageObligatoire);
            }

            // INAO appellation/denomination/product consistency is only enforced for France, given
            // as either an ISO3 or an ISO2 code compared without case.
            if (string.Equals(codePays, CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso3], StringComparison.OrdinalIgnoreCase) ||
                string.Equals(codePays, CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase))
            {
                businessResult.Merge(ControlerProduitDenominationAppelation(vinAlc));
            }

            // The loss rate is a percentage: 0 and 100 are accepted, and null skips the check.
            if (vinAlc.TauxPerteDAI != null)
            {
                if (vinAlc.TauxPerteDAI.Value < 0 || vinAlc.TauxPerteDAI.Value > 100)
                {
                    businessResult.AddError(() => vinAlc.TauxPerteDAI, BusinessErrorKindsComptaMat.VinAlc.TauxPerteDAIIncorrect, BusinessErrorResComptaMat.VinAlc.TauxPerteDAIIncorrect);
                }
            }

            // Duplicate and empty checks on tax entities only apply when there are at least two
            // entries. A single empty entry passes here.
            if (vinAlc.ListeVinAlcEntrFisc != null && vinAlc.ListeVinAlcEntrFisc.Count > 1)
            {
                businessResult.Merge(ControlerListEntrFisc(vinAlc));
            }

            // Automatic lot management is rejected when the tank module is active.
            if (possedeModuleCuveActif && vinAlc.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Automatique)
            {
                businessResult.AddError(() => vinAlc.ModeGestionLotRegistreCave, BusinessErrorKindsComptaMat.VinAlc.GestionStockLotsAutomatiqueInterdite, BusinessErrorResComptaMat.VinAlc.GestionStockLotsAutomatiqueInterdite);
            }

            businessResult.Merge(ControlerFamilleVCI(vinAlc, enCreation));
            // The reserve/vintage rule reads the flags from vinAlc itself.
            businessResult.Merge(VinAlcRules.ControlerVinAlcReserveMillesime(vinAlc, vinAlc.EstReserve, vinAlc.Millesime));

            return businessResult;
        }

        /// <summary>
        /// Méthode pour vérifier que si VinAlc est réservé alors elle n'est pas millésimée
        /// </summary>
        /// <param name="vinAlc">Entité vinAlc</param>
        /// <param name="estReserve">Entité est réservé</param>
        /// <param name="millesime">Entité est millesimée</param>
        /// <returns>Résultat de la validation</returns>
        public static BusinessResult ControlerVinAlcReserveMillesime(VinAlc vinAlc, bool estReserve, bool millesime)
        {
            BusinessResult business = new BusinessResult();
            // A reserved family must be vintage. Non-reserved families are unaffected.
            if (estReserve && !millesime)
            {
                business.AddError(() => vinAlc.Millesime, BusinessErrorKindsComptaMat.VinAlc.FamilleReserveDoitEtreMillesimee, BusinessErrorResComptaMat.VinAlc.FamilleReserveDoitEtreMillesimee);
            }
            return business;

        }

        /// <summary>
        /// Méthode pour controler la liste des établissements fiscaux de la famille : pas de doublon ni d'identifiant vide
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerListEntrFisc(VinAlc vinAlc)
        {
            var businessResult = new BusinessResult();

            // List of entity ids already seen. The first duplicate or empty id stops the scan, so
            // at most one error is reported.
            List<Guid> listeEntrFiscIdVus = new List<Guid>();

            foreach (VinAlcEntrFisc vinAlcEntrFisc in vinAlc.ListeVinAlcEntrFisc)
            {
                if (listeEntrFiscIdVus.IndexOf(vinAlcEntrFisc.EntrFiscId) == -1)
                {
                    listeEntrFiscIdVus.Add(vinAlcEntrFisc.EntrFiscId);
                }
                else
                {
                    businessResult.AddError(() => vinAlcEntrFisc.EntrFiscId, BusinessErrorKindsComptaMat.VinAlc.DtFinProductionDoubblonEntrFisc, BusinessErrorResComptaMat.VinAlc.DtFinProductionDoubblonEntrFisc);
                    break;
                }

                // The empty check runs after the id has been recorded. A second empty id is
                // therefore reported as a duplicate, not as missing.
                if (GuidHelper.IsNullOrEmpty(vinAlcEntrFisc.EntrFiscId))
                {
                    businessResult.AddError(() => vinAlcEntrFisc.EntrFiscId, BusinessErrorKindsComptaMat.VinAlcObligatoire.DtFinProductionEntrFiscObligatoire, BusinessErrorResComptaMat.VinAlc.DtFinProductionEntrFiscObligatoire);
                    break;
                }
            }

            return businessResult;
        }

        private static BusinessResult ControlerProduitDenominationAppelation(VinAlc vinAlc)
        {
            var businessResult = new BusinessResult();

            // Once an appellation id above 0 is set, both denomination and product become
            // mandatory. A null or zero appellation skips the rule.
            if (vinAlc.InaoAppelationId != null)
            {
                if (vinAlc.InaoAppelationId.Value > 0)
                {
                    if (vinAlc.InaoDenominationId == null || vinAlc.InaoDenominationId.Value == 0)
                    {
                        businessResult.AddError(() => vinAlc.InaoDenominationId, BusinessErrorKindsComptaMat.VinAlcObligatoire.DenominationINAOObligatoire, BusinessErrorResComptaMat.VinAlc.DenominationINAOObligatoire);
                    }
                    if (vinAlc.InaoProduitId == null || vinAlc.InaoProduitId.Value == 0)
                    {
                        businessResult.AddError(() => vinAlc.InaoProduitId, BusinessErrorKindsComptaMat.VinAlcObligatoire.ProduitINAOObligatoire, BusinessErrorResComptaMat.VinAlc.ProduitINAOObligatoire);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la règle de couleur pour France
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <param name="codePays">Code du pays de travail</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerCouleurPourFrance(VinAlc vinAlc, string codePays)
        {
            var businessResult = new BusinessResult();

            if (string.Equals(codePays, CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso3], StringComparison.OrdinalIgnoreCase) ||
                string.Equals(codePays, CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase))
            {
                // In France, only the still-wine type requires a colour.
                if (vinAlc.TypeVinAlcId != null &&
                    vinAlc.TypeVinAlcId.Equals(ParametreCst.TypeVinAlcCode.VIN_TRANQUILLE) &&
                    string.IsNullOrEmpty(vinAlc.CouleurId))
                {
                    businessResult.AddError(() => vinAlc.CouleurId, BusinessErrorKindsComptaMat.VinAlcObligatoire.CouleurObligatoire, BusinessErrorResComptaMat.VinAlc.CouleurObligatoire);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la règle de couleur pour Espagne
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <param name="codePays">Code du pays de travail</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerCouleurPourEspagne(VinAlc vinAlc, string codePays)
        {
            var businessResult = new BusinessResult();

            if (string.Equals(codePays, CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso3], StringComparison.OrdinalIgnoreCase) ||
                string.Equals(codePays, CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2], StringComparison.OrdinalIgnoreCase))
            {
                // In Spain, type ids 4–6 and 8–15 require a colour. Ids 7 and 16 or more are
                // exempt. Unlike the French rule, only null counts as missing here: an empty
                // string passes.
                if (vinAlc.TypeVinAlcId != null && (vinAlc.TypeVinAlcId.Value > 3 && vinAlc.TypeVinAlcId.Value < 7 ||
                                                   vinAlc.TypeVinAlcId.Value > 7 && vinAlc.TypeVinAlcId.Value < 16))
                {
                    if (vinAlc.CouleurId == null)
                    {
                        businessResult.AddError(() => vinAlc.CouleurId, BusinessErrorKindsComptaMat.VinAlcObligatoire.CouleurObligatoire, BusinessErrorResComptaMat.VinAlc.CouleurObligatoire);
                    }
                }
            }

            return businessResult;
        }


        /// <summary>
        /// Méthode pour controler la règle de gestion du campo paiement sur mise en bouteilles
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerPaiementDroitsMiseEnBouteille(VinAlc vinAlc)
        {
            BusinessResult businessResult = new BusinessResult();

            // Paying duties at bottling requires a family without a CRD capsule. Only then is the
            // family type checked against the compatible list. A null type skips that second
            // check.
            if (vinAlc.EstPaiementMiseBt)
            {
                if (!vinAlc.EstSansCapsuleCRD)
                {
                    businessResult.AddError(() => vinAlc.EstSansCapsuleCRD, BusinessErrorKindsComptaMat.VinAlc.PaiementMiseBtIncompatibleSansCapsule, BusinessErrorResComptaMat.VinAlc.PaiementMiseBtIncompatibleSansCapsule);
                }
                else if (vinAlc.TypeVinAlcId != null)
                {
                    if (!EstCompatiblePaiementMiseBouteille(vinAlc.TypeVinAlcId.Value))
                    {
                        businessResult.AddError(() => vinAlc.TypeVinAlcId, BusinessErrorKindsComptaMat.VinAlc.PaiementMiseBtIncompatibleTypeVinAlc, BusinessErrorResComptaMat.VinAlc.PaiementMiseBtIncompatibleTypeVinAlc);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la règle d'incompatibilité entre les case "A minima passage à l'état acquitté" et "Famille sans capsule-congé"
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerCompatibiliteUniquementAcquittePasCapsuleCRD(VinAlc vinAlc)
        {
            BusinessResult businessResult = new BusinessResult();

            // "Acquitted only" and "without CRD capsule" cannot both be set.
            if (vinAlc.UniquementAcquittes && vinAlc.EstSansCapsuleCRD)
            {
                businessResult.AddError(() => vinAlc.UniquementAcquittes, BusinessErrorKindsComptaMat.VinAlc.UniquementAcquitteIncompatibleSansCapsule, BusinessErrorResComptaMat.VinAlc.UniquementAcquitteIncompatibleSansCapsule);
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la gestion des règles liées aux familles VCI : le libellé ne peut être utilisé par les nouvelles familles, le code et le
        /// libellé de l'VCI doivent être renseignés, le code et le libellé de l'VCI sont différents de ceux de la famille
        /// </summary>
        /// <param name="vinAlc">Entité VinAlc à controler</param>
        /// <param name="enCreation">Permet de savoir si l'entité est en cours de création</param>
        /// <returns>Résultat du contrôle</returns>
        private static BusinessResult ControlerFamilleVCI(VinAlc vinAlc, bool enCreation)
        {
            BusinessResult businessResult = new BusinessResult();

            // Lors de l'ajout d'une nouvelle famille, il n'est pas autorisé de créer une VCI pour ces famille
            if (enCreation && vinAlc.Libelle != null && !vinAlc.EstFamilleVCI && LibelleVinAlcConcerneVCI(vinAlc.Libelle))
            {
                businessResult.AddError(() => vinAlc.Libelle, BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessErrorResComptaMat.VinAlc.LibelleVCINonAutorise);
            }

            if (vinAlc.GestionVCI)
            {
                if (StringHelperGc.IsNullOrEmptyWithTrim(vinAlc.CodeVCI))
                {
                    businessResult.AddError(() => vinAlc.CodeVCI, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
                }

                if (StringHelperGc.IsNullOrEmptyWithTrim(vinAlc.LibelleVCI))
                {
                    businessResult.AddError(() => vinAlc.LibelleVCI, BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
                }

                // The VCI code must differ from the family code, compared without case. Two null
                // codes also count as equal here.
                if (string.Equals(vinAlc.CodeVCI, vinAlc.Code, StringComparison.OrdinalIgnoreCase))
                {
                    businessResult.AddError(() => vinAlc.CodeVCI, BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResComptaMat.VinAlc.CodeFamilleVinAlcEtVCIIdentique);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la comparaison de deux entités VinAlc sur des critères particuliers.
        /// </summary>
        /// <param name="vinAlc1">Premiere entité VinAlc.</param>
        /// <param name="vinAlc2">Deuxieme entité VinAlc.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult EstCompatible(VinAlc vinAlc1, VinAlc vinAlc2)
        {
            var businessResult = new BusinessResult();

            if (vinAlc1 == null || vinAlc2 == null)
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
                return businessResult;
            }

            // The same non-empty id means the same family: compatible without further checks.
            if (object.Equals(vinAlc1.Id, vinAlc2.Id) && !GuidHelper.IsNullOrEmpty(vinAlc1.Id))
            {
                return businessResult;
            }

            if (vinAlc1.InaoProduitId != null && vinAlc2.InaoProduitId != null)
            {
                // When both have an INAO product, the products must match unless either family is
                // reserved.
                if (vinAlc1.InaoProduitId == vinAlc2.InaoProduitId || vinAlc1.EstReserve || vinAlc2.EstReserve)
                {
                    // Les produits sont identiques
                }
                else
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
                }
            }
            else
            {
                // Si les identifiants ne sont pas renseignés, on vérifie que les libellés fiscaux sont identiques
                if (((vinAlc1.InaoProduitId == null && vinAlc2.InaoProduitId == null) && (string.IsNullOrEmpty(vinAlc1.DematLibelleFiscal) || string.IsNullOrEmpty(vinAlc2.DematLibelleFiscal) || string.Equals(vinAlc1.DematLibelleFiscal, vinAlc2.DematLibelleFiscal, StringComparison.OrdinalIgnoreCase))))
                {
                    // Les mouvements sont compatibles
                }
                else
                {
                    businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
                }
            }

            // The finer criteria are only compared once the base check has passed, so a base
            // mismatch yields a single error.
            if (businessResult.IsSuccess)
            {
                businessResult.Merge(ComparerCriteresComplementairesVinAlcs(vinAlc1, vinAlc2));
            }
            return businessResult;
        }

        /// <summary>
        /// Field-by-field equality with ordinal comparison, so case differences count. Quality,
        /// zone, country and colour must always match. Type, CRU, interprofession code, grape split
        /// and grape are waived when either family is reserved. Errors are attached to vinAlc2.
        /// </summary>
        private static BusinessResult ComparerCriteresComplementairesVinAlcs(VinAlc vinAlc1, VinAlc vinAlc2)
        {
            BusinessResult businessResult = new BusinessResult();
            // Egalité de qualité
            if (!string.Equals(vinAlc1.QualiteAlcId, vinAlc2.QualiteAlcId, StringComparison.Ordinal))
            {
                businessResult.AddError(() => vinAlc2.QualiteAlcId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de type Produit
            if ((vinAlc1.TypeVinAlcId != null && vinAlc2.TypeVinAlcId == null) || (vinAlc1.TypeVinAlcId == null && vinAlc2.TypeVinAlcId != null) ||
                (vinAlc1.TypeVinAlcId != null && !vinAlc1.TypeVinAlcId.Value.Equals(vinAlc2.TypeVinAlcId.Value)) && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
            {
                businessResult.AddError(() => vinAlc2.TypeVinAlcId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de zone
            if (!string.Equals(vinAlc1.ZoneViticoleId, vinAlc2.ZoneViticoleId, StringComparison.Ordinal))
            {
                businessResult.AddError(() => vinAlc2.ZoneViticoleId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de pays
            if (!string.Equals(vinAlc1.PaysId, vinAlc2.PaysId, StringComparison.Ordinal))
            {
                businessResult.AddError(() => vinAlc2.PaysId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de couleur
            if (!string.Equals(vinAlc1.CouleurId, vinAlc2.CouleurId, StringComparison.Ordinal))
            {
                businessResult.AddError(() => vinAlc2.CouleurId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de revendicible CRU
            // Les Vins Réservé (ParamVCI) ne sont pas Revendicible à la CRU (ParamRegionEntrFisc)
            if (!string.Equals(vinAlc1.RevendicCruId, vinAlc2.RevendicCruId, StringComparison.Ordinal) && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
            {
                businessResult.AddError(() => vinAlc2.RevendicCruId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // On applique le même critère que pour le revendicible CRU
            if (!string.Equals(vinAlc1.CodeInterProf, vinAlc2.CodeInterProf, StringComparison.Ordinal) && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
            {
                businessResult.AddError(() => vinAlc2.CodeInterProf, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Egalité de séparation produits par cépage
            if (vinAlc1.SeparerVinCepageComptaMat != vinAlc2.SeparerVinCepageComptaMat && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
            {
                businessResult.AddError(() => vinAlc2.SeparerVinCepageComptaMat, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            // Si la famille est réglée par cépage, il faut distinguer les volumes cépage par cépage
            if (vinAlc1.SeparerVinCepageComptaMat)
            {
                if (((vinAlc1.CepageId != null && vinAlc2.CepageId == null) || (vinAlc1.CepageId == null && vinAlc2.CepageId != null) ||
                    (vinAlc1.CepageId != null && !vinAlc1.CepageId.Value.Equals(vinAlc2.CepageId.Value))) && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
                {
                    businessResult.AddError(() => vinAlc2.CepageId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode pour comparer deux entités VinAlc sur des critères particuliers.
        /// </summary>
        /// <param name="vinAlc1">Premiere entité VinAlc.</param>
        /// <param name="vinAlc2">Deuxieme entité VinAlc.</param>
        /// <param name="millesimeVinAlc1">Entité Millesime de la premiére entité VinAlc passée en paramêtre.</param>
        /// <param name="millesimeVinAlc2">Entité Millesime de la deuxiéme entité VinAlc passée en paramêtre.</param>
        /// <returns>Résultat du contrôle.</returns>
        public static BusinessResult ComparerMillesimes(VinAlc vinAlc1, VinAlc vinAlc2, Guid? millesimeVinAlc1, Guid? millesimeVinAlc2)
        {
            Requires.NotNull(vinAlc1, nameof(vinAlc1));
            Requires.NotNull(vinAlc2, nameof(vinAlc2));
            BusinessResult businessResult = new BusinessResult();

            if (vinAlc1.Millesime != vinAlc2.Millesime && !vinAlc1.EstReserve && !vinAlc2.EstReserve)
            {
                businessResult.EntitiesRef[vinAlc2].PropertiesRef["Millesime"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            if ((vinAlc1.EstReserve && millesimeVinAlc2 != null && !GuidHelper.IsEqual(millesimeVinAlc1, millesimeVinAlc2)) ||
                (vinAlc2.EstReserve && millesimeVinAlc1 != null && !GuidHelper.IsEqual(millesimeVinAlc1, millesimeVinAlc2)))
            {
                businessResult.EntitiesRef[vinAlc2].PropertiesRef["Millesime"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.VinAlcNonCompatible);
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler la modification de certains champs du VinAlc en BDD car il n'est pas possible de faire les modifications escomptées.
        /// </summary>
        /// <param name="ancienVinAlc">Entité VinAlc à modifier.</param>
        /// <param name="nouveauVinAlc">Entité VinAlc modifiée.</param>
        /// <param name="businessResult">Résultat du contrôle.</param>
        /// <param name="estFamilleVCI">Précise si on fait la modification d'une famille VCI</param>
        public static void ControlerModificationVinAlc(VinAlc ancienVinAlc, VinAlc nouveauVinAlc, EntityRef businessResult, bool estFamilleVCI)
        {
            Requires.NotNull(ancienVinAlc, nameof(ancienVinAlc));
            Requires.NotNull(nouveauVinAlc, nameof(nouveauVinAlc));
            Requires.NotNull(businessResult, nameof(businessResult));

            // A quality change already blocks the save, so type and INAO are not checked in that
            // case.
            if (!string.Equals(ancienVinAlc.QualiteAlcId, nouveauVinAlc.QualiteAlcId, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.PropertiesRef["QualiteAlcId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            else
            {
                ControlerModificationsTypeVinAlcEtInao(ancienVinAlc, nouveauVinAlc, businessResult);
            }

            if (!string.Equals(ancienVinAlc.CouleurId, nouveauVinAlc.CouleurId, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.PropertiesRef["CouleurId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }

            if (ancienVinAlc.SeparerVinCepageComptaMat != nouveauVinAlc.SeparerVinCepageComptaMat)
            {
                businessResult.PropertiesRef["SeparerVinCepageComptaMat"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            if (ancienVinAlc.CepageId != nouveauVinAlc.CepageId)
            {
                businessResult.PropertiesRef["CepageId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }

            if (ancienVinAlc.Millesime != nouveauVinAlc.Millesime)
            {
                businessResult.PropertiesRef["Millesime"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }

            if (ancienVinAlc.EstReserve != nouveauVinAlc.EstReserve)
            {
                businessResult.PropertiesRef["EstReserve"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }

            // A change in the tax list is only a message, not an error. When the counts differ,
            // comparison stops and returns early. Otherwise the ids are compared position by
            // position, so the same taxes in a different order also raise the message.
            if (!estFamilleVCI)
            {
                if (ancienVinAlc.DroitsTaxes.Count != nouveauVinAlc.DroitsTaxes.Count)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationNonEffectiveTaxe, BusinessViolationLevel.Message, BusinessErrorResComptaMat.VinAlc.ModificationNonEffectiveTaxe);
                    return;
                }
                else
                    for (int i = 0; i < nouveauVinAlc.DroitsTaxes.Count; i++)
                    {
                        if (!GuidHelper.IsEqual(ancienVinAlc.DroitsTaxes[i].Id, nouveauVinAlc.DroitsTaxes[i].Id))
                        {
                            businessResult.Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationNonEffectiveTaxe, BusinessViolationLevel.Message, BusinessErrorResComptaMat.VinAlc.ModificationNonEffectiveTaxe);
                            // Setting the index to Count ends the loop after the first mismatch,
                            // so the message is added once.
                            i = nouveauVinAlc.DroitsTaxes.Count;
                        }
                    }
            }
        }

        /// <summary>
        /// Méthode pour controler la modification de la couleur de VinAlc en BDD car il n'est pas possible de faire les modifications escomptées.
        /// </summary>
        /// <param name="ancienneCouleurId">Identifiant de la couleur que l'on veut controler.</param>
        /// <param name="nouvelleCouleurId">Nouveau identifiant de la couleur que l'on veut controler.</param>
        /// <param name="businessResult">Résultat du contrôle.</param>
        public static void ControlerModificationCouleurVinAlc(string ancienneCouleurId, string nouvelleCouleurId, EntityRef businessResult)
        {
            Requires.NotNull(businessResult, nameof(businessResult));

            // A change is only reported when both colours are set. Setting a colour for the first
            // time or clearing it passes.
            if (nouvelleCouleurId != null
                && ancienneCouleurId != null
                && !string.Equals(ancienneCouleurId, nouvelleCouleurId, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.PropertiesRef["CouleurId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.CouleurIncompatible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.CouleurIncompatible);
            }
        }

        /// <summary>
        /// Méthode pour controler la modification du type VinAlc et du code INAO en BDD car c'est interdit de modifier ces champs uniquement sur les codes
        /// INAO.
        /// </summary>
        /// <param name="ancienVinAlc">Entité VinAlc à modifier.</param>
        /// <param name="nouveauVinAlc">Entité VinAlc modifiée.</param>
        /// <param name="businessResult">Résultat du contrôle.</param>
        private static void ControlerModificationsTypeVinAlcEtInao(VinAlc ancienVinAlc, VinAlc nouveauVinAlc, EntityRef businessResult)
        {
            if (ancienVinAlc.TypeVinAlcId != nouveauVinAlc.TypeVinAlcId)
            {
                businessResult.PropertiesRef["TypeVinAlcId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            else if (ancienVinAlc.InaoAppelationId != nouveauVinAlc.InaoAppelationId)
            {
                businessResult.PropertiesRef["InaoAppelationId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            else if (ancienVinAlc.InaoDenominationId != nouveauVinAlc.InaoDenominationId)
            {
                businessResult.PropertiesRef["InaoDenominationId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            else if (ancienVinAlc.InaoProduitId != nouveauVinAlc.InaoProduitId)
            {
                businessResult.PropertiesRef["InaoProduitId"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
        }

        /// <summary>
        /// Méthode pour contrôler la modification du shampo "Réservé" afin de vérifier si le produit est loggé.
        /// </summary>
        /// <param name="ancienVinAlc">Ancien VinAlc avant modification.</param>
        /// <param name="nouveauVinAlc">Nouveau VinAlc après modification.</param>
        /// <param name="businessResult">Résultat du contrôle</param>
        public static void ControlerModificationReserve(VinAlc ancienVinAlc, VinAlc nouveauVinAlc, EntityRef businessResult)
        {
            Requires.NotNull(ancienVinAlc, nameof(ancienVinAlc));
            Requires.NotNull(nouveauVinAlc, nameof(nouveauVinAlc));
            Requires.NotNull(businessResult, nameof(businessResult));

            if (ancienVinAlc.EstReserve != nouveauVinAlc.EstReserve)
            {
                businessResult.PropertiesRef["EstReserve"].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.PresenceProduitLoge, BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.PresenceProduitLoge);
            }
        }

        /// <summary>
        /// Méthodes pour remplir les requêtes pour le cache de la famille de produits VCI/VINAlc
        /// </summary>
        /// <param name="vinAlc">Un produit VCI/Vin Alc</param>
        /// <param name="paramRequeteCache">Les paramêtres de la requête de la collection</param>
        public static void RemplirRequeteCache(VinAlc vinAlc, ParametreComptaMatRequetesCache paramRequeteCache)
        {
            if (vinAlc != null && paramRequeteCache != null)
            {
                if (vinAlc.InaoAppelationId != null)
                {
                    paramRequeteCache.INAOAppellationRequeteCache.Add(new INAOAppellationRequeteCache()
                    {
                        CleTechnique = vinAlc.InaoAppelationId.Value
                    });
                }
                if (vinAlc.InaoDenominationId != null)
                {
                    paramRequeteCache.INAODenominationRequeteCache.Add(new INAODenominationRequeteCache()
                    {
                        CleTechnique = vinAlc.InaoDenominationId.Value
                    });
                }
                if (vinAlc.InaoProduitId != null)
                {
                    paramRequeteCache.INAOProduitRequeteCache.Add(new INAOProduitRequeteCache()
                    {
                        CleTechnique = vinAlc.InaoProduitId.Value
                    });
                }
            }
        }

        /// <summary>
        /// Calcul de la date de libération
        /// </summary>
        /// <param name="vinAlc">vinAlc</param>
        /// <param name="anneeRecolte">Année de récolte</param>
        /// <returns>Date de libération</returns>
        public static DateTime? RetourneDateLiberation(VinAlc vinAlc, int anneeRecolte)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));
            DateTime? dateLib = null;
            if (vinAlc.DtJourLib > 0 && vinAlc.DtMoisLib > 0)
            {
                switch (vinAlc.AnneeLiberation)
                {
                    case AnneeLibVinAlcEnum.AnneeRecolte:
                        // new DateTime throws if the day does not exist in that month and year.
                        // ControlerVinAlc only validates the day/month against the current year.
                        dateLib = new DateTime(anneeRecolte, vinAlc.DtMoisLib, vinAlc.DtJourLib);
                        break;
                    case AnneeLibVinAlcEnum.AnneeRecoltePlus1:
                        dateLib = new DateTime(anneeRecolte + 1, vinAlc.DtMoisLib, vinAlc.DtJourLib);
                        break;
                    case AnneeLibVinAlcEnum.AnneeRecoltePlus2:
                        dateLib = new DateTime(anneeRecolte + 2, vinAlc.DtMoisLib, vinAlc.DtJourLib);
                        break;
                }
            }
            return dateLib;
        }

        /// <summary>
        /// Détermine si l’ordre de tri des VinAloc n’est pas incrémenté par pas de 1 et sans doublon
        /// </summary>
        /// <param name="listeVinAlc">La liste des VinAlc</param>
        /// <returns>True si le tri n’est pas incrémenté par pas de 1</returns>
        public static bool EstTriVinAlcIncomplet(List<VinAlc> listeVinAlc)
        {
            if (listeVinAlc.Count > 0)
            {
                int compteur = 0;
                foreach (VinAlc vinAlc in listeVinAlc.OrderBy(v => v.OrdreTri).ToList<VinAlc>())
                {
                    // The counter is pre-incremented, so the first element must carry 1 and each
                    // following one exactly the next integer.
                    if (vinAlc.OrdreTri != ++compteur)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir si la déclaration concerne le formulaire ANIVIN ou non
        /// </summary>
        /// <param name="listevinAlc">Liste des vinAlcs de la dr</param>
        /// <returns>True si concerné, False sinon</returns>
        public static bool ConcerneAnivin(List<VinAlc> listevinAlc)
        {
            Requires.NotNull(listevinAlc, nameof(listevinAlc));
            var concerne = false;
            foreach (var vinAlc in listevinAlc)
            {
                if (string.Equals(vinAlc.QualiteAlcId, QualitesAlcCode.VDT, StringComparison.Ordinal))
                {
                    concerne = true;
                }
                if (string.Equals(vinAlc.QualiteAlcId, QualitesAlcCode.IGP, StringComparison.Ordinal))
                {
                    if (vinAlc.InaoAppelationId != null)
                    {
                        if (vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_ALLOBROGIE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IgpAllobroges
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IgpAtlantique
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IgpCharentai
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_CHARENTAIS
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_CORREZE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IgpCoteauxAin
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_COTEAUX_AUXOIS
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_COTEAUX_COIFFY
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_COTES_MEUSE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_FRANCHE_COMTE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_HAUTE_MARNE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_HAUTE_VIENNE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_ISERE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_PERIGORD
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_PERIGORD_VENDANGES_TARDIVES
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_SAINTE_MARIE_LA_BLANCHE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_SAONE_ET_LOIRE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_URFE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IGP_YONNE
                            || vinAlc.InaoAppelationId.Value == ParametreCst.InaoAppellation.IgpVinCorreze)
                        {
                            concerne = true;
                        }
                    }
                }
                if (concerne)
                {
                    break;
                }
            }

            return concerne;
        }

        /// <summary>
        /// Méthode pour controler si VinAlc Sans capsule CRD 
        /// </summary>
        /// <param name="typeVinAlcId">typeVinAlcId</param>
        /// <returns>True si vinAlc sans CRD sinon False</returns>
        public static bool VinAlcEstSansCapsuleCRD(int typeVinAlcId)
        {
            bool vinAlcEstSansCapsuleCRD = false;
            switch (typeVinAlcId)
            {
                case 16:
                case 17:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 29:
                    vinAlcEstSansCapsuleCRD = true;
                    break;
                default:
                    vinAlcEstSansCapsuleCRD = false;
                    break;
            }
            return vinAlcEstSansCapsuleCRD;
        }

        /// <summary>
        /// Méthode pour controler si au moins un vinAlc de la liste en paramètre est
        /// marqué comme produit éligible au paiement à la mise en bouteille
        /// </summary>
        /// <param name="listeVinAlc">La liste des vinAlc à vérifier</param>
        /// <returns>True si au moins un vinAlc est marqué, sinon false</returns>
        public static bool EstPaiementMiseBt(List<VinAlc> listeVinAlc)
        {
            if (listeVinAlc != null)
            {
                return listeVinAlc.Exists(v => v.EstPaiementMiseBt);
            }
            return false;
        }

        /// <summary>
        /// Méthode pour controler si au moins un vinAlc de la liste en paramètre est
        /// marqué comme produit bloqué en Prèt à l'envoi que si sont état est en Acquitté
        /// </summary>
        /// <param name="listeVinAlc">La liste des vinAlc à vérifier</param>
        /// <returns>True si au moins un vinAlc est marqué, sinon false</returns>
        public static bool ExisteVinAlcUniquementAcquittes(List<VinAlc> listeVinAlc)
        {
            if (listeVinAlc != null)
            {
                return listeVinAlc.Exists(v => v.UniquementAcquittes);
            }
            return false;
        }

        /// <summary>
        /// Méthode pour controler si le type de famille est compatible avec le paiemnt à la mise en bouteille
        /// </summary>
        /// <param name="typeVinAlcId">Identifiant type de famille (<see cref="VinAlc.TypeVinAlcId"/></param>
        /// <returns>True si le type de famille est compatible</returns>
        public static bool EstCompatiblePaiementMiseBouteille(int typeVinAlcId)
        {
            if (typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Cidre ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Fruits ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Poire ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Marc ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.APERITIF_Cidre ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.Cidre ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.Poire ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.Biere ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.AUTRE_Alcool22 ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.Liqueur ||
                typeVinAlcId == ParametreCst.TypeVinAlcCode.EDV_Vin)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Méthode pour controler si le champ INAO doit être montré
        /// </summary>
        /// <param name="setupFrance">Setup de la DR</param>
        /// <returns>True si visible, sinon false</returns>
        public static bool EstINAOVisible(bool setupFrance)
        {
            return setupFrance;
        }

        /// <summary>
        /// Builds the regularisation movements that bring a pure-alcohol (AP) balance back to zero.
        /// When volume is non-zero, a single movement cancels the volume. When volume is zero but
        /// AP remains, an entry/exit pair cancels the AP. Any AP left over after the first case is
        /// handled by a recursive call with volume 0.
        /// </summary>
        public static List<MvtRegulAlcoolFort> RegulariserVolumeAP(decimal volume, decimal volumeAlcPur, double centilisation, double degreInventaire)
        {
            // #31686 : On remet le volume négatif en positif pour ne pas avoir des mouvements d'empoté AP en négatif.
            //          On aura donc des mouvements d'empoté tjrs en positif
            var mvtRegulAlcoolFortList = new List<MvtRegulAlcoolFort>();

            double degreMouvement = 0;
            decimal volumeReste = 0;
            if (volume != 0)
            {
                var mvtRegulAlcoolFort = new MvtRegulAlcoolFort();
                // Implied degree = 100 × AP / volume. For example, 10 of volume carrying 4 of AP
                // gives 40°.
                degreMouvement = Convert.ToDouble(100 * volumeAlcPur / volume);
                // A degree that rounds to zero at 4 decimals is forced to exactly 0, so rounding
                // noise is not carried into the movement.
                if (Math.Round(RoundKind.Jurisprudence, degreMouvement, 4) == 0)
                {
                    degreMouvement = 0;
                }
                // A degree outside 0–100 cannot be written on a movement, so the inventory degree
                // is used instead. The AP this fails to cancel becomes volumeReste and is
                // regularised by the recursion below.
                if (degreMouvement < 0 || degreMouvement > 100)
                {
                    mvtRegulAlcoolFort.Centilisation = centilisation;
                    mvtRegulAlcoolFort.Degre = degreInventaire;
                    // Quantity is the negated volume expressed in containers. For example, -10 /
                    // 0.7 rounds to -14.2857. The sign is flipped so that the movement cancels the
                    // volume.
                    mvtRegulAlcoolFort.Quantite = Math.Round(RoundKind.Jurisprudence, -Convert.ToDouble(volume) / centilisation, 4);
                    mvtRegulAlcoolFort.Volume = -volume;
                    mvtRegulAlcoolFortList.Add(mvtRegulAlcoolFort);
                }
                else
                {
                    mvtRegulAlcoolFort.Centilisation = centilisation;
                    mvtRegulAlcoolFort.Degre = degreMouvement;
                    mvtRegulAlcoolFort.Quantite = Math.Round(RoundKind.Jurisprudence, -Convert.ToDouble(volume) / centilisation, 4);
                    mvtRegulAlcoolFort.Volume = -volume;
                    mvtRegulAlcoolFortList.Add(mvtRegulAlcoolFort);
                }
                // AP still unbalanced after this movement: AP + (-volume) × degree / 100. With the
                // implied degree this is 0 (4 + (-10) × 40 / 100 = 0). It is non-zero only when
                // the inventory degree replaced an out-of-range one.
                volumeReste = volumeAlcPur + mvtRegulAlcoolFort.Volume * Convert.ToDecimal(mvtRegulAlcoolFort.Degre) / 100;
            }
            else if (volumeAlcPur != 0)
            {
                // Degree gap needed to carry the AP in one container: |AP| × 100 / centilisation.
                // For example, 0.5 × 100 / 0.7 ≈ 71.43.
                var degreComplement = System.Math.Abs(Convert.ToDouble(volumeAlcPur) * 100 / centilisation);
                // Divides by 10 until the gap is below 99, so the exit degree (entry + gap) can
                // stay within 100. For example, 500 becomes 50.
                while (degreComplement >= 99)
                {
                    degreComplement = degreComplement / 10;
                }

                // The entry uses the inventory degree unless inventory + gap would exceed 100. In
                // that case it falls back to 1°.
                var degreEntree = (degreInventaire + degreComplement <= 100) ? degreInventaire : 1;

                // Number of containers such that quantity × centilisation × gap / 100 equals the
                // AP. With 0.5 AP, 0.7 and 71.43 this gives 1. The sign follows the AP, so a
                // negative AP yields a negative entry.
                var quantite = Convert.ToDouble(volumeAlcPur) * 100 / (centilisation * degreComplement);
                var mvtRegulAlcoolFort = new MvtRegulAlcoolFort();
                mvtRegulAlcoolFort.Centilisation = centilisation;
                mvtRegulAlcoolFort.Degre = degreEntree;
                mvtRegulAlcoolFort.Quantite = quantite;
                mvtRegulAlcoolFort.Volume = Convert.ToDecimal(quantite * centilisation);
                mvtRegulAlcoolFortList.Add(mvtRegulAlcoolFort);

                // The exit is the same quantity at entry degree + gap. The pair moves no volume,
                // and its net AP is quantity × centilisation × (-gap) / 100, which is minus the AP
                // to regularise.
                var mvtRegulAlcoolFortSortie = new MvtRegulAlcoolFort();
                mvtRegulAlcoolFortSortie.Centilisation = centilisation;
                mvtRegulAlcoolFortSortie.Degre = degreEntree + degreComplement;
                mvtRegulAlcoolFortSortie.Quantite = -quantite;
                mvtRegulAlcoolFortSortie.Volume = Convert.ToDecimal(-quantite * centilisation);
                mvtRegulAlcoolFortList.Add(mvtRegulAlcoolFortSortie);
            }

            // Recurses only while a leftover AP survives rounding at 4 decimals. Each recursive
            // call has volume 0, so it takes the entry/exit branch, which leaves no remainder, and
            // the recursion ends there.
            if (Math.Round(RoundKind.Jurisprudence, System.Math.Abs(volumeReste), 4) != 0)
            {
                mvtRegulAlcoolFortList.AddRange(RegulariserVolumeAP(0, volumeReste, centilisation, degreInventaire));
            }

            return mvtRegulAlcoolFortList;
        }
        /// <summary>
        /// Méthode permettant de déterminer si le vinAlc est soumis au Delai de Commercialisation
        /// </summary>
        /// <param name="vinAlcId">Identifiant du VinAlc</param>
        /// <param name="funcDonnerVinAlc">Méthode permettant de donner le métier VinAlc</param>
        /// <param name="funcDonnerINAOAppellation">Méthode permettant de donner le métier INAOAppellation</param>
        /// <returns>BusinessResult&lt;bool&gt;. La valeur est true si son VinAlc est soumis au DelaiCommercialisation, sinon false</returns>
        public static BusinessResult<bool> EstSoumisDelaiCommercialisation(Guid vinAlcId, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc, Func<int, BusinessResult<INAOAppellation>> funcDonnerINAOAppellation)
        {
            Requires.NotNull(funcDonnerVinAlc, nameof(funcDonnerVinAlc));
            BusinessResult<bool> businessResult = new BusinessResult<bool> { Value = false };
            var vinAlcResult = funcDonnerVinAlc(vinAlcId);
            businessResult.Merge(vinAlcResult);
            if (vinAlcResult.IsSuccess && vinAlcResult.Value != null)
            {
                if (vinAlcResult.Value.InaoAppelationId != null)
                {
                    var INAOAppellationResult = funcDonnerINAOAppellation(vinAlcResult.Value.InaoAppelationId.Value);
                    businessResult.Merge(INAOAppellationResult);
                    if (INAOAppellationResult.IsSuccess && INAOAppellationResult.Value != null)
                    {
                        businessResult.Value = INAOAppellationResult.Value.EstSoumisDelaiCommercialisation;
                    }
                }
            }
            return businessResult;

        }

        /// <summary>
        /// Méthode permettant de déterminer s'il est un VinAlc d'appellation Champagne
        /// </summary>
        /// <param name="vinAlcId">Identifiant du VinAlc</param>
        /// <param name="funcDonnerVinAlc">Méthode permettant de donner le métier VinAlc</param>
        /// <returns>Le Business Result sera true si l'appellation est Champagne sinon false</returns>
        public static BusinessResult<bool> EstAppellationChampagne(Guid vinAlcId, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc)
        {
            Requires.NotNull(funcDonnerVinAlc, nameof(funcDonnerVinAlc));
            BusinessResult<bool> businessResult = new BusinessResult<bool> { Value = false };
            var vinAlcResult = funcDonnerVinAlc(vinAlcId);
            businessResult.Merge(vinAlcResult);
            if (vinAlcResult.IsSuccess && vinAlcResult.Value != null)
            {
                businessResult.Value = VinAlcRules.EstAppellationChampagne(vinAlcResult.Value);
            }
            return businessResult;
        }

        /// <summary>
        /// Vérifie si le paramètre VinAlc correspond à la règle Champagne
        /// </summary>
        /// <param name="vinAlc">Le paramètre à vérifier</param>
        /// <returns>True si correcpond à la règle Champagne. Sinon false</returns>
        public static bool EstAppellationChampagne(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));
            if (vinAlc.InaoAppelationId != null)
            {
                return VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.Value);
            }
            return false;
        }

        /// <summary>
        /// Méthode détermine si le contexte est une Champagne RCA
        /// </summary>
        /// <param name="vinAlcId">Identifiant du VinAlc</param>
        /// <param name="funcDonnerVinAlc">Méthode permettant de donner le métier VinAlc</param>
        /// <param name="funcDonnerINAOAppellation">Méthode qui donne le métier INAOAppellation selon l'identiant de VINAlc</param>
        /// <param name="estConcerneModuleRegistreDeCaveActif">
        ///    Indique si le Module RegisteDeCave est actif et également s'il conn'cerne
        ///    la législation France
        ///    </param>
        /// <returns>Le résultat est true si le VinAlc d'identifiant vinAlcId possède une appellation champagne et possède un délai de commercailisation égal à la valeur définie dans le ParamDelaiCommercialisation</returns>
        public static BusinessResult<bool> EstContexteChampagneRCA(Guid vinAlcId, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc, Func<int, BusinessResult<INAOAppellation>> funcDonnerINAOAppellation, bool estConcerneModuleRegistreDeCaveActif)
        {
            BusinessResult<bool> businessResult = new BusinessResult<bool>() { Value = false };
            BusinessResult<bool> estChampagneRCAResult = EstAppellationChampagne(vinAlcId, funcDonnerVinAlc);
            businessResult.Merge(estChampagneRCAResult);
            if (estChampagneRCAResult.IsSuccess && estChampagneRCAResult.Value == true)
            {
                var estSoumisDelaiCommercialisationResult = EstSoumisDelaiCommercialisation(vinAlcId, funcDonnerVinAlc, funcDonnerINAOAppellation);
                businessResult.Merge(estSoumisDelaiCommercialisationResult);
                if (estSoumisDelaiCommercialisationResult.IsSuccess && estSoumisDelaiCommercialisationResult.Value == true)
                {
                    businessResult.Value = estChampagneRCAResult.Value && estSoumisDelaiCommercialisationResult.Value && estConcerneModuleRegistreDeCaveActif;
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode pour récupèrer le code INAO pour une famille de produits VDT
        /// </summary>
        /// <param name="couleurId">Identifiant de la couleur de produits</param>
        /// <returns>Code INAO</returns>
        public static string DonnerCodeINAORacineVDT(string couleurId)
        {
            var codeInao = (string)null;
            if (!string.Equals(couleurId, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.Equals(couleurId, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.Equals(couleurId, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                    {
                        codeInao = CodeINAO.VinSansIGRose;
                    }
                }
                else
                {
                    codeInao = CodeINAO.VinSansIGRouge;
                }
            }
            else
            {
                codeInao = CodeINAO.VinSansIGBlanc;
            }

            return codeInao;
        }

        /// <summary>
        /// Méthode pour récupèrer le code INAO pour une famille de produits VDT
        /// </summary>
        /// <param name="typeVinAlcId">à InaoProduitCode pour connaître le type de produit en fonction du type de famille</param>
        /// <param name="couleurId">Identifiant de la couleur de produits</param>
        /// <returns>Code INAO</returns>
        public static string DonnerCodeINAOVDT(int? typeVinAlcId, string couleurId)
        {
            if (typeVinAlcId == null)
            {
                return null;
            }

            var codeINAO = (string)null;
            switch (EnumHelper.GetValueOfEnum<TypeVinAlcEnum>(typeVinAlcId.Value))
            {
                case TypeVinAlcEnum.VinTranquille:
                case TypeVinAlcEnum.VinBasePourEfferv:
                case TypeVinAlcEnum.VinDePaille:
                case TypeVinAlcEnum.VinSelecGrainNoble:
                case TypeVinAlcEnum.VinTrieesSuccessives:
                case TypeVinAlcEnum.VinVendangesTardives:
                case TypeVinAlcEnum.VinDeRaisinSurmuri:
                case TypeVinAlcEnum.VinPrimeur:
                case TypeVinAlcEnum.VinSurLie:
                case TypeVinAlcEnum.AutreVin:
                    if (string.Equals(couleurId, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGBlanc;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGRouge;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGRose;
                    }
                    break;
                case TypeVinAlcEnum.VinMousseux:
                case TypeVinAlcEnum.VinMousseuxMethodeTrad:
                case TypeVinAlcEnum.VinMousseuxCremant:
                case TypeVinAlcEnum.VinPetillant:
                    if (string.Equals(couleurId, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGMousseuxBlanc;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGMousseuxRouge;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGMousseuxRose;
                    }
                    break;
                case TypeVinAlcEnum.VinDoux_PourEffervescent:
                case TypeVinAlcEnum.VinLiqueur:
                    if (string.Equals(couleurId, CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGLiqueurBlanc;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGLiqueurRouge;
                    }
                    else if (string.Equals(couleurId, CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
                    {
                        codeINAO = CodeINAO.VinSansIGLiqueurRose;
                    }
                    break;

            }

            return codeINAO;
        }

        /// <summary>
        /// Méthode pour récupèrer la liste des libellés fiscaux en fonction du type de brasserie.
        /// </summary>
        /// <param name="typeBrasserie">La liste des libellés fiscaux en fonction du type de brasserie.</param>
        /// <returns>Liste des libellés fiscaux possibles en fonction du type de brasserie.</returns>
        public static List<string> DonnerListeLibelleFiscalPossiblePourTypeBrasserie(TypeBrasserie typeBrasserie)
        {
            var listeLibelleFiscauxPossible = new List<string>();

            switch (typeBrasserie)
            {
                case TypeBrasserie.GrandeBrasserie:
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL);
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL);
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX);
                    break;
                case TypeBrasserie.PetitesBrasseries:
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_18);
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8);
                    listeLibelleFiscauxPossible.Add(VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX);
                    break;
            }

            return listeLibelleFiscauxPossible;
        }

        /// <summary>
        /// Méthode pour récupèrer le libellé fiscal et code INAO pour ce type
        /// </summary>
        /// <param name="droitsTaxes">Liste des droits/taxes pour récupérer le rythme production</param>
        /// <returns>Libellé fiscal associé</returns>
        public static string DonnerLibelleFiscalPourBiere(List<DroitsTaxesDouane> droitsTaxes)
        {
            Requires.NotNull(droitsTaxes, nameof(droitsTaxes));
            var libelleFiscal = (string)null;

            if (!droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.SPECIFIQUE, StringComparison.OrdinalIgnoreCase)))
            {
                return null;
            }

            var isPremix = EstPremix(droitsTaxes);
            var isVignetteSecuCochee = EstVignetteSecuCochee(droitsTaxes);

            // #17646
            // Pour une bière "infèrieure 2.8" France, on peut avoir le Premix ou non
            if (droitsTaxes.Exists(d => string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.BiereInf28, StringComparison.OrdinalIgnoreCase)))
            {
                if (isPremix)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_INF_2_8_PREMIX;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_INF_2_8;
                }
            }
            else if (droitsTaxes.Exists(d => string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Bieresup28, StringComparison.OrdinalIgnoreCase)))
            {
                if (isVignetteSecuCochee)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL;
                }
                else if (isPremix)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL;
                }
            }
            else if (droitsTaxes.Exists(d => string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.BierePetitesBrasseries, StringComparison.OrdinalIgnoreCase)))
            {
                if (isVignetteSecuCochee)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_18;
                }
                else if (isPremix)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8;
                }
            }
            return libelleFiscal;
        }

        /// <summary>
        /// Méthode pour initialiser le pourcentage lié à la recolte pour les édition terme
        /// </summary>
        /// <param name="vinAlc">VinAlc.</param>
        /// <param name="estSoumisDelaiCommercialisation">Appellation soumise au délai de commercialisation.</param>
        /// <param name="estRCAActif">Boolean permettant de dire si la RCA est activée.</param>
        /// <returns>Le pourcentage lié à la récolte.</returns>
        public static decimal? InitialiserPourcentageLieRecolte(VinAlc vinAlc, bool estSoumisDelaiCommercialisation, bool estRCAActif)
        {
            if (vinAlc == null)
            {
                throw new ArgumentNullException(nameof(vinAlc));
            }

            if (estSoumisDelaiCommercialisation && estRCAActif)
            {
                if (vinAlc.TauxLie == null)
                {
                    vinAlc.TauxLie = ParametreCst.ParametreRegistreCave.PourcentageLieRecolteChampagne;
                }
                return vinAlc.TauxLie;
            }

            return vinAlc.TauxLie = null;
        }

        /// <summary>
        /// Méthode pour donner le délai de commercialisation pour les édition terme
        /// </summary>
        /// <param name="vinAlc">VinAlc.</param>
        /// <param name="estSoumisDelaiCommercialisation">Appellation soumise au délai de commercialisation.</param>
        /// <param name="estRCAActif">Boolean permettant de dire si la RCA est activée.</param>
        /// <returns>Le nombre de mois avant commercialisation.</returns>
        public static int DonnerDelaiCommercialisation(VinAlc vinAlc, bool estSoumisDelaiCommercialisation, bool estRCAActif)
        {
            if (vinAlc == null)
            {
                throw new ArgumentNullException(nameof(vinAlc));
            }

            if (estSoumisDelaiCommercialisation && estRCAActif)
            {
                if (vinAlc.Millesime)
                {
                    return vinAlc.NbMoisAvantCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagneMillesime;
                }
                else
                {
                    return vinAlc.NbMoisAvantCommercialisation = ParametreCst.ParametreRegistreCave.NbMoisAvantCommercialisationChampagne;
                }
            }

            return vinAlc.NbMoisAvantCommercialisation = 0;
        }

        /// <summary>
        /// Premix requires a premix duty type whose taxable category is also premix.
        /// </summary>
        private static bool EstPremix(List<DroitsTaxesDouane> droitsTaxes)
        {
            return droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.PREMIX, StringComparison.CurrentCulture) &&
                        string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Premix, StringComparison.CurrentCulture));
        }

        private static bool EstVignetteSecuCochee(List<DroitsTaxesDouane> droitsTaxes)
        {
            return droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.VIGNETTE_SECU, StringComparison.CurrentCulture));
        }

        /// <summary>
        /// Vérifie si le libellé fiscal est compatible avec le type de famille.
        /// </summary>
        /// <param name="vinAlcIntervalleDegre">L'intervalle de degré du vin.</param>
        /// <param name="libelleFiscal">Le libellé fiscal.</param>
        /// <returns>Booléen indiquant si le libellé fiscal est compatible ou pas.</returns>
        public static bool EstLibelleFiscalCompatiblePourVinAlc(VinAlcIntervalleDegre vinAlcIntervalleDegre, DRMDematLibelleFiscal libelleFiscal)
        {
            Requires.NotNull(vinAlcIntervalleDegre, nameof(vinAlcIntervalleDegre));
            Requires.NotNull(libelleFiscal, nameof(libelleFiscal));

            bool estDegreCorrect = true;
            if (vinAlcIntervalleDegre.DegreMin != null && libelleFiscal.TypeOperateurComparaisonMinArith != null)
            {
                switch (libelleFiscal.TypeOperateurComparaisonMinArith)
                {
                    case TypeOperateurComparaisonArith.EGAL:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin == libelleFiscal.DegreMin;
                        break;

                    case TypeOperateurComparaisonArith.SUP:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin > libelleFiscal.DegreMin;
                        break;

                    case TypeOperateurComparaisonArith.SUPEG:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin >= libelleFiscal.DegreMin;
                        break;

                    case TypeOperateurComparaisonArith.INF:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin < libelleFiscal.DegreMin;
                        break;

                    case TypeOperateurComparaisonArith.INFEG:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin <= libelleFiscal.DegreMin;
                        break;

                    case TypeOperateurComparaisonArith.DIFF:
                        estDegreCorrect = vinAlcIntervalleDegre.DegreMin != libelleFiscal.DegreMin;
                        break;

                    default: // TypeOperateurComparaisonArith.AUCUN:
                        estDegreCorrect = true;
                        break;
                }
            }

            if (estDegreCorrect)
            {
                if (vinAlcIntervalleDegre.DegreMax != null && libelleFiscal.TypeOperateurComparaisonMaxArith != null)
                {
                    switch (libelleFiscal.TypeOperateurComparaisonMaxArith)
                    {
                        case TypeOperateurComparaisonArith.EGAL:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax == libelleFiscal.DegreMax;
                            break;

                        case TypeOperateurComparaisonArith.SUP:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax > libelleFiscal.DegreMax;
                            break;

                        case TypeOperateurComparaisonArith.SUPEG:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax >= libelleFiscal.DegreMax;
                            break;

                        case TypeOperateurComparaisonArith.INF:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax < libelleFiscal.DegreMax;
                            break;

                        case TypeOperateurComparaisonArith.INFEG:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax <= libelleFiscal.DegreMax;
                            break;

                        case TypeOperateurComparaisonArith.DIFF:
                            estDegreCorrect = vinAlcIntervalleDegre.DegreMax != libelleFiscal.DegreMax;
                            break;

                        default: // TypeOperateurComparaisonArith.AUCUN:
                            estDegreCorrect = true;
                            break;
                    }
                }
            }

            return estDegreCorrect;
        }

        /// <summary>
        /// Contrôler avant ajout mouvement saisie si le degré du libellé fiscal est cohérent avec le degré du mouvement ajouté.
        /// </summary>
        /// <param name="libelleFiscal">le libellé fiscal.</param>
        /// <param name="vinAlc">le vinAlc.</param>
        /// <param name="vinAlcIntervalleDegre">Le vinAlc intervale de degré.</param>
        /// <returns>Business result.</returns>
        public static BusinessResult ControlerCompatibiliteLibelleFiscalPourVinAlc(DRMDematLibelleFiscal libelleFiscal, VinAlc vinAlc, VinAlcIntervalleDegre vinAlcIntervalleDegre)
        {
            Requires.NotNull(libelleFiscal, nameof(libelleFiscal));

            BusinessResult businessResult = new BusinessResult();

            if (!EstLibelleFiscalCompatiblePourVinAlc(vinAlcIntervalleDegre, libelleFiscal))
            {
                // Both bounds shown, except when the min operator is "equal", which falls to the
                // max-only message. Without a max operator, the min-only message is used.
                if (libelleFiscal.TypeOperateurComparaisonMaxArith != null && libelleFiscal.TypeOperateurComparaisonMaxArith != TypeOperateurComparaisonArith.AUCUN
                    && libelleFiscal.TypeOperateurComparaisonMinArith != null && libelleFiscal.TypeOperateurComparaisonMinArith != TypeOperateurComparaisonArith.AUCUN && libelleFiscal.TypeOperateurComparaisonMinArith != TypeOperateurComparaisonArith.EGAL)
                {
                    businessResult.AddError(() => vinAlc.DematLibelleFiscal, BusinessErrorKindsComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle, BusinessErrorResComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle,
                        EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMinArith.Value), libelleFiscal.DegreMin,
                        EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMaxArith.Value), libelleFiscal.DegreMax);
                }
                else if (libelleFiscal.TypeOperateurComparaisonMaxArith != null && libelleFiscal.TypeOperateurComparaisonMaxArith != TypeOperateurComparaisonArith.AUCUN)
                {
                    businessResult.AddError(() => vinAlc.DematLibelleFiscal, BusinessErrorKindsComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscal, BusinessErrorResComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscal,
                        EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMaxArith.Value), libelleFiscal.DegreMax);
                }
                else
                {
                    businessResult.AddError(() => vinAlc.DematLibelleFiscal, BusinessErrorKindsComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscal, BusinessErrorResComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscal,
                        EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMinArith.Value), libelleFiscal.DegreMin);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Indique si le vin doit comporter un volume complémentaire individuel
        /// </summary>
        /// <param name="vinAlc">Un type de famille vin</param>
        /// <param name="estAppliFrance">Précise si on se trouve sur l'appli France</param>
        /// <returns>True s'il faut rentrer un VCI, sinon False</returns>
        public static bool ConcerneVCI(VinAlc vinAlc, bool estAppliFrance)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));
            return !string.Equals(vinAlc.QualiteAlcId, QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase) && estAppliFrance && vinAlc.Millesime;
        }

        /// <summary>
        /// Méthode pour récupèrer le code INAO pour ce type
        /// </summary>
        /// <param name="qualiteId">Id qualité du type de famille</param>
        /// <param name="typeVinAlcId">Id du type de famille</param>
        /// <param name="droitsTaxes">Liste des taxes et droits du type de famille</param>
        /// <param name="codePays">Identifiant du pays de travail (France ou Espagne)</param>
        /// <param name="gestionCepage">Indique si la gestion vin cépage est activée</param>
        /// <returns>Libellé fiscal associé</returns>
        public static string DonnerLibelleFiscal(string qualiteId, int? typeVinAlcId, List<DroitsTaxesDouane> droitsTaxes, string codePays, bool gestionCepage)
        {
            Requires.NotNull(droitsTaxes, nameof(droitsTaxes));
            var libelleFiscal = (string)null;
            if (typeVinAlcId != null)
            {
                switch (EnumHelper.GetValueOfEnum<TypeVinAlcEnum>(typeVinAlcId.Value))
                {
                    case TypeVinAlcEnum.VinTranquille:
                    case TypeVinAlcEnum.VinBasePourEfferv:
                    case TypeVinAlcEnum.VinDePaille:
                    case TypeVinAlcEnum.VinSelecGrainNoble:
                    case TypeVinAlcEnum.VinTrieesSuccessives:
                    case TypeVinAlcEnum.VinVendangesTardives:
                    case TypeVinAlcEnum.VinDeRaisinSurmuri:
                    case TypeVinAlcEnum.VinPrimeur:
                    case TypeVinAlcEnum.VinSurLie:
                    case TypeVinAlcEnum.AutreVin:
                    case TypeVinAlcEnum.VinDestineALElaboration:
                        libelleFiscal = DonnerLibelleFiscalPourVinTranquille(qualiteId, droitsTaxes, gestionCepage, codePays);
                        break;
                    case TypeVinAlcEnum.VinMousseux:
                    case TypeVinAlcEnum.VinMousseuxMethodeTrad:
                    case TypeVinAlcEnum.VinMousseuxCremant:
                    case TypeVinAlcEnum.VinPetillant:
                        libelleFiscal = DonnerLibelleFiscalPourVinMousseux(qualiteId, droitsTaxes, gestionCepage, codePays);
                        break;
                    case TypeVinAlcEnum.VinDoux_PourEffervescent:
                    case TypeVinAlcEnum.VinLiqueur:
                        libelleFiscal = DonnerLibelleFiscalPourVinDoux(qualiteId, droitsTaxes);
                        break;
                    case TypeVinAlcEnum.AutreVinFermente:
                        libelleFiscal = DonnerLibelleFiscalPourVinAutres(qualiteId, droitsTaxes);
                        break;
                    case TypeVinAlcEnum.Cidre:
                        if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.Ordinal) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.CPH, StringComparison.Ordinal)))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.CIDRES_INF_8_5;
                        }
                        break;
                    case TypeVinAlcEnum.Poire:
                        if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.Ordinal) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.POIRE, StringComparison.Ordinal)))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.POIRES_INF_8_5;
                        }
                        break;
                    case TypeVinAlcEnum.Biere:
                        libelleFiscal = DonnerLibelleFiscalPourBiere(droitsTaxes);
                        break;
                    case TypeVinAlcEnum.Liqueur:
                    case TypeVinAlcEnum.EauDeVie:
                    case TypeVinAlcEnum.Rhum:
                    case TypeVinAlcEnum.AperitifALaGentiane:
                    case TypeVinAlcEnum.AperitifCidre:
                    case TypeVinAlcEnum.Whiskey:
                    case TypeVinAlcEnum.Apte_A_Titre_Masse_Volumique_20_Inf_0_97:
                    case TypeVinAlcEnum.APEforAlcool28:
                        libelleFiscal = DonnerLibelleFiscalPourLiqueur(droitsTaxes, codePays);
                        break;
                    default:
                        libelleFiscal = DonnerLibelleFiscalPourAutresAlcool(droitsTaxes);
                        break;
                }
            }

            return libelleFiscal;
        }

        private static bool EstVinEtranger(string paysId)
        {
            // Foreign means a non-empty country id other than France's ISO2 code, compared
            // case-sensitively. Null or empty counts as domestic.
            return !string.IsNullOrEmpty(paysId) && !paysId.Equals(CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2]);
        }

        private static string DonnerLibelleFiscalPourVinTranquille(string qualiteId, List<DroitsTaxesDouane> droitsTaxes, bool gestionCepage, string paysId)
        {
            var libelleFiscal = (string)null;
            // Requires a circulation duty in the still-wine category. Without it, no label is
            // returned. Foreign AOP, IGP and no-IG wines all share the foreign label.
            if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.CurrentCulture) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.CurrentCulture)))
            {
                switch (EnumHelper.GetValueOfEnum<QualiteVinAlc>(qualiteId))
                {
                    case QualiteVinAlc.AOP:
                        if (EstVinEtranger(paysId))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTETRANGERS;
                        }
                        else
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTIGAOP;
                        }
                        break;
                    case QualiteVinAlc.IGP:
                        if (EstVinEtranger(paysId))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTETRANGERS;
                        }
                        else
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTIGIGP;
                        }
                        break;
                    case QualiteVinAlc.VDT:
                        if (EstVinEtranger(paysId))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTETRANGERS;
                        }
                        else
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTSANSIGAUTRES;
                        }
                        break;
                    case QualiteVinAlc.ObligatoireCepage:
                        if (EstVinEtranger(paysId))
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTETRANGERS;
                        }
                        else if (gestionCepage)
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE;
                        }
                        else
                        {
                            libelleFiscal = VinAlcLibelleFiscauxCst.VTSANSIGAUTRES;
                        }
                        break;
                }
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourVinMousseux(string qualiteId, List<DroitsTaxesDouane> droitsTaxes, bool gestionCepage, string paysId)
        {
            var libelleFiscal = (string)null;
            // The sparkling category wins over the semi-sparkling one when both are held.
            if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.CurrentCulture) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Mousseux, StringComparison.CurrentCulture)))
            {
                libelleFiscal = DonnerLibelleFiscalPourMousseux(qualiteId, gestionCepage, paysId, libelleFiscal);
            }
            else if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.CurrentCulture) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.PETRA, StringComparison.CurrentCulture)))
            {
                libelleFiscal = DonnerLibelleFiscal(droitsTaxes);
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourMousseux(string qualiteId, bool gestionCepage, string paysId, string libelleFiscal)
        {
            switch (EnumHelper.GetValueOfEnum<QualiteVinAlc>(qualiteId))
            {
                case QualiteVinAlc.AOP:
                    if (EstVinEtranger(paysId))
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMETRANGERS;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMIGAOP;
                    }
                    break;
                case QualiteVinAlc.IGP:
                    if (EstVinEtranger(paysId))
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMETRANGERS;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMIGIGP;
                    }
                    break;
                case QualiteVinAlc.VDT:
                    if (EstVinEtranger(paysId))
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMETRANGERS;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMSANSIGAUTRES;
                    }
                    break;
                case QualiteVinAlc.ObligatoireCepage:

                    if (EstVinEtranger(paysId))
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMETRANGERS;
                    }
                    else if (gestionCepage)
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.VMSANSIGAUTRES;
                    }

                    break;
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscal(List<DroitsTaxesDouane> droitsTaxes)
        {
            string libelleFiscal;
            if (EstPremix(droitsTaxes))
            {
                libelleFiscal = VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX;
            }
            else
            {
                libelleFiscal = VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5;
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourVinDoux(string qualiteId, List<DroitsTaxesDouane> droitsTaxes)
        {
            var libelleFiscal = (string)null;
            var isPremix = EstPremix(droitsTaxes);
            var isVignetteSecuCochee = EstVignetteSecuCochee(droitsTaxes);

            // For AOP, the stamp picks the above-18 label, otherwise the below-18 one, and premix
            // is ignored. For other qualities, the stamp takes precedence over premix.
            if (EnumHelper.GetValueOfEnum<QualiteVinAlc>(qualiteId) == QualiteVinAlc.AOP)
            {
                if (isVignetteSecuCochee)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.VDNVDLAOPINF18;
                }
            }
            else if (isVignetteSecuCochee)
            {
                libelleFiscal = VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18;
            }
            else if (isPremix)
            {
                libelleFiscal = VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18_PREMIX;
            }
            else
            {
                libelleFiscal = VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18;
            }
            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourVinAutres(string qualiteId, List<DroitsTaxesDouane> droitsTaxes)
        {
            var libelleFiscal = (string)null;
            var isPremix = EstPremix(droitsTaxes);

            if (EnumHelper.GetValueOfEnum<QualiteVinAlc>(qualiteId) == QualiteVinAlc.VDT)
            {
                if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.CurrentCulture) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.CurrentCulture)))
                {
                    if (isPremix)
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES;
                    }
                }
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourLiqueur(List<DroitsTaxesDouane> droitsTaxes, string codePays)
        {
            var libelleFiscal = (string)null;
            var isPremix = EstPremix(droitsTaxes);
            var listePaysDOMTOMException = new List<string> { CommonCst.Pays.Guadeloupe, CommonCst.Pays.Guyane, CommonCst.Pays.Martinique, CommonCst.Pays.LaReunion };
            var isVignetteSecuCochee = EstVignetteSecuCochee(droitsTaxes);

            // Only a consumption duty for alcohol above 22 yields a label. The four overseas
            // departments listed give null, while a blank country code is still handled.
            if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CONSOMMATION, StringComparison.CurrentCulture) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.AlcSup22, StringComparison.CurrentCulture)))
            {
                //S'il y a un pays, il doit être différent des différents pays de la liste d'exception pour lequel on ne veut pas d'Edition Terme
                if (string.IsNullOrWhiteSpace(codePays) || !listePaysDOMTOMException.Contains(codePays))
                {
                    // The above-18 label needs both an above-25 category and the security stamp.
                    if (droitsTaxes.Exists(d => string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.AlcSup25, StringComparison.CurrentCulture)) && isVignetteSecuCochee)
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18;
                    }
                    else if (isPremix)
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18_PREMIX;
                    }
                    else
                    {
                        libelleFiscal = VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18;
                    }
                }
            }

            return libelleFiscal;
        }

        private static string DonnerLibelleFiscalPourAutresAlcool(List<DroitsTaxesDouane> droitsTaxes)
        {
            var libelleFiscal = (string)null;
            var isPremix = EstPremix(droitsTaxes);

            // Mead takes precedence over the semi-sparkling category.
            if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.Ordinal) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.HYDRO, StringComparison.Ordinal)))
            {
                if (isPremix)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5;
                }
            }
            else if (droitsTaxes.Exists(d => string.Equals(d.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.Ordinal) && string.Equals(d.CategPdtImposableId, ParametreCst.CategPdtImposableCode.PETRA, StringComparison.Ordinal)))
            {
                if (isPremix)
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX;
                }
                else
                {
                    libelleFiscal = VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5;
                }
            }

            return libelleFiscal;
        }

        /// <summary>
        /// Méthode pour contrôler les degrés pour un libelleFiscal
        /// </summary>
        /// <param name="degre">Degré</param>
        /// <param name="dRMDematLibelleFiscal">L'entité DRMDematLibelleFiscal à controler.</param>
        /// <returns>Résultat du contrôle</returns>
        public static BusinessResult ControlerDegresLibelleFiscal(double degre, DRMDematLibelleFiscal dRMDematLibelleFiscal)
        {
            Requires.NotNull(dRMDematLibelleFiscal, nameof(dRMDematLibelleFiscal));
            var businessResult = new BusinessResult();

            var degreIsOk = true;
            if (dRMDematLibelleFiscal.TypeOperateurComparaisonMinArith != null)
            {
                if (dRMDematLibelleFiscal.DegreMin != null)
                {
                    degreIsOk = ComparerDegre((TypeOperateurComparaisonArith)dRMDematLibelleFiscal.TypeOperateurComparaisonMinArith, degre, (double)dRMDematLibelleFiscal.DegreMin);
                }
            }

            if (degreIsOk)
            {
                if (dRMDematLibelleFiscal.TypeOperateurComparaisonMaxArith != null)
                {
                    if (dRMDematLibelleFiscal.DegreMax != null)
                    {
                        degreIsOk = ComparerDegre((TypeOperateurComparaisonArith)dRMDematLibelleFiscal.TypeOperateurComparaisonMaxArith, degre, (double)dRMDematLibelleFiscal.DegreMax);
                    }
                }
            }

            if (!degreIsOk)
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle, BusinessErrorResComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle,
                EnumHelper.GetResourceString(dRMDematLibelleFiscal.TypeOperateurComparaisonMinArith ?? TypeOperateurComparaisonArith.AUCUN), dRMDematLibelleFiscal.DegreMin,
                    EnumHelper.GetResourceString(dRMDematLibelleFiscal.TypeOperateurComparaisonMaxArith ?? TypeOperateurComparaisonArith.AUCUN), dRMDematLibelleFiscal.DegreMax);
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode pour contrôler les degrés pour un libelleFiscal par rapport à un type de mouvement
        /// </summary>
        /// <param name="vinAlc">VinAlc.</param>
        /// <param name="mvtComptaMatDetail">MvtComptaMatDetail.</param>
        /// <param name="listeLibelleFiscal">Liste des libellés fiscaux avec leur métadonnées.</param>
        /// <returns>Business result</returns>
        public static BusinessResult ControlerDegresLibelleFiscalMvtComptaMatDetail(
            VinAlc vinAlc,
            MvtComptaMatDetail mvtComptaMatDetail,
            List<DRMDematLibelleFiscal> listeLibelleFiscal)
        {
            /*
           | Mouvements                         | Validations                                                                                                                                     |
            |---                                 | ---                                                                                                                                             |
            | Embouteillage                      | - Sur le mouvement<br /> le degré d'alcool doit être celui du libellé fiscal sélectionné<br /> (si il existe)<br /> *NCPEXPE-72                  |
            | Retour bouteille                   | - Sur le mouvement<br />le degré doit être celui du libelle fiscal sélectionné<br />(si il existe)<br /> *NCPEXPE-72                             |
            | Vinification en vert vers bouteille| - Sur le mouvement du stock vin alcool<br />le degré d'alcool doit être celui du libellé fiscal sélectionné<br />(si il existe)<br /> *NCPEXPE-72 |
            | Retour de production bouteille     | - Sur le mouvement<br />le degré doit être celui du libelle fiscal sélectionné<br />(si il existe)<br /> *NCPEXPE-72                             |
            */

            BusinessResult businessResult = new BusinessResult();

            /* ********* LIBELLE FISCAL ********** */
            var libelleFiscal = listeLibelleFiscal.FirstOrDefault(x => string.Equals(x.Code, vinAlc.DematLibelleFiscal));
            if (libelleFiscal != null)
            {
                if (libelleFiscal.TypeOperateurComparaisonMinArith != null)
                {
                    if (libelleFiscal.DegreMin != null)
                    {
                        // The movement is only required once the label actually has a bound to
                        // test.
                        Requires.NotNull(mvtComptaMatDetail, nameof(mvtComptaMatDetail));
                        if (!ComparerDegre((TypeOperateurComparaisonArith)libelleFiscal.TypeOperateurComparaisonMinArith, mvtComptaMatDetail.Degre, (double)libelleFiscal.DegreMin))
                        {
                            businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                                BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                                EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMinArith.Value), ((double)libelleFiscal.DegreMin).ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }

                // Vérification Degré Max seulement si la vérification du Degré Min est ok
                if (businessResult.IsSuccess)
                {
                    if (libelleFiscal.TypeOperateurComparaisonMaxArith != null)
                    {
                        if (libelleFiscal.DegreMax != null)
                        {
                            Requires.NotNull(mvtComptaMatDetail, nameof(mvtComptaMatDetail));
                            if (!ComparerDegre((TypeOperateurComparaisonArith)libelleFiscal.TypeOperateurComparaisonMaxArith, mvtComptaMatDetail.Degre, (double)libelleFiscal.DegreMax))
                            {
                                businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                                    BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                                    EnumHelper.GetResourceString(libelleFiscal.TypeOperateurComparaisonMaxArith.Value), ((double)libelleFiscal.DegreMax).ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
            }

            /* ********* VIN NOUVEAU & VIN PAILLE ********** */
            businessResult.Merge(ControlerDegresVDNetPI(mvtComptaMatDetail, vinAlc.DematLibelleFiscal));

            return businessResult;
        }

        /// <summary>
        /// Permet de valider que le mouvement comptamat a des degrés corrects pour une année de liaison
        /// Verification VDN VDL AOP et Autres P.I à ANV
        /// </summary>
        /// <param name="mvtComptaMatDetail">Détail du mouvement comptamat</param>
        /// <param name="libelleFiscalId">libelle Fiscal Actuel du mouvement</param>
        /// <returns>Resultat du controle</returns>
        private static BusinessResult ControlerDegresVDNetPI(MvtComptaMatDetail mvtComptaMatDetail, string libelleFiscalId)
        {
            var businessResult = new BusinessResult();

            /* ********* LIBELLE FISCAL SPECIAL ********** */
            bool estContenantCIEC = false;
            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(mvtComptaMatDetail.TypeContenantId))
            {
                estContenantCIEC = string.Equals(mvtComptaMatDetail.TypeContenantId, Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.TypeContenant.CIEC), StringComparison.OrdinalIgnoreCase);
            }

            /* La Régle specifique de VDN & VDL & P.I N'a le droit qu'aux Embouteillages veritable */
            if (mvtComptaMatDetail.Degre != 0 && estContenantCIEC)
            {
                if (string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase) || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase))
                {
                    if (mvtComptaMatDetail.Degre < DematerialisationCst.DegreFixe.DegreMinVDNSup18)
                    {
                        businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                            Lanlavik.Data.EnumHelper.GetResourceString(TypeOperateurComparaisonArith.SUP), DematerialisationCst.DegreFixe.DegreMinVDNSup18.ToString(CultureInfo.InvariantCulture));
                    }
                    else if (mvtComptaMatDetail.Degre > DematerialisationCst.DegreFixe.DegreMaxVDNSup18)
                    {
                        businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                            Lanlavik.Data.EnumHelper.GetResourceString(TypeOperateurComparaisonArith.INF), DematerialisationCst.DegreFixe.DegreMaxVDNSup18.ToString(CultureInfo.InvariantCulture));
                    }
                }
                else if (string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase) || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase))
                {
                    if (mvtComptaMatDetail.Degre < DematerialisationCst.DegreFixe.DegreMinVDNInf18)
                    {
                        businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                            Lanlavik.Data.EnumHelper.GetResourceString(TypeOperateurComparaisonArith.SUP), DematerialisationCst.DegreFixe.DegreMinVDNInf18.ToString(CultureInfo.InvariantCulture));
                    }
                    else if (mvtComptaMatDetail.Degre > DematerialisationCst.DegreFixe.DegreMaxVDNInf18)
                    {
                        businessResult.EntitiesRef[mvtComptaMatDetail].Violations.Add(BusinessErrorKindsComptaMat.VinAlc.DegreArticleFiscalIncorrect,
                            BusinessViolationLevel.Error, BusinessErrorResComptaMat.VinAlc.DegreArticleFiscalIncorrect, mvtComptaMatDetail.Degre.ToString(CultureInfo.InvariantCulture), mvtComptaMatDetail.Reference,
                            Lanlavik.Data.EnumHelper.GetResourceString(TypeOperateurComparaisonArith.INF), DematerialisationCst.DegreFixe.DegreMaxVDNInf18.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Unlisted operators leave the result false.
        /// </summary>
        private static bool ComparerDegre(TypeOperateurComparaisonArith typeOperateur, double degre, double degreReference)
        {
            var comparaisonDegreOk = false;

            switch (typeOperateur)
            {
                case TypeOperateurComparaisonArith.SUP:
                    comparaisonDegreOk = degre > degreReference;
                    break;

                case TypeOperateurComparaisonArith.SUPEG:
                    comparaisonDegreOk = degre >= degreReference;
                    break;

                case TypeOperateurComparaisonArith.EGAL:
                    comparaisonDegreOk = degre == degreReference;
                    break;

                case TypeOperateurComparaisonArith.INFEG:
                    comparaisonDegreOk = degre <= degreReference;
                    break;

                case TypeOperateurComparaisonArith.INF:
                    comparaisonDegreOk = degre < degreReference;
                    break;

                case TypeOperateurComparaisonArith.AUCUN:
                    comparaisonDegreOk = true;
                    break;
            }
            return comparaisonDegreOk;
        }

        /// <summary>
        /// Indique si le libellé est celui d'une ancienne famille VCI
        /// </summary>
        /// <param name="vinAlc">La famille de produits</param>
        /// <returns>True si le libellé est celui d'une ancienne famille VCI, sinon false</returns>
        public static bool EstAncienneFamilleVCI(VinAlc vinAlc)
        {
            if (vinAlc == null)
            {
                return false;
            }

            return !vinAlc.EstFamilleVCI && LibelleVinAlcConcerneVCI(vinAlc.Libelle);
        }

        /// <summary>
        /// Matches any of the VCI markers anywhere in the label, ignoring case. A blank label never
        /// matches.
        /// </summary>
        private static bool LibelleVinAlcConcerneVCI(string vinAlcLibelle)
        {
            return !string.IsNullOrWhiteSpace(vinAlcLibelle) &&
                  (vinAlcLibelle.IndexOf(ParametreCst.LibelleVCI.VCI, StringComparison.OrdinalIgnoreCase) >= 0 ||
                  vinAlcLibelle.IndexOf(ParametreCst.LibelleVCI.VCISeparePoint, StringComparison.OrdinalIgnoreCase) >= 0 ||
                  vinAlcLibelle.IndexOf(ParametreCst.LibelleVCI.VCISepareEspace, StringComparison.OrdinalIgnoreCase) >= 0 ||
                  vinAlcLibelle.IndexOf(ParametreCst.LibelleVCI.VolumeComplementaireIndividuel, StringComparison.OrdinalIgnoreCase) >= 0 ||
                  vinAlcLibelle.IndexOf(ParametreCst.LibelleVCI.VolumeComplementaireIndividuelSansAccent, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Determine code VCI à partir du code famille
        /// </summary>
        /// <param name="codeFamille">Code de la famille dont on souhaite récuperer le code VCI</param>
        /// <param name="tailleMax">Taille max du code de la VCI</param>
        /// <returns>Code de la VCI</returns>
        public static string DeterminerCodeVCI(string codeFamille, int tailleMax)
        {
            string codeVCI = string.Empty;
            if (!StringHelperGc.IsNullOrEmptyWithTrim(codeFamille))
            {
                if ((codeFamille.Length + 1) <= tailleMax)
                {
                    codeVCI = "V" + codeFamille;
                }
            }
            return codeVCI;
        }

        /// <summary>
        /// Determine Libelle VCI à partir du libelle famille
        /// </summary>
        /// <param name="libelleFamille">Libelle de la famille dont on souhaite récuperer le libelle VCI</param>
        /// <param name="tailleMax">Taille max du libelle de la VCI</param>
        /// <returns>libelle de la VCI</returns>
        public static string DeterminerLibelleVCI(string libelleFamille, int tailleMax)
        {
            string libelleVCI = string.Empty;
            if (!StringHelperGc.IsNullOrEmptyWithTrim(libelleFamille))
            {
                if ((libelleFamille.Length + 3) <= tailleMax)
                {
                    libelleVCI = "VCI" + " " + libelleFamille;
                }
            }
            return libelleVCI;
        }

        /// <summary>
        /// Donne le libellé fiscaux en fonction du libellé fiscal
        /// </summary>
        /// <param name="libelleFiscal">Le libellé fiscal séléctionné </param>
        /// <returns>Le libellé fiscal adéquat</returns>
        public static string DonnerLibelleMatieresPremieresAlcoolsSpiritueux(this string libelleFiscal)
        {
            var nouveauLibelleFiscal = string.Empty;
            if (EstLibelleFiscalMatieresPremieresAlcools(libelleFiscal))
            {
                nouveauLibelleFiscal = VinAlcLibelleFiscauxCst.MATPREMIERESALC;
            }
            else if (EstLibelleFiscalMatieresPremieresSpiritueux(libelleFiscal))
            {
                nouveauLibelleFiscal = VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT;
            }
            return nouveauLibelleFiscal;
        }

        /// <summary>
        /// Permet de contrôler si le libellé fiscal est matiere premiere alcool
        /// </summary>
        /// <param name="libelleFiscal">Libellé fiscal sélectionné</param>
        /// <returns>Vrai ou Faux si le libelle est dans les matieres premieres alcool</returns>
        public static bool EstLibelleFiscalMatieresPremieresAlcools(string libelleFiscal)
        {
            return string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_TIERS_ET_AUTRES, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_GUADELOUPE, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_MARTINIQUE, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_GUYANE, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.RHUM_REUNION, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.MATPREMIERESALC, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Permet de contrôler si le libellé fiscal est matiere premiere spiritueux
        /// </summary>
        /// <param name="libelleFiscal">Libellé fiscal sélectionné</param>
        /// <returns>Vrai ou Faux si le libelle est dans les matieres premieres spiritueux</returns>
        public static bool EstLibelleFiscalMatieresPremieresSpiritueux(string libelleFiscal)
        {
            return string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_SUP_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase) ||
                   string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determine si un libellé fiscal est un libellé fiscal Matiere Premiere
        /// </summary>
        /// <param name="libelleFiscal">libellé fiscal que l'on souhaite controler</param>
        /// <returns>Vrai si le libellé fiscal est contenu dans la liste des libellés fiscaux permis</returns>
        public static bool EstLibelleFiscalMatierePremiere(string libelleFiscal)
        {
            return !string.IsNullOrEmpty(libelleFiscal) &&
                (string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.MATPREMIERESALC, StringComparison.Ordinal) ||
                string.Equals(libelleFiscal, VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT, StringComparison.Ordinal));
        }

        /// <summary>
        /// Determine si un libellé fiscal est un libellé fiscal Matiere Premiere
        /// </summary>
        /// <param name="libelleFiscal">libellé fiscal que l'on souhaite controler</param>
        /// <param name="typeContenant">typeContenant que l'on souhaite controler</param>
        /// <returns>Vrai si le libellé fiscal est contenu dans la liste des libellés fiscaux permis</returns>
        public static bool EstDematAlcoolPur(string libelleFiscal, string typeContenant)
        {
            if (!string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(libelleFiscal)) &&
                string.Equals(typeContenant, EnumHelper.GetDataValue(TypeContenant.CITE), StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Donne le libelle ciel par défaut
        /// Ou le libellé personnalisé pour le VINAlc passé en paramètre.
        /// </summary>
        /// <param name="vinAlc">Le VinAlc dont nous souhaitons récuperer le libelle personnalisé</param>
        /// <param name="fournisseur">Un fournisseur de données permettant de récupérer de l'information de la base de donnée.</param>
        /// <param name="typePortailEnCoursDeModif">PortailDoane de la DRM en cours de modification</param>
        /// <returns>Le libelle personnalisé du VinAlc passé en paramètre</returns>
        public static BusinessResult<string> DonnerLibellePersonnaliseParDefaut(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseur, ParametreCst.TypeDRMPortailDemat? typePortailEnCoursDeModif)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));
            BusinessResult<string> businessResult = new BusinessResult<string>();

            if (vinAlc.EstFamilleVCI)
            {
                businessResult.Value = vinAlc.Libelle;
            }
            else
            {
                Requires.NotNull(fournisseur, nameof(fournisseur));

                BusinessResult<IEnumerable<ParamEntrFisc>> paramRegionEntrFiscs = fournisseur.DonnerListeParamRegionEntrFisc();
                businessResult.Merge(paramRegionEntrFiscs);
                if (businessResult.IsSuccess)
                {
                    if (typePortailEnCoursDeModif != null && (typePortailEnCoursDeModif.Value == ParametreCst.TypeDRMPortailDemat.France || typePortailEnCoursDeModif.Value == ParametreCst.TypeDRMPortailDemat.Espagne || DematerialisationRules.EstPortailFranceLink(typePortailEnCoursDeModif.Value) || typePortailEnCoursDeModif.Value == TypeDRMPortailDemat.EspagneLink)
                        || ((paramRegionEntrFiscs.Value != null && paramRegionEntrFiscs.Value.Where(x => x.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.France ||
                                                    x.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.Espagne ||
                                                    DematerialisationRules.EstPortailFranceLink(x.PortailDematDRM) ||
                                                    x.PortailDematDRM == TypeDRMPortailDemat.EspagneLink).Any())))
                    {
                        var resultatLibellePersonnaliseXML = DematerialisationCielVitiRules.RecupererLibellePersonnalise(vinAlc, fournisseur);
                        businessResult.Merge(resultatLibellePersonnaliseXML);
                        if (businessResult.IsSuccess)
                        {
                            businessResult.Value = resultatLibellePersonnaliseXML.Value;
                        }
                    }
                    else
                    {
                        var resultatLibellePersonnaliseNeutre = DonnerLibellePersonnaliseNeutre(vinAlc, fournisseur);
                        businessResult.Merge(resultatLibellePersonnaliseNeutre);
                        if (businessResult.IsSuccess)
                        {
                            businessResult.Value = resultatLibellePersonnaliseNeutre.Value;
                        }
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Donne le libelle ciel par défaut pour chaque famille de la liste VinAlc passé en paramètre.
        /// Sitôt que l’on trouve un libelle ciel par défaut différent, on retourne la liste de VinAlc avec le libelle ciel.
        /// </summary>
        /// <param name="listeVinAlc"> Liste de VinAlc dont nous souhaitons récuperer le libelle ciel par défaut</param>
        /// <param name="fournisseur">Un fournisseur de données permettant de récupérer de l'information de la base de donnée.</param>
        /// <param name="typePortail">PortailDoane de la DRM en cours de modification</param>
        /// <returns>La liste de VinAlc contenant le libelle ciel par défaut</returns>
        public static BusinessResult<List<VinAlc>> DonnerLibelleCielParDefautPourListeFamille(IEnumerable<VinAlc> listeVinAlc, IDematerialisationManagerDataProvider fournisseur, ParametreCst.TypeDRMPortailDemat? typePortail)
        {
            Requires.NotNull(listeVinAlc, nameof(listeVinAlc));
            BusinessResult<List<VinAlc>> businessResult = new BusinessResult<List<VinAlc>>();
            businessResult.Value = new List<VinAlc>();
            foreach (var vinAlc in listeVinAlc)
            {
                BusinessResult<string> libellePersonnaliseXML = DonnerLibellePersonnaliseParDefaut(vinAlc, fournisseur, typePortail);
                businessResult.Merge(libellePersonnaliseXML);
                if (!businessResult.IsSuccess)
                {
                    break;
                }
                if (!string.Equals(vinAlc.DematLibelleCiel, libellePersonnaliseXML.Value, StringComparison.OrdinalIgnoreCase))
                {
                    vinAlc.DematLibelleCiel = libellePersonnaliseXML.Value;
                    businessResult.Value.Add(vinAlc);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Donne le libellé Ciel personnalisé pour le VinAlc passé en paramètre lorsqu'on envoi la DRM sur le portail Doane neutre
        /// </summary>
        /// <param name="vinAlc">Le VinAlc dont nous souhaitons récuperer le libelle personnalisé</param>
        /// <param name="fournisseur">Un fournisseur de données permettant de récupérer de l'information de la base de donnée.</param>
        /// <returns>Le libelle personnalisé du VinAlc passé en paramètre</returns>
        public static BusinessResult<string> DonnerLibellePersonnaliseNeutre(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseur)
        {
            Requires.NotNull(fournisseur, nameof(fournisseur));
            Requires.NotNull(vinAlc, nameof(vinAlc));

            var businessResult = new BusinessResult<string>();
            string libelleCielId = null;
            var paysOrigine = fournisseur.DonnerPaysOrigine(vinAlc.PaysId);
            businessResult.Merge(paysOrigine);
            if (businessResult.IsSuccess)
            {
                if (!string.IsNullOrEmpty(vinAlc.DematLibelleFiscal))
                {
                    libelleCielId = LibelleCielRules.DonnerLibelleCielId(vinAlc.DematLibelleFiscal, vinAlc.CouleurId, paysOrigine.Value);

                    BusinessResult<IEnumerable<DRMDematLibelleCiel>> listeLibelleCiel = fournisseur.DonnerListeLibelleCiel();
                    businessResult.Merge(listeLibelleCiel);
                    if (businessResult.IsSuccess)
                    {
                        // Null when no Ciel label has the computed code, compared
                        // case-sensitively.
                        businessResult.Value = listeLibelleCiel.Value.Where(x => string.Equals(x.Code, libelleCielId)).Select(x => x.Libelle).FirstOrDefault();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode pour savoir si la couleur du produit est cohérent avec le code VCI
        /// </summary>
        /// <param name="couleurVinAlc">Code de couleur du produit - paramètre obligatoire</param>
        /// <param name="codeInaoVCI">Code INAO dont on doit déterminer la couleur</param>
        /// <returns>Vrai si la couleur du produit est cohérente avec le code INAO, sinon faux</returns>
        public static bool EstCouleurVCICoherente(string couleurVinAlc, string codeInaoVCI)
        {
            // The colour is read from the second character of the INAO code: R red, B white, S
            // rosé. Any other letter, or an empty input, is treated as coherent.
            if (!string.IsNullOrEmpty(couleurVinAlc) && !string.IsNullOrEmpty(codeInaoVCI))
            {
                if (codeInaoVCI[1] == 'R')
                {
                    return string.Equals(couleurVinAlc, CouleurCode.Rouge, StringComparison.Ordinal);
                }
                else if (codeInaoVCI[1] == 'B')
                {
                    return string.Equals(couleurVinAlc, CouleurCode.Blanc, StringComparison.Ordinal);
                }
                else if (codeInaoVCI[1] == 'S')
                {
                    return string.Equals(couleurVinAlc, CouleurCode.Rose, StringComparison.Ordinal);
                }
            }

            return true;
        }

        /// <summary>
        /// Determine l'état fiscal des droits acquittés en fonction de la famille d'alcool saisie
        /// Les familles associées à un produit sous CRD sont dirigées vers le lieu d'affection logé L900 - "Sous CRD"
        /// Les familles associées à un produit sortie directe manufactures sont training vers le lieu d'affection logé L910 - "Aucun"
        /// </summary>
        /// <param name="vinAlc">Type de famille</param>
        /// <returns>Retourne l'état fiscal des droits acquittés associé</returns>
        public static string DeterminerEtatFiscalDroitAcquitte(VinAlc vinAlc)
        {
            // Without a CRD capsule the state is "none", otherwise "under CRD".
            Requires.NotNull(vinAlc, nameof(vinAlc));

            if (vinAlc.EstSansCapsuleCRD)
            {
                return EtatFiscalLogeCode.Aucun;
            }

            return EtatFiscalLogeCode.SousCRD;
        }


        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Champagne ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Champagne</returns>
        public static bool EstChampagneOuPourElaborationChampagne(int appellationINAOId)
        {

            return EstChampagne(appellationINAOId) || EstVinDestineElaborationChampagne(appellationINAOId);


        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Champagne ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Champagne</returns>
        public static bool EstChampagne(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE;
        }

        /// <summary>
        ///  Méthode permettant de savoir si le VinAlc est Vin destiné à l'élaboration de Champagne ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Vin de base Champagne</returns>
        public static bool EstVinDestineElaborationChampagne(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE;
        }

        /// <summary>
        /// Permet de savoir si la famille correspond à celles concernées par le calcul du prix à la mise en bouteille des déconditionnement de champagne
        /// </summary>
        /// <param name="inaoAppellationId">Identifiant de l'appellation</param>
        /// <param name="estDossierConcerneRegistreCave">Boolean permettant de dire si le dossier est concerné par la RCA</param>
        /// <returns>Bool indiquant finalement si la condition est remplie pour ces familles</returns>
        public static bool EstMiseBtDeconditConcerneRegistreCercle(int? inaoAppellationId, bool estDossierConcerneRegistreCave)
        {
            return estDossierConcerneRegistreCave && inaoAppellationId.HasValue && (EstChampagneOuPourElaborationChampagne(inaoAppellationId.Value) || EstCoteauxChampenois(inaoAppellationId.Value) || EstRosesDeRiceys(inaoAppellationId.Value));
        }

        /// <summary>
        /// Permet de savoir si la famille possède les conditions pour avoir le shampo «Réservé»
        /// </summary>
        /// <param name="inaoAppellationId">Identifiant de l'appellation</param>
        /// <param name="possedeModuleRegistreDeCaveActif">Boolean permettant de dire si le module est activé</param>
        /// <param name="possedeModuleRegistreDeCaveAutonomeActif">Boolean permettant de dire si le module RCA autonome est activé</param>
        /// <returns>Bool indiquant finalement si la condition est remplie pour ces familles</returns>
        public static bool EstReserveVisible(int? inaoAppellationId, bool possedeModuleRegistreDeCaveActif, bool possedeModuleRegistreDeCaveAutonomeActif)
        {
            // Only the base wine for Champagne can show the reserve flag, and only when either
            // cave-register module is active. A null appellation is tested as 0.
            return ((possedeModuleRegistreDeCaveActif || possedeModuleRegistreDeCaveAutonomeActif) && (inaoAppellationId ?? 0) == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Coteaux Champenois ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Coteaux Champenois</returns>
        public static bool EstCoteauxChampenois(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.AOP_COTEAUX_CHAMPENOIS;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Rosée de Riceys ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Rosée de Riceys</returns>
        public static bool EstRosesDeRiceys(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.AOP_ROSE_DE_RICEYS;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Ratafia ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Ratafia</returns>
        public static bool EstRatafia(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.RATAFIA;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Marc de Champagne ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Marc de Champagne</returns>
        public static bool EstMarcChampenois(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.EAU_VIE_MARC_CHAMPAGNE;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est Fine Champenoise ou non
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Fine Champenoise</returns>
        public static bool EstFineChampenoise(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.EAU_VIE_VIN_MARNE_FINE_CHAMPENOISE;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est soit Eau de Vie de Champagne ou Marc de Champagne
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Eau de Vie de Champagne ou Marc de Champagne</returns>
        public static bool EstEauDeVieOuMarcDeChampagne(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.EAU_VIE_MARC_CHAMPAGNE;
        }

        /// <summary>
        /// Méthode permettant de savoir si le VinAlc est soit Eau de Vie de Marne ou Fine Champenoise
        /// </summary>
        /// <param name="appellationINAOId">L'Id appellation controlée INAO</param>
        /// <returns>Booléen indiquant si le produit est Eau de Vie de Marne ou Fine Champenoise</returns>
        public static bool EstEauDeVieDeMarneOuFineChampenoise(int appellationINAOId)
        {
            return appellationINAOId == ParametreCst.InaoAppellation.EAU_VIE_VIN_MARNE_FINE_CHAMPENOISE;
        }

        /// <summary>
        /// Méthode permettant de renvoyer la date de référence permettant de savoir si un document est commercialisable.
        /// </summary>
        /// <param name="dtTirage">Date du tirage.</param>
        /// <returns>Date de référence.</returns>
        public static DateTime DonnerDtReferenceCommercialisableDepuisDtTirageComptaMat(DateTime dtTirage)
        {
            var dtReferenceCommercialisable = dtTirage;

            dtReferenceCommercialisable = dtReferenceCommercialisable.AddMonths(ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
            // Pour avoir un effet au minuit de la date du tirage plus 15 mois; on ajoute 1 jour à la date obtenue.
            dtReferenceCommercialisable = dtReferenceCommercialisable.AddDays(1);

            return dtReferenceCommercialisable;
        }

        /// <summary>
        /// Méthode pour savoir si l'appellation est un Armagnac
        /// </summary>
        /// <param name="vinAlc">Le VinAlc.</param>
        /// <returns>Booleen de l'éligibilité de l'Armagnac</returns>
        public static bool EstArmagnac(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));

            // Appellation ids 34 to 37 or 53 count. A null id gives false.
            return vinAlc.InaoAppelationId >= 34
                && vinAlc.InaoAppelationId <= 37
                || vinAlc.InaoAppelationId == 53;
        }

        /// <summary>
        /// Méthode pour savoir si l'appellation est un Cahors
        /// </summary>
        /// <param name="vinAlc">Le VinAlc.</param>
        /// <returns>Booleen de l'éligibilité du Cahors</returns>
        public static bool EstAppellationCahors(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));

            return vinAlc.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CAHORS;
        }

        /// <summary>
        /// Méthode pour savoir si l'appellation est un Floc De Gascogne
        /// </summary>
        /// <param name="vinAlc">Le VinAlc.</param>
        /// <returns>Booleen de l'éligibilité du Floc De Gascogne</returns>
        public static bool EstAppellationFlocDeGascogne(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));

            return vinAlc.InaoAppelationId == ParametreCst.ParametreRegistreCave.AOPFlocDeGascogne;
        }

        /// <summary>
        /// Méthode pour controller les données saisies sur un vinAlc en rapport avec les données renseignées sur le produit INAO associé
        /// </summary>
        /// <param name="typeVinAlcIDINAO">Identifiant du typeVinAlc lié au produit INAO</param>
        /// <param name="appellationQualiteAlcIdINAO">Identifiant de lq qualite alc lié à l'appellation du produit INAO si lié</param>
        /// <param name="produitCouleurIdINAO">Identifiant de la couleur du produit INAO</param>
        /// <param name="vinAlc">VinAlc</param>
        /// <returns>Resultat du controle</returns>
        public static BusinessResult ControlerCoherenceProduitINAOAvecVinAlc(int typeVinAlcIDINAO, string appellationQualiteAlcIdINAO, string produitCouleurIdINAO, VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, nameof(vinAlc));
            var businessResult = new BusinessResult();

            // A null family type is not compared. Colour is compared case-sensitively, and quality
            // without case.
            if (vinAlc.TypeVinAlcId != null && typeVinAlcIDINAO != vinAlc.TypeVinAlcId)
            {
                // Non possible de déclarer un vin d'appellation Cidre d'une famille „Vin tranquille“
                businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.TypeFamilleIncompatibleAvecAppellation, BusinessErrorResComptaMat.VinAlc.TypeFamilleIncompatibleAvecAppellation);
            }

            if (!string.Equals(vinAlc.CouleurId, produitCouleurIdINAO, StringComparison.Ordinal))
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.CouleurIncompatibleAvecAppellation, BusinessErrorResComptaMat.VinAlc.CouleurIncompatibleAvecAppellation);
            }

            if (!string.Equals(vinAlc.QualiteAlcId, appellationQualiteAlcIdINAO, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.VinAlc.QualiteIncompatibleAvecAppellation, BusinessErrorResComptaMat.VinAlc.QualiteIncompatibleAvecAppellation);
            }

            return businessResult;
        }

        /// <summary>
        /// Método pour valider s'il n'y a pas des code INAO et code interproféssionel saisi en même temps sur le Vin Alc
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <returns>Resultat du controle</returns>
        public static BusinessResult ValiderINAOetInterProVinAlc(VinAlc vinAlc)
        {
            var businessResult = new BusinessResult();

            // INAO code and interprofession code are mutually exclusive.
            if (!vinAlc.DematCodeINAO.IsNullOrEmpty() && !vinAlc.CodeInterProf.IsNullOrEmpty())
            {
                businessResult.AddError(() => vinAlc, BusinessErrorKindsComptaMat.VinAlc.CodeINAOCodeInterproSimultaneImpossible, BusinessErrorResComptaMat.VinAlc.CodeINAOCodeInterproSimultaneImpossible);
            }
            return businessResult;
        }

        /// <summary>
        /// Permet de récupérer les vin alcs concernés par l'erreur DateFinProduction
        /// </summary>
        /// <param name="vinAlcs">Liste des vinAlc de la DR</param>
        /// <param name="dateControle">dateControle</param>
        /// <param name="entrFiscId">entrFiscId</param>
        /// <returns>Liste de vinalc concernés par l'erreur DateFinProduction</returns>
        public static List<VinAlc> ControlerAppellationChampagne(IEnumerable<VinAlc> vinAlcs, DateTime dateControle, Guid entrFiscId)
        {
            Requires.NotNull(vinAlcs, nameof(vinAlcs));
            // Mousseux AOP families with no INAO link at all are returned when they have no
            // tax-entity links, or when their link for this entity ends after dateControle.
            return vinAlcs.Where(a => a.TypeVinAlcId != null && a.TypeVinAlcId.Value.Equals(ParametreCst.TypeVinAlcCode.VinMousseux)
                && string.Equals(a.QualiteAlcId, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase) && a.InaoAppelationId == null && a.InaoDenominationId == null && a.InaoProduitId == null &&
                (a.ListeVinAlcEntrFisc.IsNullOrEmpty() || a.ListeVinAlcEntrFisc.Any(b => DateHelper.IsGreaterThan(b.DtFinProduction, dateControle) &&
                 GuidHelper.IsEqual(b.EntrFiscId, entrFiscId)))).ToList();
        }

        /// <summary>
        /// Méthode pour calculer le volume en alcool pur d'un produit
        /// </summary>
        /// <param name="volume">Volume du mouvement.</param>
        /// <param name="degre">Degré du mouvement.</param>
        /// <returns>Volume en alcool pur pour la quantité</returns>
        public static double CalculerVolumeEnAlcoolPur(double volume, double degre)
        {
            double volumeAlcPur = 0;

            // Pure alcohol = volume × degree / 100. For example, 75 at 12° gives 9.
            if (volume != 0 && degre != 0)
            {
                volumeAlcPur = volume * (degre / 100);
            }

            return volumeAlcPur;
        }

        /// <summary>
        /// Méthode pour controler le degre
        /// </summary>
        /// <param name="degre">Le degrée a controller.</param>
        /// <returns>Le résultat du contrôle</returns>
        public static BusinessResult ControlerDegre(double degre)
        {
            var businessResult = new BusinessResult();
            // 0 and 100 are accepted.
            if (degre < 0 || degre > 100)
            {
                businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.DegreNonValide, BusinessErrorResCommon.ErreursCommunes.DegreNonValide);
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler le degre pour la saisie
        /// </summary>
        /// <param name="vinAlc">VinAlc</param>
        /// <param name="degre">Le degre à contrôler</param>
        /// <returns>Business result</returns>
        public static BusinessResult ControlerDegre(VinAlc vinAlc, double degre)
        {
            var businessResult = new BusinessResult();

            // A zero degree is only rejected for types that are tracked in pure alcohol. A null
            // family is not checked.
            if (vinAlc != null && degre == 0)
            {
                if (vinAlc.TypeVinAlcId != null)
                {
                    if ((EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal)))
                    {
                        businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                    }
                }
            }


            return businessResult;
        }

        /// <summary>
        /// Méthode pour controler si le libelle fiscal dont on a reçu l'id est libellele d'un rhum DOM / TOM
        /// </summary>
        /// <param name="libelleFiscalId">Libelle fiscal dont on recherche a savoir s'il concerne un rhum DOM / TOM</param>
        /// <returns>True si le libelle fiscal est celui d'un rhum des DOMs-TOMs</returns>
        public static bool EstRhumDOMTOM(string libelleFiscalId)
        {
            // Compared without case. A null label gives false.
            return string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_GUADELOUPE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_GUYANE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_MARTINIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_REUNION, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
