using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
    /// Règles métier des <see cref="FamArt"/>.
    /// </summary>
	public static class FamArtRules
	{
        /// <summary>
        /// Transforme une <see cref="FamArt"/> en <see cref="Produit"/> correspondant à un produit en vrac transformation.
        /// </summary>
        /// <param name="familleArticle">La <see cref="FamArt"/> à transformer.</param>
        /// <returns>Un <see cref="Produit"/> correspondant à un produit en vrac transformation.</returns>
        public static Produit FamArtVersProduitVracTransformation(FamArt familleArticle, Guid? condiProduitIdAAppliquer)
        {
            // The bulk product is built in memory only: Guid.Empty marks it as having no stored
            // identity, and it carries the family id in FamPdtId so callers can get back to the
            // family.
            Requires.NotNull(familleArticle, "familleArticle");
            var produitVrac = new Produit();
            produitVrac.Code = familleArticle.Code;
            produitVrac.LibCourt = familleArticle.Libelle;
            produitVrac.Id = Guid.Empty;
            produitVrac.TypeProduitId = ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
            // Only the bulk settings of the family are copied; the bottled settings
            // (StockDetailTireBouche, LotObligatoireTireBouche) play no part here.
            produitVrac.GestionStockLot = familleArticle.StockDetailLotVrac;
            produitVrac.IndicationLot = familleArticle.LotObligatoireVrac;
            produitVrac.CondiProduitId = condiProduitIdAAppliquer;
            produitVrac.FamPdtId = familleArticle.Id;
            produitVrac.UniteStockId = familleArticle.UniteStockId;
            produitVrac.Visibilite = familleArticle.Visibilite;
            return produitVrac;
        }

        /// <summary>
        /// Builds the bulk article that goes with a family; its code and FamArtCode are both the
        /// family code, so one family gives at most one such article per code.
        /// </summary>
        public static Article CreerProduitVracAssocieFamArt(FamArt familleArticle)
        {
            Requires.NotNull(familleArticle, "familleArticle");
            var produitVrac = new Article();
            produitVrac.Code = familleArticle.Code;
            produitVrac.FamArtCode = familleArticle.Code;
            produitVrac.LibCourt = familleArticle.Libelle;
            produitVrac.LibLong = familleArticle.Libelle;
            produitVrac.TypeArticle = ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;

            // The article stores the lot-stock flag as a yes/no code rather than a bool, so the
            // boolean is mapped to CommonCst.CODE_OUI or CODE_NON.
            produitVrac.StockLot = familleArticle.StockDetailLotVrac ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            produitVrac.LotObligatoire = familleArticle.LotObligatoireVrac;

            produitVrac.Condi = ProduitCst.CodeCondiCst.Vrac;
            produitVrac.UniteStockId = familleArticle.UniteStockId;
			return produitVrac;
		}


        /// <summary>
        /// Donne une valeur indiquant si la liste des <see cref="FamArt"/> contient au moins une famille qui nécessite une gestion de lot.
        /// </summary>
        /// <param name="listeFamArt">Une liste de <see cref="FamArt"/>.</param>
        /// <returns><c>true</c> s'il y a au moins une famille qui nécessite une gestion de lot, sinon <c>false</c>.</returns>
        public static bool EstFamilleGestionDeLotObligatoire(this IEnumerable<FamArt> listeFamArt)
        {
            Requires.NotNull(listeFamArt, "listeFamArt");
            // True as soon as any one family has any of the four lot flags, whether for bulk or
            // for bottled stock; an empty list gives false.
            return listeFamArt.Any(x => x.StockDetailLotVrac || x.LotObligatoireVrac || x.StockDetailTireBouche || x.LotObligatoireTireBouche);
        }
        /// <summary>
        /// Donne une énumération de <see cref="FamArt"/> selon une énumération de <see cref="VinAlc"/>.
        /// </summary>
        /// <param name="listeFamArt">La liste des <see cref="FamArt"/>.</param>
        /// <param name="listeVinAlc">La liste des <see cref="VinAlc"/>.</param>
        /// <returns>Une énumération de <see cref="FamArt"/>.</returns>
        public static IEnumerable<FamArt> DonnerListeFamArtSelonListeVinAlc(IEnumerable<FamArt> listeFamArt, IEnumerable<VinAlc> listeVinAlc)
        {
            // The join yields one family per matching VinAlc, so a family comes back once for each
            // matching VinAlc, and a family whose VinAlcId matches nothing is dropped; order
            // follows listeVinAlc.
            return listeVinAlc.Join(listeFamArt,
                                    vinAlc => vinAlc.Id,
                                    famArt => famArt.VinAlcId,
                                    (vinAlc, famArt) => famArt,
                                    new GuidEqualityComparer());
        }
        /// <summary>
        /// Contrôler les modifications d'une FamArt.
        /// </summary>
        /// <param name="ancienFamArt">Ancienne entité FamArt</param>
        /// <param name="nouveauFamArt">Nouvelle entité FamArt</param>
        /// <param name="existeMvtStockVracAvecCuvee"></param>
        /// <param name="businessResult"></param>
        /// <remarks>Créer le ME001 : La valeur de 'Détail d'un stock par Cuvée' ne peut pas être chagnée, car il existe des mouvements, du stock, des zones ou des entrées en stock pour ce produit.</remarks>
        /// <example language="cs">
        /// var ancienFamArt = new FamArt { StockDetailCuvee = true };
        /// var nouveauFamArt = new FamArt { StockDetailCuvee = false };
        /// 
        /// BusinessResult businessResult;
        /// FamArtRules.ControlerModificationFamArt(ancienFamArt, nouveauFamArt, true, out businessResult);
        /// </example>
        public static void ControlerModificationFamArt(FamArt ancienFamArt, FamArt nouveauFamArt, bool existeMvtStockVracAvecCuvee, out BusinessResult businessResult)
        {
            Requires.NotNull(ancienFamArt, "ancienFamArt");
            Requires.NotNull(nouveauFamArt, "nouveauFamArt");

            businessResult = new BusinessResult();

            // The error is raised only when the flag really changes and bulk stock movements with
            // cuvée already exist; either condition alone lets the change through.
            if (ancienFamArt.StockDetailCuvee != nouveauFamArt.StockDetailCuvee
                && existeMvtStockVracAvecCuvee)
            {
                businessResult.EntitiesRef[nouveauFamArt].PropertiesRef["StockDetailCuvee"].Violations.Add(BusinessErrorKindsGestionCom.FamArt.ModificationImpossible,
                       BusinessViolationLevel.Error,
                       BusinessErrorResGestionCom.FamArt.ModificationImpossible);
            }
        }
        /// <summary>
        /// Créer la famille VCI à partir de la famille principale
        /// </summary>
        /// <param name="famArt"></param>
        /// <returns></returns>
        public static FamArt CreerVCIDepuisFamillePrincpale(FamArt famArt)
        {
            // Returns null rather than throwing when there is no family, no VinAlc, or the VinAlc
            // does not manage VCI, so callers must test the result.
            if (famArt == null || famArt.VinAlc == null
                || !famArt.VinAlc.GestionVCI)
            {
                return null;
            }
            // The deep copy lets the VCI family and its VinAlc be changed without touching the
            // main family; both get fresh ids so they are saved as new rows.
            var result = CloneableManager.DeepCopy(famArt);
            // #17697
            result.Id = Guid.NewGuid();
            result.EstFamilleVCI = true;
            result.Code = famArt.VinAlc.CodeVCI;
            result.Libelle = famArt.VinAlc.LibelleVCI;
            result.VinAlc.Id = Guid.NewGuid();
            result.VinAlcId = result.VinAlc.Id;
            result.VinAlc.EstFamilleVCI = true;
            result.VinAlc.Code = famArt.VinAlc.CodeVCI;
            result.VinAlc.Libelle = famArt.VinAlc.LibelleVCI;
            result.VinAlc.DematCodeINAO = famArt.VinAlc.CodeINAOVCI;
            result.VinAlc.DematLibelleCiel = famArt.VinAlc.LibelleVCI;
            // The VCI VinAlc must not itself manage VCI, so its own VCI code, label and INAO code
            // are cleared to stop a second level being derived from it.
            result.VinAlc.GestionVCI = false;
            result.VinAlc.CodeVCI = null;
            result.VinAlc.LibelleVCI = null;
            result.VinAlc.CodeINAOVCI = null;
            result.LotObligatoire = false;
            result.StockDetailLot = false;
            result.VinAlc.EstSansCapsuleCRD = false;
            // Duties and taxes are cleared on the copy only, so the main VinAlc keeps its list.
            result.VinAlc.DroitsTaxes.Clear();

            return result;
        }
        /// <summary>
        /// Reports an error for each field that differs between the VCI VinAlc and the VCI values
        /// held on the old VinAlc; both comparisons ignore case, so a change of case alone is
        /// allowed.
        /// </summary>
        public static BusinessResult ControlerModificationFamilleVCI(VinAlc vinAlcVCI, VinAlc ancienVinAlc, FamArt famille)
        {
            Requires.NotNull(vinAlcVCI, "vinAlcVCI");
            Requires.NotNull(ancienVinAlc, "ancienVinAlc");
            var result = new BusinessResult();
            // #18280
            if (!String.Equals(vinAlcVCI.Libelle, ancienVinAlc.LibelleVCI, StringComparison.OrdinalIgnoreCase))
            {
                // famille is not checked for null; the lambda only names the property the error is
                // attached to.
                result.AddError(() => famille.VinAlc.LibelleVCI,
                    BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible,
                    BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }

            if (!String.Equals(vinAlcVCI.DematCodeINAO, ancienVinAlc.CodeINAOVCI, StringComparison.OrdinalIgnoreCase))
            {
                result.AddError(() => famille.VinAlc.CodeINAOVCI,
                    BusinessErrorKindsComptaMat.VinAlc.ModificationImpossible,
                    BusinessErrorResComptaMat.VinAlc.ModificationImpossible);
            }
            return result;
        }

        /// <summary>
        /// Détermine si une famille est soumise au délai de commercialisation /‘Délais de commercialisation de 6 mois sur tous les vins avec une appellation qui ne se termine pas par « AOC »
        /// </summary>
        public static BusinessResult<bool> EstSoumisDelaiCommercialisation(Guid famArtId, Func<Guid, BusinessResult<FamArt>> funcDonnerFamArt, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc, Func<int, BusinessResult<INAOAppellation>> funcDonnerINAOAppellation)
        {
            Requires.NotNull(funcDonnerFamArt, "funcDonnerFamArt");
            // Value starts at false, so a failed load, a missing family or a family without
            // VinAlcId all answer "not subject" while any load errors are still merged in.
            var result = new BusinessResult<bool> { Value = false };
            // On charge la FamArt.
            var reponseChargerFamArt = funcDonnerFamArt(famArtId);
            result.Merge(reponseChargerFamArt);
            if (reponseChargerFamArt.IsSuccess && reponseChargerFamArt.Value != null
                && !reponseChargerFamArt.Value.VinAlcId.IsNullOrEmpty())
            {
                var reponseControler = VinAlcRules.EstSoumisDelaiCommercialisation(reponseChargerFamArt.Value.VinAlcId, funcDonnerVinAlc, funcDonnerINAOAppellation);
                result.Merge(reponseControler);
                result.Value = reponseControler.Value;
            }
            return result;
        }
        /// <summary>
        /// Indique si une famille est de l'appellation 'Champagne'
        /// </summary>
        public static BusinessResult<bool> EstAppellationChampagne(Guid famArtId, Func<Guid, BusinessResult<FamArt>> funcDonnerFamArt, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc)
        {
            var result = new BusinessResult<bool> { Value = false };
            // On charge la FamArt.
            var reponseChargerFamArt = funcDonnerFamArt(famArtId);
            result.Merge(reponseChargerFamArt);
            if (reponseChargerFamArt.IsSuccess && reponseChargerFamArt.Value != null
                && !reponseChargerFamArt.Value.VinAlcId.IsNullOrEmpty())
            {
                // On détermine si son appellation est de l'appellation Champagne
                var reponseVinAlc = VinAlcRules.EstAppellationChampagne(reponseChargerFamArt.Value.VinAlcId, funcDonnerVinAlc);
                result.Merge(reponseVinAlc);
                // Unlike the two sibling methods, the value is copied only when the VinAlc check
                // succeeded, so a failed check leaves false.
                if (reponseVinAlc.IsSuccess)
                {
                    result.Value = reponseVinAlc.Value;
                }
            }

            return result;
        }
        /// <summary>
        /// Indique si une famille est dans le contexte de Champagne RCA.
        /// </summary>
        public static BusinessResult<bool> EstContexteChampagneRCA(Guid famArtId, Func<Guid, BusinessResult<FamArt>> funcDonnerFamArt, Func<Guid, BusinessResult<VinAlc>> funcDonnerVinAlc, Func<int, BusinessResult<INAOAppellation>> funcDonnerINAOAppellation, bool estConcerneModuleRegistreDeCaveActif)
        {
            Requires.NotNull(funcDonnerFamArt, "funcDonnerFamArt");
            var result = new BusinessResult<bool> { Value = false };
            // On charge la FamArt.
            var reponseChargerFamArt = funcDonnerFamArt(famArtId);
            result.Merge(reponseChargerFamArt);
            if (reponseChargerFamArt.IsSuccess && reponseChargerFamArt.Value != null
                && !reponseChargerFamArt.Value.VinAlcId.IsNullOrEmpty())
            {
                var reponseControler = VinAlcRules.EstContexteChampagneRCA(reponseChargerFamArt.Value.VinAlcId, funcDonnerVinAlc, funcDonnerINAOAppellation, estConcerneModuleRegistreDeCaveActif);
                result.Merge(reponseControler);
                result.Value = reponseControler.Value;
            }
            return result;
        }

        /// <summary>
        /// Déterminer si le détail d'un stock par cuvée peut être modifié.
        /// </summary>
        /// <param name="famArt">La famille article.</param>
        /// <param name="funcDonnerINAOAppellation">La fonction permettant de retourner l'appellation INAO en fonction du code.</param>
        /// <param name="estConcerneModuleRegistreDeCaveActif">
        /// Indique si l'utilisateur est concerné par le module du registre de cave actif (module souscrit, contexte AOC Champagne, etc).
        /// </param>
        /// <returns>Une instance de <see cref="BusinessResult"/>.</returns>
        public static BusinessResult ControlerStockDetailLotContexteChampagneRCA(FamArt famArt, Func<int, BusinessResult<INAOAppellation>> funcDonnerINAOAppellation, bool estConcerneModuleRegistreDeCaveActif)
        {
            Requires.NotNull(famArt, "famArt");

            var result = new BusinessResult();
            // The loader functions are replaced with lambdas returning the family and its VinAlc
            // already in memory, so the check runs on the unsaved values without a reload.
            var contexteChampagneRCA = EstContexteChampagneRCA(famArt.Id, famArtId => new BusinessResult<FamArt> { Value = famArt }, vinAlcId => new BusinessResult<VinAlc> { Value = famArt.VinAlc }, funcDonnerINAOAppellation, estConcerneModuleRegistreDeCaveActif);
            result.Merge(contexteChampagneRCA);
            // In the Champagne register context, lot-level stock detail is mandatory; turning it
            // off yields an error on StockDetailLot.
            if (contexteChampagneRCA.IsSuccess && contexteChampagneRCA.Value && !famArt.StockDetailLot)
            {
                result.AddError(() => famArt.StockDetailLot,
                    BusinessErrorKindsComptaMat.VinAlcObligatoire.DetailStockLotsObligatoire,
                    BusinessErrorResComptaMat.VinAlc.DetailStockLotsObligatoire);
            }
            return result;
        }
        /// <summary>
        /// Determine si la famille doit etre presente dans la saisie.
        /// </summary>
        /// <param name="famArt">L'élément source.</param>
        /// <param name="donnerProduit">La fonction retournant l'entité produit.</param>
        /// <param name="donnerVinAlcDuProduit">La fonction retournant l'entité contenant l'information VCI à utiliser pour les déclarations.</param>
        /// <param name="estContexteRegistreDeCave">Passe à <c>true</c> s'il s'agit d'un contexte de registre de cave, sinon <c>false</c>.</param>
        /// <returns>Retourne un element de type BusinessResult de la valeur true ou false.</returns>
        public static BusinessResult<bool> EstFamillePresenteSurSaisie(FamArtListe famArt, Func<Guid, Produit> donnerProduit, Func<Guid, VinAlc> donnerVinAlcDuProduit, bool estContexteRegistreDeCave)
        {
            Requires.NotNull(famArt, "famArt");
            var businessResult = new BusinessResult<bool>();
            var produit = donnerProduit(famArt.Id);
            // This test runs on a result nothing has been merged into yet, so it never returns
            // early here.
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            if (produit != null)
            {
                var vinalc = donnerVinAlcDuProduit(produit.Id);
                // A missing product or VinAlc, or a VinAlc limited to duty-paid goods, leaves
                // Value at its default false.
                if (vinalc != null && !vinalc.UniquementAcquittes)
                {
                    // Products taxed on pure alcohol return false.
                    if (vinalc.TypeVinAlcId.HasValue && VinAlcRules.EstConcerneParAlcoolPur(vinalc.TypeVinAlcId.Value, vinalc.QualiteAlcId, vinalc.DematLibelleFiscal))
                    {
                        return businessResult;
                    }
                    // La famille est de l’appellation Champagne ?
                    var famArtChamp = VinAlcRules.EstAppellationChampagne(vinalc.Id, chargerFamille => new BusinessResult<VinAlc> { Value = vinalc });
                    businessResult.Merge(famArtChamp);
                    if (famArtChamp.IsSuccess)
                    {
                        // The family shows in data entry except when the register context is on
                        // and the appellation is Champagne; a failed Champagne check leaves false.
                        if (!(estContexteRegistreDeCave && famArtChamp.Value))
                        {
                            businessResult.Value = true;
                        }
                    }

                }
            }
            return businessResult;
        }
    }
}
