/*
 * Holds stateless business rules for the point-of-sale till, used to price a product, match
 * products against catalogue filter values, decide whether the scale or barcode reader is used,
 * pick a printer able to open the cash drawer, choose the price category, place focus after a
 * mandatory stop, build the accounting payload for payments and check depot and stock links.
 * Pricing flows from DonnerPrixTPV into DonnerPrixProduitTarif. Filter matching in
 * DonnerValeurFiltreCaracteristiqueCourante uses the string and Guid checks, and both of those
 * rely on EstValeurAutres to treat the catch-all "autres" value specially.
 * InitialiserTPVComptabiliserReglementInterop builds its payment-mode list through
 * DonnerListeModeReglementAComptabiliser. No state is shared between calls apart from the
 * constants read from TPVCst.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Class contenant les règles métier de la gestion de la caisse TPV (Pêle Mêle).
    /// </summary>
    static public partial class TPVRules
    {
        #region Gestion des prix

        /// <summary>
        /// Déterminer le prix du produit pour le TPV.
        /// </summary>
        /// <param name="produit">Produit.</param>
        /// <param name="uniteVente">Unité de vente.</param>
        /// <param name="categorieTarifaire">Categorie tarifaire.</param>
        /// <param name="quantite">Quantité de l'article</param>
        /// <returns>Le prix.</returns>
        static public Decimal? DonnerPrixTPV(ProduitBase produit, string uniteVente, string categorieTarifaire, Double? quantite)
        {
            // The product is checked first because every later branch reads its publication or
            // tariff data.
            Requires.NotNull(produit, "produit");

            // A forced till price wins only when all three conditions hold: a publication record
            // exists, the product is published to the till, and price forcing is switched on.
            if (produit.ProduitPublication != null && produit.ProduitPublication.EstPublieTPV && produit.ProduitPublication.EstPrixForceTPV)
            {
                // If forcing is switched on but no forced price is stored, the method does not
                // return null. It falls through to the tariff lookup below.
                if (produit.ProduitPublication.PrixForceTPV.HasValue)
                {
                    return Convert.ToDecimal(produit.ProduitPublication.PrixForceTPV.Value);
                }
            }

            // When the tariff list is null or empty, execution skips to the final return and the
            // result is null, meaning no price could be found.
            if (produit.ListeProduitTarifNullable != null && produit.ListeProduitTarifNullable.Count > 0)
            {
                ProduitTarif produitTarif = null;
                // The sales unit code is matched ordinally, so the match is case-sensitive. If two
                // tariffs share a unit, the first one in the list is used.
                produitTarif = produit.ListeProduitTarifNullable.FirstOrDefault(pt => string.Equals(pt.UniteVente.Code, uniteVente, StringComparison.Ordinal));
                if (produitTarif != null)
                {
                    // Looks for a price-category and quantity tier inside the matched unit's
                    // tariff. A null result means no tier applied.
                    Decimal? prix = DonnerPrixProduitTarif(categorieTarifaire, quantite, produitTarif.ListeProduitCategTarifaireQte);
                    if (prix != null)
                    {
                        return prix.Value;
                    }
                    // When no tier applies, the matched unit's base TTC price is returned.
                    return produitTarif.PrixBaseTTC; // default
                }
                // When no tariff has the requested unit, the first tariff's base price is used
                // whatever its unit. For example, asking for unit "KG" on a product with only
                // "PCE" and "CAR" tariffs returns the "PCE" base price.
                return produit.ListeProduitTarifNullable[0].PrixBaseTTC;
            }
            return null;
        }

        /// <summary>
        /// Determiner le prix du produit tarif.
        /// </summary>
        /// <param name="categorieTarifaire">Categorie tarifaire.</param>
        /// <param name="quantite">Quantité du produit dans le TPV.</param>
        /// <param name="listeProduitCategTarifaireQte">Liste des produits catégorie tarifaire quantité.</param>
        /// <returns>Prix.</returns>
        static private Decimal? DonnerPrixProduitTarif(string categorieTarifaire, Double? quantite, List<ProduitCategTarifaireQuantite> listeProduitCategTarifaireQte)
        {
            // Stays null unless some entry matches the category and the quantity rule, so the
            // caller falls back to the base price.
            Decimal? prixProduitTarif = null;
            // Entries are scanned in list order, and each one that qualifies overwrites the price
            // found so far. For example, category "A" entries listed as Quantite 1 → 10.00 and
            // then 6 → 9.00 give 9.00 for quantity 7, 10.00 for quantity 3 and null for quantity
            // 0.5. This picks the highest threshold only if the list is sorted by ascending
            // quantity.
            foreach (var produitCategTarifaireQte in listeProduitCategTarifaireQte)
            {
                if (string.Equals(produitCategTarifaireQte.CategorieTarifaireId, categorieTarifaire, StringComparison.Ordinal))
                {
                    // A null quantity accepts the entry whatever its threshold. Otherwise the
                    // quantity must reach the entry's minimum.
                    if (quantite == null || quantite >= produitCategTarifaireQte.Quantite)
                    {
                        prixProduitTarif = produitCategTarifaireQte.PrixVenteTTC;
                    }
                    // The loop stops early only for a null quantity, so the first entry of the
                    // category is taken. With a quantity, the scan continues so that a later,
                    // higher threshold can replace the price.
                    if (quantite == null)
                    {
                        break;
                    }
                }
            }
            return prixProduitTarif;
        }
        #endregion

        #region Gestion des filtres du catalogue

        /// <summary>
        /// Savoir si la valeur du filtre (code ou id) est utilisée sur la liste des produits
        /// </summary>
        /// <param name="listeProduit">Liste des produits à verifier</param>
        /// <param name="compoCodeNotion">Type du filtre catalogue</param>
        /// <param name="valeurCode">Valeur du code</param>
        /// <param name="valeurId">Valeur de l'id</param>
        /// <returns> True si la valeur du filtre est utilisée </returns>
        public static bool EstValeurFiltreCatalogueUtilise(List<ProduitBase> listeProduit, ProduitCst.CompoCodeNotion compoCodeNotion, String valeurCode, Guid valeurId)
        {
            // Starts as true, so any notion not handled by the switch counts as used and its
            // filter value is kept.
            bool valeurFiltreUtilise = true;
            // Characteristics Car1 to Car9 compare valeurCode using current-culture string
            // equality. The other notions compare valeurId through GuidHelper.IsEqual, so each
            // case reads only one of the two parameters. An empty product list makes every handled
            // case false.
            switch (compoCodeNotion)
            {
                case ProduitCst.CompoCodeNotion.Caracteristique1:
                    // True as soon as one product's Car1 equals the code. For example, code
                    // "ROUGE" is used if any product has Car1 "ROUGE".
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car1, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique2:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car2, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique3:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car3, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique4:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car4, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique5:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car5, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique6:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car6, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique7:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car7, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique8:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car8, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique9:
                    valeurFiltreUtilise = listeProduit.Any(p => string.Equals(p.ProduitCaracteristique.Car9, valeurCode, StringComparison.CurrentCulture));
                    break;
                case ProduitCst.CompoCodeNotion.Cuvee:
                    // The id-based notions check whether any product's characteristic id equals
                    // valeurId.
                    valeurFiltreUtilise = listeProduit.Any(p => GuidHelper.IsEqual(p.ProduitCaracteristique.CuveeId, valeurId));
                    break;
                case ProduitCst.CompoCodeNotion.Millesime:
                    valeurFiltreUtilise = listeProduit.Any(p => GuidHelper.IsEqual(p.ProduitCaracteristique.MillesimeId, valeurId));
                    break;
                case ProduitCst.CompoCodeNotion.CondiSite:
                    valeurFiltreUtilise = listeProduit.Any(p => GuidHelper.IsEqual(p.ProduitCaracteristique.CondiId, valeurId));
                    break;
                case ProduitCst.CompoCodeNotion.EmballageAchat:
                    valeurFiltreUtilise = listeProduit.Any(p => GuidHelper.IsEqual(p.ProduitCaracteristique.EmballageId, valeurId));
                    break;
                case ProduitCst.CompoCodeNotion.Famille:
                    valeurFiltreUtilise = listeProduit.Any(p => GuidHelper.IsEqual(p.ProduitCaracteristique.FamilleId, valeurId));
                    break;
                // Unhandled notions leave the initial true value in place.
                default:
                    break;
            }
            return valeurFiltreUtilise;
        }

        /// <summary>
        /// Déterminer la valeur du filtre par rapport à l'element courant
        /// </summary>
        /// <param name="typeFiltre">type de filtre</param>
        /// <param name="caracteristiquesProduit">element à vérifier</param>
        /// <param name="listValeurs">liste des valeurs actuelles</param>
        /// <returns>liste des valeurs</returns>
        public static ValeurFiltreCatalogue DonnerValeurFiltreCaracteristiqueCourante(
            ProduitCst.CompoCodeNotion typeFiltre, ProduitCaracteristique caracteristiquesProduit, List<ValeurFiltreCatalogue> listValeurs)
        {
            // The list is required because both the search and the fallback Ordre read from it.
            Requires.NotNull(listValeurs, "listValeurs");
            ValeurFiltreCatalogue valeurCourante;
            // Returns the first filter value that matches the product's characteristic for this
            // notion. String notions match on the item's Code. Guid notions match on Id but still
            // pass Code so that the "autres" value can be recognised.
            switch (typeFiltre)
            {
                case ProduitCst.CompoCodeNotion.Caracteristique1:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car1));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique2:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car2));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique3:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car3));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique4:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car4));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique5:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car5));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique6:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car6));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique7:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car7));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique8:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car8));
                    break;
                case ProduitCst.CompoCodeNotion.Caracteristique9:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreStringUtilisee(item.Code, caracteristiquesProduit.Car9));
                    break;
                case ProduitCst.CompoCodeNotion.CondiSite:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreGuidUtilisee(item.Code, item.Id, caracteristiquesProduit.CondiId));
                    break;
                case ProduitCst.CompoCodeNotion.Cuvee:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreGuidUtilisee(item.Code, item.Id, caracteristiquesProduit.CuveeId));
                    break;
                case ProduitCst.CompoCodeNotion.EmballageAchat:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreGuidUtilisee(item.Code, item.Id, caracteristiquesProduit.EmballageId));
                    break;
                case ProduitCst.CompoCodeNotion.Famille:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreGuidUtilisee(item.Code, item.Id, caracteristiquesProduit.FamilleId));
                    break;
                case ProduitCst.CompoCodeNotion.Millesime:
                    valeurCourante = listValeurs.FirstOrDefault(
                        item => EstValeurFiltreGuidUtilisee(item.Code, item.Id, caracteristiquesProduit.MillesimeId));
                    break;
                // Notions not listed get a fresh value placed after the existing ones. For
                // example, with 4 values in the list its Ordre is 5. The value is not added to
                // listValeurs here.
                default: // Valeur Autre
                    valeurCourante = new ValeurFiltreCatalogue { Ordre = listValeurs.Count + 1, Couleur = TPVCst.CouleurParDefautFiltreCatalogue };
                    break;
            }

            // When no item matches, a fresh value with the next Ordre and the default filter
            // colour is built. As in the default case, it is not added to the list.
            if (valeurCourante == null)
            {
                valeurCourante = new ValeurFiltreCatalogue { Ordre = listValeurs.Count + 1, Couleur = TPVCst.CouleurParDefautFiltreCatalogue };
            }

            // Every returned value is marked visible. When it came from listValeurs, this changes
            // that shared item itself.
            valeurCourante.EstVisible = true;
            return valeurCourante;
        }

        /// <summary>
        /// Determiner si la valeur du filtre est "autres".
        /// </summary>
        /// <param name="code">Code de la valeur du filtre.</param>
        /// <returns>True ou false</returns>
        public static Boolean EstValeurAutres(string code)
        {
            // Compares the code with TPVCst.CodeAutres using current-culture, case-sensitive
            // equality.
            return (string.Equals(code, TPVCst.CodeAutres, StringComparison.CurrentCulture));
        }

        /// <summary>
        /// Determiner si la valeur du filtre est utilisée.
        /// </summary>
        /// <param name="valeurCode">Code de la valeur du filtre.</param>
        /// <param name="produitValeurCode">Code de la valeur du produit.</param>
        /// <returns>True ou false</returns>
        public static Boolean EstValeurFiltreStringUtilisee(string valeurCode, string produitValeurCode)
        {
            bool resulat = false;
            // A normal code requires the product value to be exactly equal.
            if (!EstValeurAutres(valeurCode))
            {
                resulat = string.Equals(produitValeurCode, valeurCode, StringComparison.CurrentCulture);
            }
            else
            {
                // The "autres" code matches products with no value, which covers null, empty and
                // whitespace-only strings. For example, "  " matches "autres" but not "ROUGE".
                resulat = string.IsNullOrWhiteSpace(produitValeurCode);
            }
            return resulat;
        }

        /// <summary>
        /// Determiner si la valeur du filtre est utilisée.
        /// </summary>
        /// <param name="valeurCode">Code de la valeur du filtre.</param>
        /// <param name="valeurId">Id de la valeur du filtre</param>
        /// <param name="produitValeurId">Id de la valeur du produit.</param>
        /// <returns>True ou false</returns>
        public static Boolean EstValeurFiltreGuidUtilisee(string valeurCode, Guid valeurId, Guid? produitValeurId)
        {
            bool resulat = false;
            if (!EstValeurAutres(valeurCode))
            {
                // A normal code matches when the filter id equals the product id as judged by
                // GuidHelper.IsEqual.
                resulat = GuidHelper.IsEqual(valeurId, produitValeurId);
            }
            else
            {
                // The "autres" code matches only products with no id at all, whatever valeurId
                // holds.
                resulat = !produitValeurId.HasValue;
            }
            return resulat;
        }

        #endregion

        #region Gestion de la balance

        /// <summary>
        /// Est-ce que le produit est pesé en balance.
        /// </summary>
        /// <param name="produit">Le produit </param>
        /// <returns>True si c'est un produit pesé. </returns>
        public static bool EstProduitPese(ProduitBase produit)
        {
            // Returns false for a null product or a missing publication record, so callers need
            // not check for null first.
            return (produit != null && produit.ProduitPublication != null && produit.ProduitPublication.EstPublieBalance);
        }

        /// <summary>
        /// Determiner si on doit utiliser une balance ou non.
        /// </summary>
        /// <param name="modeFonctionnementBalance">Mode de fonctionnement de la balance.</param>
        /// <param name="produit">Le produit utilisé dans la caisse.</param>
        /// <returns>True si on doit utiliser.</returns>
        public static bool EstUtilisationBalance(ModeFonctionnementBalanceEnum modeFonctionnementBalance, ProduitBase produit)
        {
            // The scale is used only in automatic mode and only for weighed products. Manual mode
            // returns false even for a weighed product.
            return modeFonctionnementBalance == ModeFonctionnementBalanceEnum.Automatique && EstProduitPese(produit);
        }

        /// <summary>
        /// Est-ce que c'est un docDetail avec un pesée manuelle.
        /// </summary>
        /// <param name="docDetail">Le doc détail a scanner.</param>
        /// <returns>True si pesée manuelle.</returns>
        public static bool EstPeseeManuelle(IDocDetail docDetail)
        {
            Requires.NotNull(docDetail, "docDetail");
            // True only when the line's weighing type is the manual mode. Other modes return
            // false.
            return docDetail.TypePeseeId == ModeFonctionnementBalanceEnum.Manuel;
        }

        #endregion
        #region Gestion du lecteur de code barre

        /// <summary>
        /// Est-ce que l'on utilise un lecteur de code barre.
        /// </summary>
        /// <param name="paramGenCaisse">Paramètres généraux de la caisse</param>        
        /// <returns>True si on l'utilise.</returns>
        public static bool EstUtilisationLecteurCodeBarre(ParamGenCaisse paramGenCaisse)
        {
            if (paramGenCaisse == null)
            {
                throw new ArgumentNullException("paramGenCaisse");
            }            

            // Either the plain barcode setting or the multi-information barcode setting is enough
            // to enable the reader.
            if (paramGenCaisse.EstCodeBarreUtilise || paramGenCaisse.EstCodeBarreInfoMultUtilise)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Gestion des imprimantes

        /// <summary>
        /// Returns the name of a printer that can open the cash drawer, or an empty string if none
        /// fits.
        /// </summary>
        public static String DonnerNomImprimanteCompatibleOuvertureTiroirCaisse(string nomImprimanteSpecifiqueTicket, string nomImprimanteParDefaut)
        {
            String nomImprimanteRetour = String.Empty;
            // A non-empty ticket-specific printer takes precedence. If that printer is not
            // compatible, the default printer is not tried, and the result is empty.
            if (String.IsNullOrEmpty(nomImprimanteSpecifiqueTicket))
            {
                if (ImprimanteEstCompatibleOuvertureTicket(nomImprimanteParDefaut))
                {
                    nomImprimanteRetour = nomImprimanteParDefaut;
                }
            }
            else
            {
                if (ImprimanteEstCompatibleOuvertureTicket(nomImprimanteSpecifiqueTicket))
                {
                    nomImprimanteRetour = nomImprimanteSpecifiqueTicket;
                }
            }
            return nomImprimanteRetour;
        }

        /// <summary>
        /// A printer counts as compatible when its name contains any keyword from
        /// TPVCst.CodesRechercheImprimanteOuvertureTiroirCaisse.
        /// </summary>
        private static bool ImprimanteEstCompatibleOuvertureTicket(String nomImprimante)
        {
            foreach (string keywordComparaison in TPVCst.CodesRechercheImprimanteOuvertureTiroirCaisse)
            {
                // The search is a case-insensitive substring search, so a keyword matches anywhere
                // in the name.
                if (nomImprimante.IndexOf(keywordComparaison, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Gestion des catégories tarifaires

        /// <summary>
        /// Returns the price category code that DonnerPrixTPV expects, or an empty string if none
        /// applies.
        /// </summary>
        public static string DonnerCategorieTarifaire(ParamGenCaisse paramGenCaisse, Client client)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");
            string categorieTarifaire = string.Empty;

            // The till's parameters choose the source. UniqueTPV uses the single code set on the
            // till, Client uses the customer's own category, and any other type leaves the result
            // empty.
            switch (paramGenCaisse.TypeCategTarifaire)
            {
                case TPVCst.TypeCategTarifaireEnum.UniqueTPV:
                    categorieTarifaire = paramGenCaisse.CategTarifaireCode;
                    break;
                case TPVCst.TypeCategTarifaireEnum.Client:
                    // With the Client type but no customer selected, the result stays an empty
                    // string.
                    if (client != null)
                    {
                        categorieTarifaire = client.CategorieTarifaire;
                    }
                    break;
            }
            return categorieTarifaire;
        }

        #endregion

        #region Gestion des arrets obligatoires de la caisse

        /// <summary>
        /// Maps each mandatory stop to the input zone that should receive focus next.
        /// </summary>
        public static TPVCst.ZoneFocusEnum DonnerZoneFocusSuivantArretObligatoire(TPVCst.TypeArretObligatoireEnum typeArretObligatoire)
        {
            switch (typeArretObligatoire)
            {
                case TPVCst.TypeArretObligatoireEnum.Ouverture:
                    return TPVCst.ZoneFocusEnum.ListeArticles;
                case TPVCst.TypeArretObligatoireEnum.FondCaisse:
                    return TPVCst.ZoneFocusEnum.FondCaisse;
                case TPVCst.TypeArretObligatoireEnum.Client:
                    return TPVCst.ZoneFocusEnum.Client;
                case TPVCst.TypeArretObligatoireEnum.Destockage:
                    return TPVCst.ZoneFocusEnum.Quantite;
                default:
                    // Any stop type not listed throws InvalidEnumArgumentException with the value
                    // in its message, so a new stop type needs a mapping here.
                    throw new InvalidEnumArgumentException(String.Format(CultureInfo.CurrentCulture, "{0} non géré", typeArretObligatoire));
            }
        }

        #endregion

        #region Gestion de la comptabilisation
        /// <summary>
        /// Builds the accounting payload for payments at closing time. It carries the site code,
        /// the closing date, the payment modes to post and the company codes.
        /// </summary>
        public static TPVComptabiliserReglement InitialiserTPVComptabiliserReglementInterop(
            String codeSite, DateTime dtCloture, List<ModeReglement> listeModeReglement, List<EntrepriseFacturante> listeSociete)
        {
            Requires.NotNull(listeModeReglement, "listeModeReglement");
            Requires.NotNull(listeSociete, "listeSociete");
            var comptabiliser = new TPVComptabiliserReglement
                              {
                                  CodeSite = codeSite,
                                  DtCloture = dtCloture,
                                  ListeTPVModeRgltTypeCompta = DonnerListeModeReglementAComptabiliser(listeModeReglement),
                                  ListeSociete = new StringCollectionContainer2()
                              };
            // Companies are added in the order given, one entry each, using the code of each
            // company's Dossier.
            foreach (var societe in listeSociete)
            {
                comptabiliser.ListeSociete.Items.Add(new StringContainer2 { Valeur = societe.Dossier.Code });
            }
            return comptabiliser;
        }

        /// <summary>
        /// Builds the list of payment modes to post to accounting, paired with their accounting
        /// type.
        /// </summary>
        public static TPVModeRgltTypeComptaCollectionContainer DonnerListeModeReglementAComptabiliser(
            List<ModeReglement> listeModeReglement)
        {
            Requires.NotNull(listeModeReglement, "listeModeReglement");
            var listeModeTypeCompta = new TPVModeRgltTypeComptaCollectionContainer();
            foreach (var modeReglement in listeModeReglement)
            {
                // Modes whose accounting type is Aucun are left out entirely. All other modes are
                // posted.
                if (modeReglement.TypeComptabilisation != TPVCst.TypeComptabilisationEnum.Aucun)
                {
                    listeModeTypeCompta.Items.Add(
                        new TPVModeRgltTypeCompta
                            {
                                ModeReglement = modeReglement.Code,
                                TypeComptabilisation = EnumHelper.GetDataValue(modeReglement.TypeComptabilisation)
                            });
                }
            }
            return listeModeTypeCompta;
        }

        #endregion

        #region Utilitaires

        /// <summary>
        /// Est ce qu'il faut destocker de l'article pour cette société et ce site.
        /// </summary>
        /// <param name="paramGenCaisse">Paramètres généraux de la caisse.</param>
        /// <param name="produit">Produit utilisé dans la caisse</param>
        /// <param name="siteId">Le site sélectionné</param>
        /// <param name="societeId">La société sélectionnée</param>
        /// <returns>True si on déstocke.</returns>
        public static bool EstDestockageDepotArticle(ParamGenCaisse paramGenCaisse, Produit produit, Guid siteId, Guid societeId)
        {
            Requires.NotNull(paramGenCaisse, "paramGenCaisse");
            // Looks up the first site and company pairing whose ids both match the selected site
            // and company.
            SiteSocie siteSociete = paramGenCaisse.ParametresSitesSocietes.FirstOrDefault(
                x => GuidHelper.IsEqual(siteId, x.SiteId) && GuidHelper.IsEqual(societeId, x.SocieId));
            // Destocking from the product's depot needs three things: a matching pairing, the
            // pairing's ReprendreDepotArticle flag, and a product. A missing pairing or a null
            // product returns false.
            if (siteSociete != null && siteSociete.ReprendreDepotArticle && produit != null)
            {
                // The product must also have a default depot. Without one, the result is false
                // even when the flag is on.
                if (produit.DepotDefautId.HasValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Est ce que le dépôt est attaché à la societé
        /// </summary>
        /// <param name="depot">Dépôt utilisé</param>
        /// <param name="societeId">Identifiant de la societé</param>
        /// <returns>True si on le depot est attaché à la societé</returns>
        public static bool EstDepotSurSociete(Depot depot, Guid societeId )
        {
            // True when the depot's company links contain an entry for this depot's own id and the
            // given company id. Entries carrying another depot id do not count.
            if (depot.DepotsSocietes.FirstOrDefault(
                ds => GuidHelper.IsEqual(depot.Id, ds.DepotId) && GuidHelper.IsEqual(societeId, ds.SocieteId)) != null)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
