/*
 * Streams a tier's delivery addresses out as a serialized list, and saves a replacement list read
 * from an incoming stream. Loading picks the DAL query by tier type, then fills in each address's
 * coordinates and weekdays. Every step's outcome is merged into one BusinessResult, which is
 * copied into the response. The response owns a MemoryStream: ownership passes to the caller by
 * nulling the local variable, so the finally block does not dispose it. Under WCF, the
 * OperationCompleted handler disposes it after the reply is sent. Saving deletes the tier's
 * existing addresses and re-adds each one inside one session, completing it only if every step
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.Requires;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service permettale gestion des adresses de livraison pour les streaming
    /// </summary>
    public class AdresseLivraisonStreamingService : ServiceBase, IAdresseLivraisonStreamingService
    {
        /// <summary>
        /// Ramene les adresses pour un Tiers
        /// Seul le public et les Fournisseurs peuvent avoir des adresses de livraisons
        /// </summary>
        /// <param name="parametre">Tiers Public ou Fournisseur et son type</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "Attention au cas des réponses qui ne se font pas par RC, à gérer par l'OperationCompleted")]
        public AdressesLivraisonChargerStreamResponse ChargerAdressesLivraisonsParTiersId(AdressesLivraisonChargerParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");

            // Holds the response that is handed back. The OperationCompleted closure reads this
            // variable, so it must be assigned the same object that is returned.
            AdressesLivraisonChargerStreamResponse response = null;
            // Owned locally until it is returned; the finally block disposes it only if an
            // exception left it non-null.
            AdressesLivraisonChargerStreamResponse reponseStream = null;
            try
            {
                reponseStream = new AdressesLivraisonChargerStreamResponse();
                reponseStream.Br = new BusinessResult();
                reponseStream.Stream = new MemoryStream();

                // Outside a WCF operation there is no context, and the returned response is then
                // never disposed here. Inside one, disposal waits until the reply has been sent,
                // so the stream is still readable while it goes out.
                if (OperationContext.Current != null)
                {
                    OperationContext.Current.OperationCompleted += delegate
                    {
                        if (response != null)
                        {
                            response.Dispose();
                        }
                    };
                }

                BusinessResult<List<AdresseLivraison>> brOut = new BusinessResult<List<AdresseLivraison>>();
                using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(AdresseLivraisonService)))
                {
                    // Only Public and Fournisseur tiers are loaded; any other type gets an empty
                    // list, which is sent as an empty response.
                    if (parametre.TypeTiers == TypeTiersEnum.Cli)
                    {
                        brOut = GestionCom.Tiers.DAL.AdresseLivraisonDAL.ChargerListeAdressesLivraisons(parametre.TiersId);
                    }
                    else if (parametre.TypeTiers == TypeTiersEnum.Four)
                    {
                        brOut = GestionCom.Tiers.DAL.AdresseLivraisonDAL.ChargerListeAdressesLivraisonsFournisseur(parametre.TiersId);
                    }

                    if (!brOut.IsSuccess)
                    {
                        reponseStream.Br.Merge(brOut);
                        // Transfers ownership: nulling reponseStream keeps the finally block from
                        // disposing the response being returned. The same three steps repeat at
                        // each early return.
                        response = reponseStream;
                        reponseStream = null;
                        return response;
                    }

                    // A null list is replaced by an empty one, so the loop and the serializer
                    // below always have a list to work on.
                    if (brOut.Value == null)
                    {
                        brOut.Value = new List<AdresseLivraison>();
                    }

                    foreach (AdresseLivraison adresseLivraison in brOut.Value)
                    {
                        // Chargement des coordonnees
                        brOut.Merge(AdresseLivraisonService.ChargerCoordonnees(adresseLivraison));
                        if (!brOut.IsSuccess)
                        {
                            reponseStream.Br.Merge(brOut);
                            response = reponseStream;
                            reponseStream = null;
                            return response;
                        }

                        // On se fiche si la liste est vide car c'est une liste pour des chois de livraison (suceptible d'etre modifiee)
                        BusinessResult<List<DayOfWeek>> brJours = GestionCom.Tiers.DAL.AdresseLivraisonDAL.ChargerJoursSemaine(adresseLivraison.Adresse.Id);
                        brOut.Merge(brJours);
                        if (!brOut.IsSuccess)
                        {
                            reponseStream.Br.Merge(brOut);
                            response = reponseStream;
                            reponseStream = null;
                            return response;
                        }
                        adresseLivraison.JoursSemaine.AddRange(brJours.Value);
                    }

                    // Complete is reached only when every coordinate and weekday load succeeded;
                    // the early returns above leave the session without it.
                    if (brOut.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                reponseStream.Br.Merge(brOut);
                if (brOut.IsSuccess && brOut.Value != null)
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(List<AdresseLivraison>));
                    serializer.WriteObject(reponseStream.Stream, brOut.Value);

                    reponseStream.Stream.Flush();
                    // Rewinds the MemoryStream so the client reads the serialized list from its
                    // first byte, not from the end where WriteObject left the position.
                    reponseStream.Stream.Position = 0;
                }

                response = reponseStream;
                reponseStream = null;
            }
            finally
            {
                if (reponseStream != null)
                {
                    reponseStream.Dispose();
                }
            }

            return response;
        }

        /// <summary>
        /// Sauvegarde les adresses de livraison d'un tiers
        /// 
        /// Les adresses sont dans le flux d'entrée
        /// </summary>
        /// <param name="parametre">paramètre contenant la liste des adresses dans le flux d'entrée</param>
        public AdressesLivraisonSauverResponse SauverAdressesLivraisons(AdressesLivraisonStreamParameters parametre)
        {
            Requires.NotNull(parametre, "parametre");

            // The whole input stream is deserialized before the session opens, so a payload
            // DataContractSerializer cannot read throws before any deletion takes place.
            List<AdresseLivraison> listeAdressesLivraison = (List<AdresseLivraison>)new DataContractSerializer(typeof(List<AdresseLivraison>)).ReadObject(parametre.InStream);

            AdressesLivraisonSauverResponse response = new AdressesLivraisonSauverResponse();
            response.Br = new BusinessResult();

            // The session shares response.Br, so every merge below is seen by the session;
            // Complete is called only after all addresses were added.
            using (GCDataAccessSession session = new GCDataAccessSession(response.Br, typeof(AdresseLivraisonService)))
            {
                // Supprimer toutes les adresses de livraison en mode ecrasement
                response.Br.Merge(AdresseLivraisonService.SupprimerAdressesLivraison(parametre.TiersId, parametre.TypeTiers));

                // Ajouter les adresses de livraison 
                foreach (AdresseLivraison adresseLivraison in listeAdressesLivraison)
                {
                    // Coordonnees
                    response.Br.Merge(AdresseLivraisonService.SauverCoordonnees(adresseLivraison));
                    if (!response.Br.IsSuccess)
                    {
                        // Returning before Complete leaves the deletion and the additions
                        // uncommitted.
                        return response;
                    }

                    // Passes the session's connection so the address insert runs in the same
                    // session as the deletion and the coordinate saves.
                    response.Br.Merge(AdresseLivraisonService.AjouterAdresse(adresseLivraison, parametre.TiersId, session.Connection, parametre.TypeTiers));

                    if (!response.Br.IsSuccess)
                    {
                        return response;
                    }
                }
                session.Complete();
            }
            return response;
        }
    }
}
