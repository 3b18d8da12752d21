using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Service gérant les interactions Web Service Prestashop via streaming.
    /// </summary>
    [ServiceBehavior(Namespace = ServiceBehaviors.NAMESPACE_SERVICE_GESTIONCOMMERCIALE)]
    public class PrestashopStreamingService : ServiceModel.ServiceBase, IPrestashopStreamingService
    {
        /// <summary>
        /// Sauver image de produit Prestashop.
        /// </summary>
        /// <param name="parametres">Paramètres pour avoir le détail du produit et l'image envoyé sur l'envvironement Prestashop via le stream input.</param>
        /// <returns>Structure composée d'un BR et l'id de l'image sur Prestashop.</returns>
        public PrestashopStreamResponse SauverImageProduitPrestashop(PrestashopStreamParameters parametres)
        {
            // The business result is created up front so that a merge always has a target, even
            // when nothing is found.
            PrestashopStreamResponse response = new PrestashopStreamResponse
            {
                Br = new BusinessResult()
            };

            MemoryStream resource = new MemoryStream();
            // The response and the buffer are released only after WCF has finished sending the
            // reply, not when this method returns.
            OperationContext.Current.OperationCompleted += (sender, args) =>
            {
                response.Dispose();

                resource.Close();
            };

            ConnecteurService connecteurService = new ConnecteurService();

            BusinessResult<List<CorrespondanceProduitConnecteur>> brChargerConnecteurProduits = connecteurService.ChargerListeCorrespondanceProduitConnecteurParProduit(parametres.Filtre.ProduitId);
            response.Br.Merge(brChargerConnecteurProduits);
            // If the product has no mapping at all, nothing is sent to the shop and the response
            // holds only the load result.
            if (brChargerConnecteurProduits.IsSuccess && !brChargerConnecteurProduits.Value.IsNullOrEmpty())
            {
                // Only the mapping for the requested connector is used; with none the method ends
                // without uploading anything.
                CorrespondanceProduitConnecteur correspondanceProduitConnecteur = brChargerConnecteurProduits.Value.FirstOrDefault(x => GuidHelper.IsEqual(x.ConnecteurId, parametres.Filtre.ConnecteurId));
                if (correspondanceProduitConnecteur != null)
                {
                    string boundary = PrestashopRules.ConstruireBoundaryRequeteMajImageProduitPrestashop();
                    string contentType = PrestashopRules.ConstruireContentTypeMajImageProduitPrestashop(boundary);

                    // The multipart body wraps the incoming stream with the boundary, so the same
                    // boundary must be used in both the content type and the body.
                    using (Stream contenuRequete = PrestashopRules.ConstruireContenuRequeteMajImageProduitPrestashop(parametres.InStream, boundary))
                    {
                        // Without a stored image reference the image is added; with one, the old
                        // image is deleted first and then the new one is added.
                        if (correspondanceProduitConnecteur.CodeImageExterne == null || correspondanceProduitConnecteur.CodeImageExterne.IsNullOrEmpty())
                        {
                            response.Br.Merge(AjouterImageProduitPrestashop(parametres.Filtre, connecteurService, correspondanceProduitConnecteur, contentType, contenuRequete));
                        }
                        else
                        {
                            response.Br.Merge(ModifierImageProduitPrestashop(parametres.Filtre, connecteurService, correspondanceProduitConnecteur: correspondanceProduitConnecteur, contentType: contentType, contenuRequete: contenuRequete));
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Modifier un image de produit Prestashop.
        /// </summary>
        /// <param name="filtre">Filtre des paramètres de la connexion Prestashop.</param>
        /// <param name="connecteurService">Instance de ConnecteurService.</param>
        /// <param name="correspondanceProduitConnecteur">Correspondance de produit connecteur contenant les codes externes.</param>
        /// <param name="contentType">Entete du type de contenu à envoyer pour l'image.</param>
        /// <param name="contenuRequete">Contenu de la requête spécifique à Prestashop.</param>
        /// <returns>BusinessResult contenant les endroits où il y a eu le résultat des erreurs.</returns>
        private static BusinessResult ModifierImageProduitPrestashop(PrestashopFiltre filtre, ConnecteurService connecteurService, CorrespondanceProduitConnecteur correspondanceProduitConnecteur, string contentType, Stream contenuRequete)
        {
            BusinessResult brRetour = new BusinessResult();
            // Créer la requete HTTP REST Prestashop pour supprimer une image dans Prestashop.
            BusinessResult brRequete = new WebServiceRESTHelper(TypeSerialisationEnum.Xml).LancerRequeteDELETE(PrestashopRules.CreerRequeteRecupererImageProduitPrestashop(
                filtre.AdresseSiteWeb, 
                correspondanceProduitConnecteur.CodeArticleExterne, 
                correspondanceProduitConnecteur.CodeImageExterne), 
            PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb), 
            out ErreursPrestashop erreurs);
            brRetour.Merge(brRequete);
            brRetour.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));
            // The new image is added only once the old one has been deleted, so a failed delete
            // leaves the shop's image untouched.
            if (brRequete.IsSuccess)
            {
                // Ajouter une nouvelle image à Prestashop.
                brRetour.Merge(AjouterImageProduitPrestashop(filtre, connecteurService, correspondanceProduitConnecteur, contentType, contenuRequete));
            }
            return brRetour;
        }

        /// <summary>
        /// Ajouter une nouvelle image de produit Prestashop.
        /// </summary>
        /// <param name="filtre">Filtre des paramètres de la connexion Prestashop.</param>
        /// <param name="connecteurService">Instance de ConnecteurService.</param>
        /// <param name="correspondanceProduitConnecteur">Correspondance de produit connecteur contenant les codes externes.</param>
        /// <param name="contentType">Entete du type de contenu à envoyer pour l'image.</param>
        /// <param name="contenuRequete">Contenu de la requête spécifique à Prestashop.</param>
        /// <returns>BusinessResult contenant les endroits où il y a eu le résultat des erreurs.</returns>
        private static BusinessResult AjouterImageProduitPrestashop(PrestashopFiltre filtre, ConnecteurService connecteurService, CorrespondanceProduitConnecteur correspondanceProduitConnecteur, string contentType, Stream contenuRequete)
        {
            BusinessResult brRetour = new BusinessResult();
            // This condition is always true on a freshly created result.
            if (brRetour.IsSuccess)
            {
                // Créer la requete HTTP REST Prestashop et envoyer une requête pour sauver l'image.
                BusinessResult<PrestashopBase> brRequete = new WebServiceRESTHelper(TypeSerialisationEnum.Xml).LancerRequetePOST<Stream, PrestashopBase, ErreursPrestashop>(
                    PrestashopRules.CreerRequeteRecupererListeImagesProduitPrestashop
                        (filtre.AdresseSiteWeb, correspondanceProduitConnecteur.CodeArticleExterne),
                        PrestashopRules.InitialiserHeadersRequetesPrestashop(filtre.CleSiteWeb),
                        contenuRequete, 
                        out ErreursPrestashop erreurs,
                        contentType,
                        null);
                brRetour.Merge(brRequete);
                brRetour.Merge(PrestashopRules.AjouterErreursWebServicePrestashopSurBusinessResult(erreurs));

                // Sauver l'id de l'image dans Prestashop pour la prochaine fois que le client changera son image.
                if (brRequete.Value != null && brRequete.Value.Image != null && !brRequete.Value.Image.Id.IsNullOrEmpty())
                {
                    // The mapping object passed in is changed in place, so the caller sees the new
                    // image reference.
                    correspondanceProduitConnecteur.CodeImageExterne = brRequete.Value.Image.Id;
                    brRetour.Merge(connecteurService.SauverListeCorrespondanceProduitConnecteurs(new List<CorrespondanceProduitConnecteur>()
                    {
                        correspondanceProduitConnecteur
                    }));
                }
            }
            return brRetour;
        }
    }
}
