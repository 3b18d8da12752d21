/*
 * Maps field codes of three RG types imported from ImpressionOrdreFabricationRG, ArticleColonneRG,
 * OrdreColonneRG and ComposantColonneRG, to labels in ImpressionOrdreFabricationLibelleColonne.
 * This lets the inherited DonnerDataColumnNameAPartirNomChampsFichierRG turn a field code into a
 * DataTable column name. The base method gets the map through the override below, raises
 * ArgumentException when it is empty, and returns string.Empty for a code the map lacks. Each call
 * builds a fresh dictionary, so lookups share no state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using static Lanlavik.GC.GestionCom.Stock.ImpressionOrdreFabricationRG;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Only the override is needed to take part in the base class's lookup, and the class holds no
    /// fields, so each lookup depends only on its arguments.
    /// </summary>
    public class ImpressionOrdreFabricationRules : ImpressionMouvementMetierRules 
    {
        #region méthode(s) protegée(s)

        /// <summary>
        /// Chooses the map with IsAssignableFrom, which is true when the argument is the listed
        /// type itself or one of its base types or interfaces. For example, ArticleColonneRG
        /// selects the article map, and typeof(object) also selects it because that check runs
        /// first. A subtype of a listed type is not matched and receives the empty map.
        /// </summary>
        protected override Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG)
        {
            // Checked before any IsAssignableFrom call, which would otherwise be made on a null
            // reference.
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            // This branch comes first, so when a base type shared by the three RG types is passed,
            // it is taken and the two checks below are never reached.
            if (typeFichierRG.IsAssignableFrom(typeof(ArticleColonneRG)))
            {
                return DonnerDictionaireAssociationArticle();
            }

            if (typeFichierRG.IsAssignableFrom(typeof(OrdreColonneRG)))
            {
                return DonnerDictionnaireAssociationOrdre();
            }

            // This is the last handled case: a type that matches none of the three falls through
            // to the empty map.
            if (typeFichierRG.IsAssignableFrom(typeof(ComposantColonneRG)))
            {
                return DonnerDictionnaireAssociationComposant();
            }

            // Returned instead of null for an unhandled type. The base class throws
            // ArgumentException with the type's name when it gets an empty map, so adding a new RG
            // type needs a branch here.
            return new Dictionary<string, string>();
        }

        #endregion

        #region méthode(s) privée(s) static

        /// <summary>
        /// Builds 43 pairs from ArticleColonneRG codes, from CodeSociete through EstLoge, to
        /// ArticleColonne labels. The collection initializer calls Add for each pair, so two codes
        /// with the same string value would throw ArgumentException each time the map is built, and
        /// every lookup for ArticleColonneRG would fail.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionaireAssociationArticle()
        {
            // Codes ending in Article and in Ordre, such as MillesimeArticle and MillesimeOrdre or
            // CodeCondiArticle and CodeCondiOrdre, are separate keys with separate labels. A
            // lookup for one never returns the column of the other.
            return new Dictionary<string, string>()
            {
                { ArticleColonneRG.CodeSociete, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeSociete },
                { ArticleColonneRG.RaisonSociale, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.RaisonSociale },
                { ArticleColonneRG.NumFiscal, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.NumFiscal },
                { ArticleColonneRG.AdresseSociete, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.AdresseSociete },
                { ArticleColonneRG.CodePostalSociete, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodePostalSociete },
                { ArticleColonneRG.VilleSociete, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.VilleSociete },
                { ArticleColonneRG.PaysSociete, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PaysSociete },
                { ArticleColonneRG.CodeDepot, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeDepot },
                { ArticleColonneRG.NomDepot, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.NomDepot },
                { ArticleColonneRG.LibEmplacement, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibEmplacement },
                { ArticleColonneRG.CodeArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeArticle },
                { ArticleColonneRG.LibArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibArticle },
                { ArticleColonneRG.DesignationArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.DesignationArticle },
                { ArticleColonneRG.CodeFamilleArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeFamilleArticle },
                { ArticleColonneRG.LibFamilleArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibFamilleArticle },
                { ArticleColonneRG.CodeCondiArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeCondiArticle },
                { ArticleColonneRG.LibCondiArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibCondiArticle },
                { ArticleColonneRG.CodeEmbArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeEmbArticle },
                { ArticleColonneRG.LibEmbArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibEmbArticle },
                { ArticleColonneRG.MillesimeArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.MillesimeArticle },
                { ArticleColonneRG.CodeCuveeArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeCuveeArticle },
                { ArticleColonneRG.LibCuveeArticle, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibCuveeArticle },
                { ArticleColonneRG.CodeCondiOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeCondiOrdre },
                { ArticleColonneRG.LibCondiOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibCondiOrdre },
                { ArticleColonneRG.CentiCondiOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CentiCondiOrdre },
                { ArticleColonneRG.CodeEmbOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeEmbOrdre },
                { ArticleColonneRG.LibEmbOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibEmbOrdre },
                { ArticleColonneRG.MillesimeOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.MillesimeOrdre },
                { ArticleColonneRG.CodeCuveeOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeCuveeOrdre },
                { ArticleColonneRG.LibCuveeOrdre, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.LibCuveeOrdre },
                { ArticleColonneRG.CodeLot, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeLot },
                { ArticleColonneRG.DesignationLot, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.DesignationLot },
                { ArticleColonneRG.Qt, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.Qt },
                { ArticleColonneRG.QtFabriquee, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.QtFabriquee },
                { ArticleColonneRG.NbCarton, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.NbCarton },
                { ArticleColonneRG.Instructions, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.Instructions },
                { ArticleColonneRG.InstructionsFourn, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.InstructionsFourn },
                { ArticleColonneRG.ContreEtiq, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.ContreEtiq },
                { ArticleColonneRG.Destination, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.Destination },
                { ArticleColonneRG.Commentaires, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.Commentaires },
                { ArticleColonneRG.PossedeVinBase, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PossedeVinBase },
                { ArticleColonneRG.QtAFabrique, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.QtAFabrique },
                { ArticleColonneRG.EstLoge, ImpressionOrdreFabricationLibelleColonne.ArticleColonne.EstLoge },
            };
        }

        /// <summary>
        /// Builds 6 pairs from OrdreColonneRG codes (Num, Dt, Realise, Termine, Collaborateurs and
        /// Observations) to OrdreColonne labels. Any other OrdreColonneRG code yields string.Empty
        /// from the base lookup.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationOrdre()
        {
            return new Dictionary<string, string>()
            {
                { OrdreColonneRG.Num, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Num },
                { OrdreColonneRG.Dt, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Dt },
                { OrdreColonneRG.Realise, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Realise },
                { OrdreColonneRG.Termine, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Termine },
                { OrdreColonneRG.Collaborateurs, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Collaborateurs },
                { OrdreColonneRG.Observations, ImpressionOrdreFabricationLibelleColonne.OrdreColonne.Observations },
            };
        }

        /// <summary>
        /// Builds 18 pairs from ComposantColonneRG codes to ComposantColonne labels. Several member
        /// names here, such as CodeArticle, LibArticle, CodeLot and Qt, also appear in
        /// ArticleColonneRG. Because the type argument selects a single map first, a code is
        /// resolved only against the map for that type, so the two sets never clash.
        /// </summary>
        private static Dictionary<string, string> DonnerDictionnaireAssociationComposant()
        {
            return new Dictionary<string, string>()
            {
                { ComposantColonneRG.CodeArticle, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeArticle },
                { ComposantColonneRG.LibArticle, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibArticle },
                { ComposantColonneRG.DesignationArticle, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.DesignationArticle },
                { ComposantColonneRG.CodeFamilleArticle, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeFamilleArticle },
                { ComposantColonneRG.LibFamilleArticle, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibFamilleArticle },
                { ComposantColonneRG.CodeDepot, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeDepot },
                { ComposantColonneRG.LibDepot, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibDepot },
                { ComposantColonneRG.LibEmplacement, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibEmplacement },
                { ComposantColonneRG.CodeLot, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeLot },
                { ComposantColonneRG.LibLot, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibLot },
                { ComposantColonneRG.CodeFournisseur, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeFournisseur },
                { ComposantColonneRG.NomFournisseur, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.NomFournisseur },
                { ComposantColonneRG.PrenomFournisseur, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.PrenomFournisseur },
                { ComposantColonneRG.Qt, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.Qt },
                { ComposantColonneRG.QtDispo, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.QtDispo },
                { ComposantColonneRG.CodeUnite, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeUnite },
                { ComposantColonneRG.LibUnite, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibUnite },
                { ComposantColonneRG.EtapFabrication, ImpressionOrdreFabricationLibelleColonne.ComposantColonne.EtapFabrication },
            };
        }

        #endregion
    }
}
