/*
 * Converts barcode layout settings between the editable row form (a nullable start/end position
 * pair per field) and the description form (a list of typed elements, each with a start index and
 * a length), in both directions, for one item or for a whole sequence. The forward path turns each
 * complete start/end pair into an element with Longueur = end − start + 1. The reverse path
 * rebuilds each pair as start and start + length − 1, and gives any missing description id a new
 * Guid. The two list methods map each item through the single-item methods and keep input order.
 */
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Transformation pour les codes barres informtif multiple
    /// </summary>
    public static class CodeBarreInfoMultCodeArticlePoidsPrixUITransformation
    {
        /// <summary>
        /// Transformer une liste codeBarreInfoMultCodeArticlePoidsPrixUI en une liste de codeBarreInfoMultDescription
        /// </summary>
        /// <param name="listeCodeBarreInfoMultCodeArticlePoidsPrixUI">Liste de code barre UI </param>
        /// <returns>Liste descriptions des caracs code barre</returns>
        public static List<CodeBarreInfoMultDescription> ListeCodeBarreInfoMultCodeArticlePoidsPrixUIVersListeCodeBarreInfoMultDescription(IEnumerable<CodeBarreInfoMultCodeArticlePoidsPrixUI> listeCodeBarreInfoMultCodeArticlePoidsPrixUI)
        {
            // The result is built as a concrete list, so the input sequence is enumerated once,
            // here; an empty input gives an empty list.
            List<CodeBarreInfoMultDescription> liste = new List<CodeBarreInfoMultDescription>();
            foreach (CodeBarreInfoMultCodeArticlePoidsPrixUI codeBarreInfoMultCodeArticlePoidsPrixUI in listeCodeBarreInfoMultCodeArticlePoidsPrixUI)
            {
                // Each row maps to exactly one description, so output count and order match the
                // input.
                liste.Add(CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(codeBarreInfoMultCodeArticlePoidsPrixUI));
            }
            return liste;
        }

        /// <summary>
        /// Transformer une codeBarreInfoMultCodeArticlePoidsPrixUI en une codeBarreInfoMultDescription
        /// </summary>
        /// <param name="codeBarreInfoMultCodeArticlePoidsPrixUI">Code barre UI </param>
        /// <returns>Description des caracs code barre</returns>
        public static CodeBarreInfoMultDescription CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(CodeBarreInfoMultCodeArticlePoidsPrixUI codeBarreInfoMultCodeArticlePoidsPrixUI)
        {
            // Starts from an empty description; elements are appended below in a fixed order: code
            // article, weight, then price.
            CodeBarreInfoMultDescription codeBarreInfoMultDescription = new CodeBarreInfoMultDescription();
            codeBarreInfoMultDescription.Id = codeBarreInfoMultCodeArticlePoidsPrixUI.Id;
            // In the default unchecked context the byte cast keeps only the low 8 bits, so lengths
            // are expected to lie within 0–255.
            codeBarreInfoMultDescription.LongueurCodeBarre = (byte)codeBarreInfoMultCodeArticlePoidsPrixUI.LongueurCodeBarre;
            codeBarreInfoMultDescription.Prefixe = codeBarreInfoMultCodeArticlePoidsPrixUI.Prefixe;
            // Comparing with true gives false for anything other than true, so a null source value
            // ends up false.
            codeBarreInfoMultDescription.EstImportNorme = codeBarreInfoMultCodeArticlePoidsPrixUI.EstImportNorme == true;
            

            //Code article

            if (codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleDe.HasValue)
            {
                // An element is produced only when both the start and end positions are set; a row
                // with only one of them yields no code article element.
                if (codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleA.HasValue)
                {
                    //Code article
                    CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription = new CodeBarreInfoMultElementDescription();
                    codeBarreInfoMultElementDescription.TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle;
                    // The description id is read with .Value, so it must be set whenever both
                    // positions are; the reverse conversion below always fills it.
                    codeBarreInfoMultElementDescription.Id = codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionCodeArticleId.Value;
                    codeBarreInfoMultElementDescription.IndexDebut = (byte)codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleDe.Value;
                    // Positions are inclusive at both ends: De = 2 and A = 7 give a length of 7 −
                    // 2 + 1 = 6.
                    codeBarreInfoMultElementDescription.Longueur = (byte)(codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleA.Value - codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleDe.Value + 1);
                    codeBarreInfoMultDescription.ElementsDescription.Add(codeBarreInfoMultElementDescription);
                }
            }
            //Poids
            if (codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsDe.HasValue)
            {
                // Same rule as the code article: both weight positions are needed, otherwise no
                // weight element is added.
                if (codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsA.HasValue)
                {
                    CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription = new CodeBarreInfoMultElementDescription();
                    codeBarreInfoMultElementDescription.TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.Poids;
                    codeBarreInfoMultElementDescription.Id = codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPoidsId.Value;
                    codeBarreInfoMultElementDescription.IndexDebut = (byte)codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsDe.Value;
                    // Inclusive range again, e.g. PoidsDe 8 and PoidsA 12 give a length of 5.
                    codeBarreInfoMultElementDescription.Longueur = (byte)(codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsA.Value - codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsDe.Value + 1);
                    codeBarreInfoMultDescription.ElementsDescription.Add(codeBarreInfoMultElementDescription);
                }
            }
            //Prix
            if (codeBarreInfoMultCodeArticlePoidsPrixUI.PrixDe.HasValue)
            {
                // The price element follows the same both-positions rule.
                if (codeBarreInfoMultCodeArticlePoidsPrixUI.PrixA.HasValue)
                {
                    CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription = new CodeBarreInfoMultElementDescription();
                    // The price is stored with the PrixDevise type, the only element built here
                    // that also carries a unit code.
                    codeBarreInfoMultElementDescription.TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.PrixDevise;
                    codeBarreInfoMultElementDescription.Id = codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPrixId.Value;
                    codeBarreInfoMultElementDescription.IndexDebut = (byte)codeBarreInfoMultCodeArticlePoidsPrixUI.PrixDe.Value;
                    codeBarreInfoMultElementDescription.Longueur = (byte)(codeBarreInfoMultCodeArticlePoidsPrixUI.PrixA.Value - codeBarreInfoMultCodeArticlePoidsPrixUI.PrixDe.Value + 1);
                    // CodeDevisePrix travels in UniteCode, which the reverse conversion reads
                    // back.
                    codeBarreInfoMultElementDescription.UniteCode = codeBarreInfoMultCodeArticlePoidsPrixUI.CodeDevisePrix;
                    codeBarreInfoMultDescription.ElementsDescription.Add(codeBarreInfoMultElementDescription);
                }
            }

            // With no complete pair, the description carries only its header fields and an empty
            // element list.
            return codeBarreInfoMultDescription;
        }

        /// <summary>
        /// Transformer une liste de descriptions des caracs code barre en une liste de code barre UI
        /// </summary>
        /// <param name="listeCodeBarreInfoMultDescription">Liste descriptions des caracs code barre</param>
        /// <param name="siteId">Identifiant du site</param>
        /// <returns>Liste de code barre UI </returns>
        public static List<CodeBarreInfoMultCodeArticlePoidsPrixUI> ListeCodeBarreInfoMultDescriptionVersListeCodeBarreInfoMultCodeArticlePoidsPrixUI(IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMultDescription, Guid siteId)
        {
            // The same siteId is applied to every converted row; input order is kept.
            List<CodeBarreInfoMultCodeArticlePoidsPrixUI> liste = new List<CodeBarreInfoMultCodeArticlePoidsPrixUI>();
            foreach (CodeBarreInfoMultDescription codeBarreInfoMultDescription in listeCodeBarreInfoMultDescription)
            {
                liste.Add(CodeBarreInfoMultDescriptionVersCodeBarreInfoMultCodeArticlePoidsPrixUI(codeBarreInfoMultDescription, siteId));
            }
            return liste;
        }

        /// <summary>
        /// Transformer une description des caracs code barre en une code barre UI 
        /// </summary>
        /// <param name="codeBarreInfoMultDescription">Descriptions des caracs code barre</param>
        /// <param name="siteId">Identifiant du site</param>
        /// <returns>Code barre UI </returns>
        public static CodeBarreInfoMultCodeArticlePoidsPrixUI CodeBarreInfoMultDescriptionVersCodeBarreInfoMultCodeArticlePoidsPrixUI(CodeBarreInfoMultDescription codeBarreInfoMultDescription, Guid siteId)
        {
            // Fields with no matching element stay as the constructor leaves them, so the
            // positions of an absent field are not touched.
            CodeBarreInfoMultCodeArticlePoidsPrixUI codeBarreInfoMultCodeArticlePoidsPrixUI = new CodeBarreInfoMultCodeArticlePoidsPrixUI();
            codeBarreInfoMultCodeArticlePoidsPrixUI.Id = codeBarreInfoMultDescription.Id;
            // The site comes from the caller, not from the description.
            codeBarreInfoMultCodeArticlePoidsPrixUI.SiteId = siteId;
            codeBarreInfoMultCodeArticlePoidsPrixUI.LongueurCodeBarre = codeBarreInfoMultDescription.LongueurCodeBarre;
            codeBarreInfoMultCodeArticlePoidsPrixUI.Prefixe = codeBarreInfoMultDescription.Prefixe;
            codeBarreInfoMultCodeArticlePoidsPrixUI.EstImportNorme = codeBarreInfoMultDescription.EstImportNorme;

            // If several elements share a type, the last one wins, because each overwrites the
            // same fields.
            foreach (CodeBarreInfoMultElementDescription codeBarreInfoMultElementDescription in codeBarreInfoMultDescription.ElementsDescription)
            {
                switch (codeBarreInfoMultElementDescription.TypeElementDescription)
                {
                    case CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle:
                        codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionCodeArticleId = codeBarreInfoMultElementDescription.Id;
                        codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleDe = (int)codeBarreInfoMultElementDescription.IndexDebut;
                        // Inverse of the forward length: IndexDebut 2 and Longueur 6 give 2 + 6 −
                        // 1 = 7; the byte cast keeps the result in 0–255 before it widens back to
                        // int.
                        codeBarreInfoMultCodeArticlePoidsPrixUI.CodeArticleA = (int)(byte)(codeBarreInfoMultElementDescription.IndexDebut + codeBarreInfoMultElementDescription.Longueur - 1);
                        break;
                    case CodeBarreInfoMultTypeElementDescriptionEnum.Poids:
                        codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPoidsId = codeBarreInfoMultElementDescription.Id;
                        codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsDe = (int)codeBarreInfoMultElementDescription.IndexDebut;
                        // Same inverse formula for the weight range.
                        codeBarreInfoMultCodeArticlePoidsPrixUI.PoidsA = (int)(byte)(codeBarreInfoMultElementDescription.IndexDebut + codeBarreInfoMultElementDescription.Longueur - 1);
                        break;
                    case CodeBarreInfoMultTypeElementDescriptionEnum.PrixDevise:
                        codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPrixId = codeBarreInfoMultElementDescription.Id;
                        codeBarreInfoMultCodeArticlePoidsPrixUI.PrixDe = (int)codeBarreInfoMultElementDescription.IndexDebut;
                        // Same inverse formula for the price range.
                        codeBarreInfoMultCodeArticlePoidsPrixUI.PrixA = (int)(byte)(codeBarreInfoMultElementDescription.IndexDebut + codeBarreInfoMultElementDescription.Longueur - 1);
                        codeBarreInfoMultCodeArticlePoidsPrixUI.CodeDevisePrix = codeBarreInfoMultElementDescription.UniteCode;
                        break;
                    // Unknown and unrecognised types are ignored and leave the row unchanged.
                    case CodeBarreInfoMultTypeElementDescriptionEnum.inconnu:
                    default:
                        break;
                }
            }
            // Every row leaves with all three description ids set: a field absent from the
            // description gets a fresh Guid, so the forward conversion can read these ids with
            // .Value once positions are entered.
            if (!codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionCodeArticleId.HasValue)
            {
                codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionCodeArticleId = Guid.NewGuid();
            }
            if (!codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPoidsId.HasValue)
            {
                codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPoidsId = Guid.NewGuid();
            }
            if (!codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPrixId.HasValue)
            {
                codeBarreInfoMultCodeArticlePoidsPrixUI.DescriptionPrixId = Guid.NewGuid();
            }
            return codeBarreInfoMultCodeArticlePoidsPrixUI;
        }
    }
}
