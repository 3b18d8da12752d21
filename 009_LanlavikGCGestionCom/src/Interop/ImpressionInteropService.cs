/*
 * Answers a native callback that asks whether a print form of a given type is in use before it is
 * deleted. The native side sends the form type and the form identifier as a serialized string
 * collection. Each known form type is matched to one IParamExpedService check, and the outcome
 * goes back as a yes or no code in e.Result. ImpressionInteropServiceProxy exposes a single shared
 * instance of the service.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;
    using System.IO;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.Expeditions;
    using Lanlavik.Runtime.InteropServices.Serialization;
    using Lanlavik.ServiceModel;

    public sealed class ImpressionInteropServiceProxy
    {
        /// <summary>
        /// Created once, when the proxy type is first used, so every caller of Instance shares this
        /// one service object.
        /// </summary>
        private static IImpressionInteropService _instance = new ImpressionInteropService();

        private ImpressionInteropServiceProxy()
        {
        }

        public static IImpressionInteropService Instance
        {
            get
            {
                return _instance;
            }
        }
    }

    public class ImpressionInteropService : InteropServiceBase, IImpressionInteropService
    {
        #region Constantes

        private const string ClassNameInterop = "TImpressionInteropManager";
        private const string CommandControlerFormeAvantSuppression = "CommandControlerFormeAvantSuppression";

        #endregion

        #region Overrides of InteropServiceBase

        /// <summary>
        /// Méthode qui appelle les méthodes en fonction de la demande d'exécution
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">BusinessCallBackEventArg</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // This is the only command handled here; for any other command the event arguments are
            // left unchanged.
            if (string.Equals(e.Command, CommandControlerFormeAvantSuppression, StringComparison.OrdinalIgnoreCase))
            {
                StringCollectionContainer parametreConnection;

                // e.Arguments is read as UTF-8 text holding a SOAP-serialized
                // StringCollectionContainer: Items[0] is the form type and Items[1] the identifier
                // passed to the check.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(e.Arguments)))
                {
                    SoapFormater.Deserialize(ms, out parametreConnection);
                }

                // When deserialization yields null, the answer defaults to CODE_NON, so the form
                // is reported as not in use.
                if (parametreConnection != null)
                {
                    // Cas impression prop. de colisage
                    if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPPropositionColisage, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        // The service returns true when the form is used by the expedition
                        // settings; true becomes CODE_OUI and false becomes CODE_NON.
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormePropositionColisage(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression prépa de produit
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPPreparationProduits, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormePreparationProduit(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression du bordereau d'expédition
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPBordereauExpedition, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormeBordereauExpedition(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression des Avis
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPAvis, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormeAvisExpedition(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression des étiquettes de colis
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPEtiquetteColis, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormeEtiquetteColis(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression des étiquettes de palette
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPEtiquettePalette, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormeEtiquettePalette(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }

                    // Cas impression des étiquettes articles (IVENTARTICLE)
                    else if (string.Equals(parametreConnection.Items[0], CommonCst.TypForm.TypFormEXPEtiquetteArticle, StringComparison.OrdinalIgnoreCase))
                    {
                        BusinessResult br;
                        bool modifie = ServiceProviderHelper<IParamExpedService>.Instance.EstUtiliserFormeEtiquetteArticle(parametreConnection.Items[1], out br);
                        e.Result = modifie ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    }
                }
                else
                {
                    e.Result = CommonCst.CODE_NON;
                }
            }

        }
        #endregion
    }
}
