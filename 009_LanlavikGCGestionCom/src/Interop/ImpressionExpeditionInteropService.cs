namespace Lanlavik.GC.GestionCom.Interop
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.Expeditions;
    using Lanlavik.Runtime.InteropServices.Serialization;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Holds one shared interop service for the whole process; the private constructor keeps
    /// callers on Instance.
    /// </summary>
    public sealed class ImpressionExpeditionInteropServiceProxy
    {
        /// <summary>
        /// Created once when the type initialises, so every caller talks to the native side through
        /// the same object.
        /// </summary>
        private static IImpressionExpeditionInteropService _instance = new ImpressionExpeditionInteropService();

        private ImpressionExpeditionInteropServiceProxy()
        {
        }

        public static IImpressionExpeditionInteropService Instance
        {
            get
            {
                return _instance;
            }
        }
    }

    public class ImpressionExpeditionInteropService : InteropServiceBase, IImpressionExpeditionInteropService
    {
        #region Constantes

        private const string ClassNameInterop                      = "TImpressionExpeditionInteropManager";
        private const string CommandImprimerBonTransport           = "CommandImprimerBonTransport";
        private const string CommandImprimerEtiquetteColis         = "CommandImprimerEtiquetteColis";
        private const string CommandImprimerEtiquettePalette       = "CommandImprimerEtiquettePalette";
        private const string CommandImprimerEtiquetteArticle       = "CommandImprimerEtiquetteArticle";
        private const string CommandChargerInfosChampsUnique       = "CommandChargerInfosChampsUnique";

        #endregion

        #region Overrides of InteropServiceBase

        /// <summary>
        /// The native side never calls back into this service, so there is nothing to dispatch.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            
        }

        #endregion

        #region Implementation of IImpressionExpeditionInteropService

        /// <summary>
        /// Impression d'un bon de transport (Lot, bon de transport, ordre de chargement)
        /// </summary>
        /// <param name="recapitulatifBonTransport">Contient les informations nécessaire à l'impression</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Information sur le résultat de l'impression (Annulée ou non)</returns>
        public ReportGInfoRetour ImprimerBonTransport(RecapEditionBonTransportInterop recapitulatifBonTransport, out BusinessResult br)
        {
            // A native failure is reported only through br; the returned text is deserialised as
            // is, with no empty check.
            return SerializeHelper.Deserialize<ReportGInfoRetour>(ExecuteToNativeWorld(CommandImprimerBonTransport, SerializeHelper.Serialize(recapitulatifBonTransport), out br));
        }

        /// <summary>
        /// Impression des étiquettes de colisages
        /// </summary>
        /// <param name="recapitulatifEtiquette">Contient les informations nécessaire à l'impression</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Indique si l'impression a été abandonnée</returns>
        public bool ImprimerEtiquetteColis(RecapEditionEtiquetteInterop recapitulatifEtiquette, out BusinessResult br)
        {
            return this.ImprimerEtiquette(CommandImprimerEtiquetteColis, SerializeHelper.Serialize(recapitulatifEtiquette), out br);
        }

        /// <summary>
        /// Impression des étiquettes de palettes
        /// </summary>
        /// <param name="recapitulatifEtiquette">Contient les informations nécessaire à l'impression</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Indique si l'impression a été abandonnée</returns>
        public bool ImprimerEtiquettePalette(RecapEditionEtiquetteInterop recapitulatifEtiquette, out BusinessResult br)
        {
            return this.ImprimerEtiquette(CommandImprimerEtiquettePalette, SerializeHelper.Serialize(recapitulatifEtiquette), out br);
        }

        /// <summary>
        /// Impression des étiquettes d'article
        /// </summary>
        /// <param name="recapitulatifEtiquette">Contient les informations nécessaire à l'impression</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Indique si l'impression a été abandonnée</returns>
        public bool ImprimerEtiquetteArticle(RecapEditionEtiquetteArticleInterop recapitulatifEtiquette, out BusinessResult br)
        {
            // Article labels use the SOAP serialiser below rather than SerializeHelper, so the
            // native side receives a different XML format for this command.
            return this.ImprimerEtiquette(CommandImprimerEtiquetteArticle, SerializerObjet(recapitulatifEtiquette), out br);
        }

        /// <summary>
        /// Impression d'une etiquette
        /// </summary>
        /// <param name="command">Type d'impression</param>
        /// <param name="arguments">Arguments spécifiques à chaque impression</param>
        /// <param name="br">Gestion des erreurs</param>
        /// <returns>Indique si l'impression a été abandonnée</returns>
        private bool ImprimerEtiquette(string command, string arguments, out BusinessResult br)
        {
            ReportGInfoRetour infos;
            // br comes straight from the native call and is handed back to the caller unchanged.
            var retour = this.ExecuteToNativeWorld(command, arguments, out br);
            // An empty reply, even on success, is treated as a cancelled print.
            if (br.IsSuccess && !string.IsNullOrEmpty(retour))
            {
                infos = SerializeHelper.Deserialize<ReportGInfoRetour>(retour);
            }
            else
            {
                // En cas d'échec on retourne un objet indiquant l'annulation de l'impression
                infos = new ReportGInfoRetour { Abandon = true };
            }

            // True means the print was abandoned, including every failure case, so callers cannot
            // tell a user cancel from an error.
            return infos.Abandon;
        }

        /// <summary>
        /// Charger les informations pour la construction description quantité
        /// </summary>
        /// <param name="expeditionId">Code Expedition</param>
        /// <param name="listeDocumentId">Code Document</param>
        /// <param name="br">Messages d'erreurs survenus au cours du traitement</param>
        /// <returns>Objets contenant les champs uniques</returns>
        public ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult br)
        {
            // The service result is fetched first; a service failure is returned at once,
            // otherwise br comes from the native call.
            ChampsUniquesExpedition retour = ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerInfosChampsUnique(expeditionId, listeDocumentId, out br);
            if (!br.IsSuccess)
            {
                return retour;
            }
            string str = ExecuteToNativeWorld(CommandChargerInfosChampsUnique, InteropHelper.SerializeListeGuid(listeDocumentId), out br);
            ExpeditionChampsUniquesInterop champs = null;
            // No native reply leaves champs null, and the service result is returned untouched.
            if (!StringHelper.IsNullOrEmpty(str))
            {
                champs = SerializeHelper.Deserialize<ExpeditionChampsUniquesInterop>(str);
            }
            // Native fields are merged only when both sides returned something.
            if (retour != null && champs != null)
            {
                // The loop only runs when retour.RemarquesLivraison exists, so the Add calls
                // inside have a collection to fill.
                if (champs.RemarquesLivraison != null && champs.RemarquesLivraison.Items.Count > 0 && retour.RemarquesLivraison != null)
                {
                    foreach (StringContainer2 remarqueLivraison in champs.RemarquesLivraison.Items)
                    {
                        // Récupère les données de remarques Vigne
                        retour.RemarquesLivraison.Add(remarqueLivraison.Valeur);
                    }
                }
                // Fiche GC11630
                // GC2.TEXPPREPA.CONSIGNE_PREPA
                // GC2.TEXPPREPA.CONSIGNE_ADMIN
                // GC2.TEXPPREPA.CONSIGNE_LIVRAIS
                // GC2.TEXPPREPA.CONSIGNE_SORTIE1
                // GC2.TEXPPREPA.CONSIGNE_SORTIE2
                // GC2.TEXPPREPA.CONSIGNE_SORTIE3
                // => Champ de remplacement ajoutés
                retour.ConsignesPreparation = champs.ConsignesPreparation;
            }
            return retour;
        }

        /// <summary>
        /// Sérialisation d'un objet au format XML
        /// </summary>
        /// <param name="obj">Objet à sérialiser</param>
        /// <returns>Objet au format XML</returns>
        private static string SerializerObjet(object obj)
        {
            string retour;
            using (MemoryStream ms = new MemoryStream())
            {
                SoapFormater.Serialize(obj, ms);
                // Rewinds after writing so the reader starts at the first byte rather than the
                // end.
                ms.Position = 0;
                using (StreamReader reader = new StreamReader(ms))
                {
                    // Transforme le resultat stream en string
                    retour = reader.ReadToEnd();
                }
            }

            return retour;
        }

        #endregion
    }
}
