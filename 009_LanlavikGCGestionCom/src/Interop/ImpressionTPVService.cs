namespace Lanlavik.GC.GestionCom.Interop
{
    using System;

    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.TPV;
    using Lanlavik.Runtime.InteropServices.Serialization;

    /// <summary>
    /// Holds one shared point-of-sale print service for the process.
    /// </summary>
    public sealed class ImpressionTPVInteropServiceProxy
    {
        #region Constructors
        private static IImpressionTPVService _instance = new ImpressionTPVService();
        private ImpressionTPVInteropServiceProxy() { }
        #endregion
        #region Proprietes    
        /// <summary>
        /// Renvoi l'instance de création de TPVEdition en cours
        /// </summary>         
        public static IImpressionTPVService Instance
        {
            get { return _instance; }
        }

        #endregion

    }

    public class ImpressionTPVService : InteropServiceBase, IImpressionTPVService
    {
        #region Constantes

        private const string ClassNameInterop = "TTPVEditionInteropManager";
        
        private const string CommandChargerIFMTPVDefaut = "ChargerIFMTPVDefaut";
        private const string CommandSauverIFMTPVDefaut = "SauverIFMTPVDefaut";

        #endregion

        #region Overrides of InteropServiceBase

        /// <summary>
        /// Méthode qui appelle les méthodes en fonction de la demande d'exécution
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">BusinessCallBackEventArg</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Fonction vide
        }
        #endregion

        #region Implementation de IImpressionTPVService

        /// <summary>Charge les informations pour l'impression du "Tableau der base"</summary>
        /// <param name="paramTPV">Contient les parametres de recherches des imrpresion</param>
        /// <param name="gestionErreurs">BusinessResult of '((ImpressionTPVInfoRetour))'</param>
        /// <returns> Retourne un objet  contenant les donnes de la table des pièces</returns>
        ImpressionTPVInfoRetour IImpressionTPVService.ChargerRegltPourLstEncaissement(ImpressionTPVParam paramTPV, out BusinessResult gestionErreurs)
        {
            // Always reports success; errors from the native call are not captured by this
            // overload.
            gestionErreurs = new BusinessResult();
            // The command name is written inline and must match the native handler exactly.
            var retour = ExecuteToNativeWorld("ChargerRegltPourLstEncaissement", InteropHelper.SerializerObjet(paramTPV));
            ImpressionTPVInfoRetour editionInfos = null;
            // An empty reply returns null, so callers must handle a missing result.
            if (!string.IsNullOrEmpty(retour))
            {
                editionInfos = SerializeHelper.Deserialize<ImpressionTPVInfoRetour>(retour);
            }

            return editionInfos;
        }
        /// <summary>Charge les informations pour l'impression de la "Lste des facture"</summary>
        /// <param name="paramTPV">Contient les parametres de recherches des imrpresion</param>
        /// <param name="gestionErreurs">BusinessResult of '((ImpressionTPVInfoRetour))'</param>
        ImpressionTPVInfoRetour IImpressionTPVService.ChargerLstTicketsFactures(ImpressionTPVParam paramTPV, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // The native command is the singular "ChargerLstTicketFacture", unlike the method
            // name.
            var retour = ExecuteToNativeWorld("ChargerLstTicketFacture", InteropHelper.SerializerObjet(paramTPV));
            ImpressionTPVInfoRetour editionInfos = null;
            if (!string.IsNullOrEmpty(retour))
            {
                editionInfos = SerializeHelper.Deserialize<ImpressionTPVInfoRetour>(retour);
            }

            return editionInfos;
        }


   
        /// <summary>Charge les informations pour l'impression du "Z de caisse"</summary>
        /// <param name="paramTPV">Contient les parametres de recherches des imrpresion</param>
        /// <param name="gestionErreurs">BusinessResult of '((ImpressionTPVInfoRetour))'</param>
        ImpressionTPVInfoRetour IImpressionTPVService.ChargerZCaisse(ImpressionTPVParam paramTPV, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            var retour = ExecuteToNativeWorld("ChargerZCaisse", InteropHelper.SerializerObjet(paramTPV));
            ImpressionTPVInfoRetour editionInfos = null;
            if (!string.IsNullOrEmpty(retour))
            {
                editionInfos = SerializeHelper.Deserialize<ImpressionTPVInfoRetour>(retour);
            }

            return editionInfos;
        }

        /// <summary>
        /// Charger les informations du TraduireIFMTPV par défaut 
        /// </summary>
        /// <param name="param">enumeration </param>
        /// <param name="gestionErreurs">BusinessResult of '((string))'</param>
        /// <returns>retourne du texte IFMTPV </returns>
        public string ChargerIFMTPVDefaut(ParamIFMTPVEntite param, out BusinessResult gestionErreurs)
        {
            // The raw native text is returned without deserialising.
            return ExecuteToNativeWorld(CommandChargerIFMTPVDefaut, InteropHelper.SerializerObjet(param), out gestionErreurs);
        }

        /// <summary>
        /// Sauver la configuration par défaut de TraduireIFMTPV
        /// </summary>
        /// <param name="param">Enumeration</param>
        /// <param name="gestionErreurs">BusinessResult of '((string))'</param>
        public void SauverIFMTPVDefaut(ParamIFMTPVEntite param, out BusinessResult gestionErreurs)
        {
            // Overwritten by the out argument on the next line; only the native result reaches the
            // caller.
            gestionErreurs = new BusinessResult();
            ExecuteToNativeWorld(CommandSauverIFMTPVDefaut, InteropHelper.SerializerObjet(param), out gestionErreurs);
        }
        #endregion

    }
}
