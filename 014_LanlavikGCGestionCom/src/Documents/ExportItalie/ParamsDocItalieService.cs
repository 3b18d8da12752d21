using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public class ParamsDocItalieService : ServiceBase, IParamsDocItalieService
    {
        /// <summary>
        /// Chargement des paramètres à l'italie
        /// </summary>
        /// <returns>Les paramètres documents italie</returns>
        public BusinessResult<ParamsDocItalie> ChargerParamsDocItalie()
        {
            BusinessResult<ParamsDocItalie> result = new BusinessResult<ParamsDocItalie>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on charge les paramètres simple
                result = ParamsDocItalieDAL.ChargerParamsDocItalie();
                if (!result.IsSuccess)
                    return result;
                // Each sub-load adds to the lists of result.Value. If the header load returned no
                // value, these calls have nothing to fill.
                result.Merge(ChargerParamsDocItalieSociete(result.Value));
                if (!result.IsSuccess)
                    return result;
                result.Merge(ChargerParamsDocItalieClients(result.Value));
                if (!result.IsSuccess)
                    return result;
                result.Merge(ChargerParamsDocItalieArticles(result.Value));
                if (!result.IsSuccess)
                    return result;
                result.Merge(ChargerParamsDocItalieReglement(result.Value));
                if (!result.IsSuccess)
                    return result;
                result.Merge(ChargerParamsDocItalieTaxe(result.Value));
                if (!result.IsSuccess)
                    return result;
                result.Merge(ChargerParamsDocItalieTVA(result.Value));
                if (!result.IsSuccess)
                    return result;
                // Documents are loaded last. That step also loads the mandataire rows, so they
                // arrive in the same pass.
                result.Merge(ChargerParamsDocItalieDocument(result.Value));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des sociétés liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieSociete(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieSociete>> listeParamsDocItalieSocieteResult = ParamsDocItalieDAL.ChargerListeParamDocItalieSociete(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieSocieteResult);
                // An empty or null list leaves the target list as it is. AddRange appends, so
                // loading twice into the same object would duplicate its rows.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieSocieteResult.Value))
                    paramsDocItalie.ListeParamDocItalieSociete.AddRange(listeParamsDocItalieSocieteResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des clients liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private BusinessResult ChargerParamsDocItalieClients(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                // This goes through the public client loader rather than the DAL directly, so both
                // paths return the same rows.
                BusinessResult<List<ParamDocItalieClient>> listeParamsDocItalieClientResult = ChargerParamsDocItalieClient(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieClientResult);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieClientResult.Value))
                    paramsDocItalie.ListeParamDocItalieClient.AddRange(listeParamsDocItalieClientResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des articles liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieArticles(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieArticle>> listeParamsDocItalieArticleResult = ParamsDocItalieDAL.ChargerListeParamDocItalieArticleCommentaire(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieArticleResult);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieArticleResult.Value))
                    paramsDocItalie.ListeParamDocItalieArticle.AddRange(listeParamsDocItalieArticleResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des régleemnts liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieReglement(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieReglement>> listeParamsDocItalieReglementResult = ParamsDocItalieDAL.ChargerParamsDocItalieReglement(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieReglementResult);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieReglementResult.Value))
                    paramsDocItalie.ListeParamDocItalieReglement.AddRange(listeParamsDocItalieReglementResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des taxes liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieTaxe(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieTaxe>> listeParamsDocItalieTaxeResult = ParamsDocItalieDAL.ChargerListeParamDocItalieTaxe(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieTaxeResult);
                // The loaded taxes are appended without an emptiness check.
                if (result.IsSuccess)
                    paramsDocItalie.ListeParamDocItalieTaxe.AddRange(listeParamsDocItalieTaxeResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des TVA liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieTVA(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieTVA>> listeParamsDocItalieTVAResult = ParamsDocItalieDAL.ChargerParamsDocItalieTVA(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieTVAResult);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieTVAResult.Value))
                    paramsDocItalie.ListParamDocItalieTVA.AddRange(listeParamsDocItalieTVAResult.Value);
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode de chargement des documents liée au paramètre à l'italie
        /// </summary>
        /// <param name="paramsDocItalie">le paramètres docments italie auquel on souhaite charger la liste de client.</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult ChargerParamsDocItalieDocument(ParamsDocItalie paramsDocItalie)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                BusinessResult<List<ParamDocItalieDocument>> listeParamsDocItalieDocumentResult = ParamsDocItalieDAL.ChargerParamsDocItalieDocument(paramsDocItalie.Id);
                result.Merge(listeParamsDocItalieDocumentResult);
                // The mandataire rows are loaded only if the document load succeeded. They share
                // this session, so a mandataire failure also prevents completion.
                if (result.IsSuccess)
                {
                    if (!EnumerableHelper.IsNullOrEmpty(listeParamsDocItalieDocumentResult.Value))
                        paramsDocItalie.ListeParamDocItalieDocument.AddRange(listeParamsDocItalieDocumentResult.Value);
                    // The mandataire rows are looked up by the same parameter id as the documents.
                    BusinessResult<List<ParamDocItalieMandataire>> listParamsDocItalieMandataireResult = ParamsDocItalieDAL.ChargerParamsDocItalieMandataire(paramsDocItalie.Id);
                    result.Merge(listParamsDocItalieMandataireResult);
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listParamsDocItalieMandataireResult.Value))
                        paramsDocItalie.ListeParamDocItalieMandataire.AddRange(listParamsDocItalieMandataireResult.Value);
                }
                if(result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Chargement des clients liés à un paramètre documents italie
        /// </summary>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <returns>La liste des paramètres documents italie_client</returns>
        public BusinessResult<List<ParamDocItalieClient>> ChargerParamsDocItalieClient(Guid paramsDocItalieId)
        {
            return ParamsDocItalieDAL.ChargerListeParamDocItalieClient(paramsDocItalieId);
        }
        

        /// <summary>
        /// Méthode permettant de sauvergarder les paramètres documents italie.
        /// </summary>
        /// <param name="paramsDocItalie">Les paramètres documents italie à sauvegarder</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        public BusinessResult SauverParamsDocItalie(ParamsDocItalie paramsDocItalie, EtapeCreationParamDocItalieEnum etapeCreation, bool supprimerAncienneValeur)
        {
            // paramsDocItalie must not be null. Its Id is used as the key for every list saved
            // below.
            Lanlavik.Requires.NotNull(paramsDocItalie, "paramsDocItalie");
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                // The header must be saved before the step lists, because every list row is keyed
                // on paramsDocItalie.Id.
                var resultEnteteDocItalie = ParamsDocItalieDAL.SauverParamsDocItalie(paramsDocItalie);
                result.Merge(resultEnteteDocItalie);
                if(result.IsSuccess)
                    result.Merge(SauverParamsDocItalieEtapes(paramsDocItalie, etapeCreation, supprimerAncienneValeur));
                if (result.IsSuccess)
                    dataAccessSession.Complete();      
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauvergarder les paramètres documents italie liées à une étape précise.
        /// </summary>
        /// <param name="paramsDocItalie">Les paramètres documents italie à sauvegarder</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamsDocItalieEtapes(ParamsDocItalie paramsDocItalie, EtapeCreationParamDocItalieEnum etapeCreation, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                // Only the list that belongs to the given step is saved. The other lists on
                // paramsDocItalie are ignored, even if they are filled. An empty or null list for
                // the step saves nothing and still succeeds.
                switch (etapeCreation)
                {
                    case EtapeCreationParamDocItalieEnum.ParamSocietes:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieSociete))
                            result.Merge(SauverParamDocItalieSociete(paramsDocItalie.ListeParamDocItalieSociete, paramsDocItalie.Id));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamClients:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieClient))
                            result.Merge(SauverParamDocItalieClient(paramsDocItalie.ListeParamDocItalieClient, paramsDocItalie.Id, supprimerAncienneValeur));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamArticles:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieArticle))
                            result.Merge(SauverParamDocItalieArticle(paramsDocItalie.ListeParamDocItalieArticle, paramsDocItalie.Id, supprimerAncienneValeur));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamReglements:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieReglement))
                            result.Merge(SauverParamDocItalieReglement(paramsDocItalie.ListeParamDocItalieReglement, paramsDocItalie.Id, supprimerAncienneValeur));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamTaxes:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieTaxe))
                            result.Merge(SauverParamDocItalieTaxe(paramsDocItalie.ListeParamDocItalieTaxe, paramsDocItalie.Id, supprimerAncienneValeur));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamTVA:
                        // TVA rows go straight to the DAL with no removal step, so
                        // supprimerAncienneValeur has no effect for this step.
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListParamDocItalieTVA))
                            result.Merge(ParamsDocItalieDAL.SauverParamDocItalieTVA(paramsDocItalie.ListParamDocItalieTVA, paramsDocItalie.Id));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamMandataires:
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieMandataire))
                            result.Merge(SauverParamDocItalieDocumentMandataire(paramsDocItalie.ListeParamDocItalieMandataire, paramsDocItalie.Id, supprimerAncienneValeur));
                        break;
                    case EtapeCreationParamDocItalieEnum.ParamDocuments:
                        // Document rows are saved without a removal step, and
                        // supprimerAncienneValeur is not passed on.
                        if (!EnumerableHelper.IsNullOrEmpty(paramsDocItalie.ListeParamDocItalieDocument))
                            result.Merge(SauverParamDocItalieDocument(paramsDocItalie.ListeParamDocItalieDocument, paramsDocItalie.Id));
                        break;
                    // An unknown step saves no list, but the header saved by the caller is kept.
                    default:
                        break;
                }
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauvergarder les paramètres documents italie_societe à l'italie.
        /// </summary>
        /// <param name="listeParamDocItalieSociete">La liste des paramètres documents italie_societe à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieSociete(List<ParamDocItalieSociete> listeParamDocItalieSociete, Guid paramsDocItalieId)
        {
            // Company settings are always rewritten as a whole. There is no
            // supprimerAncienneValeur flag here, unlike the other steps.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on sauvegarde l'entete
                if (result.IsSuccess)
                    result.Merge(ParamsDocItalieDAL.SauverParamDocItalieSociete(listeParamDocItalieSociete, paramsDocItalieId));
                // The order of these steps matters. The company rows are written first, then their
                // company ids. Next the old mandataire rows are removed, and the mandataire ids
                // are set on the company rows. The header removal comes last. Each step runs only
                // if the previous one succeeded.
                if (result.IsSuccess)
                {
                    //on sauvegarde le database id
                    result.Merge(ParamsDocItalieDAL.SauverSocieteIdParamsDocItalieSociete(listeParamDocItalieSociete, paramsDocItalieId));
                    if (result.IsSuccess)
                    {
                        //on supprime les anciennes valeurs
                        result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieMandataire(paramsDocItalieId));
                        if (result.IsSuccess)
                        {
                            //on met à jour les id mandataire
                            result.Merge(ParamsDocItalieDAL.SauverMandataireIdParamsDocItalieSociete(listeParamDocItalieSociete, paramsDocItalieId));
                            if (result.IsSuccess)
                            {
                                //on supprime les entêtes
                                result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieSociete(paramsDocItalieId));
                            }
                        }
                    }
                 }
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauvergarder les paramètres documents italie_client à l'italie.
        /// </summary>
        /// <param name="listeParamDocItalieClient">La liste des paramètres documents italie_client à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <param name="supprimerAncienneValeur">true si on doit supprimer l'ancienne valeur</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieClient(List<ParamDocItalieClient> listeParamDocItalieClient, Guid paramsDocItalieId, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on supprime les anciennes valeurs
                if (supprimerAncienneValeur)
                    result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieClient(paramsDocItalieId));
                if (result.IsSuccess)
                    result.Merge(ParamsDocItalieDAL.SauverParamDocItalieClient(listeParamDocItalieClient, paramsDocItalieId));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauver les paramètres documents italie_article à l'italie.
        /// </summary>
        /// <param name="listeParamsDocItalieArticle">La liste des paramètres documents italie_article à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <param name="supprimerAncienneValeur">true si on doit supprimer l'ancienne valeur</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieArticle(List<ParamDocItalieArticle> listeParamsDocItalieArticle, Guid paramsDocItalieId, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on supprime les anciennes valeurs
                if (supprimerAncienneValeur)
                    result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieArticleCommentaire(paramsDocItalieId));
                //on sauvegarde
                if (result.IsSuccess)
                    result.Merge(ParamsDocItalieDAL.SauverParamDocItalieArticleCommentaire(listeParamsDocItalieArticle, paramsDocItalieId));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauver les paramètres documents italie_taxe à l'italie.
        /// </summary>
        /// <param name="listeParamDocItalieTaxe">La liste des paramètres documents italie_taxe à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <param name="supprimerAncienneValeur">true si on doit supprimer l'ancienne valeur</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieTaxe(List<ParamDocItalieTaxe> listeParamDocItalieTaxe, Guid paramsDocItalieId, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on supprime les anciennes valeurs
                if (supprimerAncienneValeur)
                    result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieTaxe(paramsDocItalieId));
                //on sauvegarde
                if (result.IsSuccess)
                    result.Merge(ParamsDocItalieDAL.AjouterParamDocItalieTaxe(listeParamDocItalieTaxe, paramsDocItalieId));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauver les paramètres documents italie_reglement à l'italie.
        /// </summary>
        /// <param name="listeParamDocItalieReglement">La liste des paramètres documents italie_reglement à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <param name="supprimerAncienneValeur">true si on doit supprimer l'ancienne valeur</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieReglement(List<ParamDocItalieReglement> listeParamDocItalieReglement, Guid paramsDocItalieId, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on supprime les anciennes valeurs
                if (supprimerAncienneValeur)
                    result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieReglement(paramsDocItalieId));
                //on sauvegarde
                if (result.IsSuccess)
                    result.Merge(ParamsDocItalieDAL.SauverParamDocItalieReglement(listeParamDocItalieReglement, paramsDocItalieId));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de sauver les paramètres documents italie_document_mandaraire à l'italie.
        /// </summary>
        /// <param name="listeParamDocItalieDocumentMandataire">La liste des paramètres documents italie_document_mandataire à sauvegarder</param>
        /// <param name="paramsDocItalieId">Identifiant du paramètre documents italie</param>
        /// <param name="supprimerAncienneValeur">true si on doit supprimer l'ancienne valeur</param>
        /// <returns>BusinessResult en cas d'erreur d'exécution utilisant un résultat définit sinon SuccessResult</returns>
        private static BusinessResult SauverParamDocItalieDocumentMandataire(List<ParamDocItalieMandataire> listeParamDocItalieDocumentMandataire, Guid paramsDocItalieId, bool supprimerAncienneValeur)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                //on supprime les anciennes valeurs
                if (supprimerAncienneValeur)
                    result.Merge(ParamsDocItalieDAL.SupprimerParamDocItalieMandataire(paramsDocItalieId));
                //on sauvegarde
                if (result.IsSuccess)
                {
                    // When supprimerAncienneValeur is false, these rows are added next to the
                    // existing ones instead of replacing them.
                    result.Merge(ParamsDocItalieDAL.SauverParamDocItalieMandataire(listeParamDocItalieDocumentMandataire, paramsDocItalieId));
                    if (result.IsSuccess)
                    {
                        // Only entries with a section number are kept. They are grouped by
                        // MandataireId, and the last one in list order wins for each group.
                        // Example: entries for one mandataire with sections 1, null and 3 give a
                        // single update, with section 3.
                        List<ParamDocItalieMandataire> listeParamDocItalieMandataireAUpdate = listeParamDocItalieDocumentMandataire
                                                                                                .FindAll(x => x.NrSection != null)
                                                                                                .GroupBy(x => x.MandataireId)
                                                                                                .Select(y => y.Last())
                                                                                                .ToList();
                        // This runs after the mandataire rows are saved, so the default section
                        // applies to rows already stored. An empty filtered list is still passed
                        // down.
                        result.Merge(ParamsDocItalieDAL.SauverNrSectionDefautMandataire(listeParamDocItalieMandataireAUpdate, paramsDocItalieId));
                    }
                }
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Bumps the stored export counter and returns its new value. The increment and the read
        /// share one data-access session, which is completed only when both succeed. Each call is
        /// meant to number one generated export.
        /// </summary>
        public BusinessResult<int> DonnerCompteurIncremente()
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieDAL)))
            {
                // The increment runs before the read, so the value returned already counts this
                // call. For example, a stored value of 41 becomes 42, and 42 is returned.
                result.Merge(ParamsDocItalieDAL.IncrementerCompteur());
                var resultCompteur = ParamsDocItalieDAL.DonnerCompteur();
                result.Merge(resultCompteur);
                if (result.IsSuccess)
                {
                    // The value is copied into the result only on success. On failure the caller
                    // gets the default int, 0, along with the merged errors.
                    result.Value = resultCompteur.Value;
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Fonction permettant de retourner le compteur de pièce
        /// </summary>
        public BusinessResult<int> DonnerCompteur()
        {
            return ParamsDocItalieDAL.DonnerCompteur();
        }

        /// <summary>
        /// Procédure permettant de sauvegarder le choix du client en matière d'incrémenation des compteurs.
        /// </summary>
        /// <param name="compteur">la valeur du compteur</param>
        public BusinessResult SauverCompteur(int compteur)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<int> resultCompteur = DonnerCompteur();
            result.Merge(resultCompteur);
            //sauver le choix du client dans un paramêtre inrérant au client
            if (result.IsSuccess && resultCompteur.Value < compteur)
            {
                result.Merge(ParamsDocItalieDAL.SauverCompteur(compteur));
            }
            else
            {
                // This branch also runs when reading the counter failed. The error then carries
                // the Value of the failed read plus one, next to the read's own merged errors.
                result.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.NumeroGenerationUtilise,
                                       BusinessErrorResGestionCom.ParamDocItalie.NumeroGenerationUtilise,
                                       resultCompteur.Value + 1);
            }
            return result;
        }

        /// <summary>
        /// Saves the document rows for one parameter set in their own session, and completes it
        /// only on success.
        /// </summary>
        private static BusinessResult SauverParamDocItalieDocument(List<ParamDocItalieDocument> listeParamDocItalieDocument, 
                                                                   Guid paramsDocItalieId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ParamsDocItalieService)))
            {
                result.Merge(ParamsDocItalieDAL.SauverParamDocItalieDocument(listeParamDocItalieDocument, paramsDocItalieId));
                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }
    }
}
