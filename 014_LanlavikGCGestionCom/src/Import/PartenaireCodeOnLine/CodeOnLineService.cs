using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.Common.Services;
using Lanlavik.Data;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Log;
using Lanlavik.ServiceModel;
using Lanlavik.Services;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Bus logic pour le service CodeOnLine
    /// </summary>
    public class CodeOnLineService : ServiceBase, ICodeOnLineService
	{
		#region Fonctions services

		/// <summary>
		/// Sauvegarde de code on line
		/// </summary>
		/// <param name="codeOnLine"></param>
		/// <returns></returns>
		public BusinessResult SauverCodeOnLine(CodeOnLine codeOnLine)
		{
			// Throws before any validation or loading happens when the settings are null.
			Requires.NotNull(codeOnLine, "codeOnLine");

            // Chargement du param EDI de la société courante
            var paramEDISocieteService = new ParamEDISocieteService();

            // Validation des données métier
            BusinessResult businessResult = CodeOnLineRules.Valider(codeOnLine, paramEDISocieteService.ChargerEDISociete);
			// Nothing is saved when validation fails; the validation result is returned alone.
			if (!businessResult.IsSuccess)
				return businessResult;

			// Sauvegarde
			businessResult.Merge(CodeOnLineDAL.SauverCodeOnline(codeOnLine));

			return businessResult;
		}

		/// <summary>
		/// Chargement de code on line
		/// </summary>
		public BusinessResult<CodeOnLine> ChargerCodeOnLine()
		{
			BusinessResult<CodeOnLine> businessResult = CodeOnLineDAL.ChargerCodeOnline();
            // A successful load can carry no settings; in that case the correspondences are not
            // completed and the result is returned as is.
            if (businessResult.IsSuccess && businessResult.Value != null)
            {
                var produitService = new ProduitService();
                BusinessResult internalBusinessResult;
                var listeConditionnements = produitService.ChargerListeConditionnement(out internalBusinessResult);
                businessResult.Merge(internalBusinessResult);
                // Stops before the loop when loading packaging types failed; the merged errors are
                // returned along with the settings already loaded.
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                foreach (Conditionnement conditionnement in listeConditionnements)
                {
                    // Adds an empty correspondence for each packaging type that has none, so every
                    // packaging type appears in the loaded settings even before it is mapped;
                    // existing entries are kept unchanged. Only the returned object is filled,
                    // nothing is saved here.
                    if (businessResult.Value.CorrespondanceConditionnement.ListeCorrespondances.FirstOrDefault(x => x.ConditionnementIsaVigneId.IsEqual(conditionnement.Id)) == null)
                    {
                        businessResult.Value.CorrespondanceConditionnement.ListeCorrespondances.Add(new CodeOnLineCorrespondanceConditionnement
                        {
                            ConditionnementIsaVigneId = conditionnement.Id
                        });
                    }
                }
            }

            return businessResult;
		}

        /// <summary>
        /// Supprimer la correspondance des produits GS1
        /// </summary>
        /// <param name="produitId"></param>
        public static BusinessResult SupprimerCorrespondanceProduitGS1(Guid produitId)
        {
            // Static, so it can be called without creating the service.
            BusinessResult businessResult = CodeOnLineDAL.SupprimerCorrespondanceProduitGS1(produitId);
            return businessResult;
        }

        /// <summary>
        /// Charger les contenants aux formats GS1
        /// </summary>
        public BusinessResult<IEnumerable<CodeOnLineFormatContenant>> ChargerFormatContenant()
        {
            return CodeOnLineDAL.ChargerFormatContenant();
        }

        /// <summary>
        /// Charger la liste des produits
        /// </summary>
        public BusinessResult<IEnumerable<Guid>> ChargerListeProduit()
        {
            // A null filter asks the data layer for the list without restricting it to given
            // products.
            return CodeOnLineDAL.ChargerListeProduit(null);
        }

        /// <summary>
        /// Filtrer la liste des produits
        /// </summary>
        public BusinessResult<IEnumerable<Guid>> FiltrerListeProduit(IEnumerable<Guid> listeProduitId)
        {
            // Same query as the full list, restricted to the given product identifiers.
            return CodeOnLineDAL.ChargerListeProduit(listeProduitId);
        }

        /// <summary>
        /// Indique si le filtre sur l'article des travaux est utilisé
        /// </summary>
        /// <param name="filtreTravauxArticle"></param>
        /// <returns></returns>
        public BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle)
        {
            return CodeOnLineDAL.EstFiltreArticleUtilise(filtreTravauxArticle);
        }

        /// <summary>
        /// Donner la liste des produits à envoyer à codeOnLine à partir d'une liste d'identifiants de produits
        /// </summary>
        /// <param name="listeProduitId"></param>
        public BusinessResult<ProduitsCodeOnLineEnvoi> DonnerListeProduitCodeOnlineParListeProduitId(List<Guid> listeProduitId)
        {
            return CodeOnLineDAL.DonnerListeProduitCodeOnlineParListeProduitId(listeProduitId);
        }

		#endregion
	}
}
