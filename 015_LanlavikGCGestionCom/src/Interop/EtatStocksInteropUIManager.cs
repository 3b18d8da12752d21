namespace Lanlavik.GC.GestionCom.Interop
{
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;
    using System;
    using System.IO;
    using System.Text;
    using Lanlavik.Data;

    /// <summary>Cette classe contient l'ensemble des méthodes pour gérer les fonctionnalités relatives aux états des stocks</summary>
    public class EtatStocksInteropUIManager : InteropServiceBase
    {
        /// <summary>Constantes EtatStocksInteropUIManager</summary>
        private const string ClassNameInterop = "TEtatStocksInteropUIManager";

        /// <summary>Constante OuvrirEtatStockListeProduit</summary>
        private const string CommandOuvrirEtatStockListeProduit = "OuvrirEtatStockListeProduit";

        /// <summary>Invoke a CallBack Entry Method from Win32 to open form on Win64/Net application</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback event args containing informations and return values</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Vérifier si la methode appellé est celle de la fonctionnalité en question
            if (e.Command.Equals(CommandOuvrirEtatStockListeProduit))
            {
                // A report already on screen is refused rather than opened twice; the native
                // caller gets the error through the business result instead of a second window.
                if (VerifierImpressionSimplifieeOuverte)
                {
                    // Only this branch sets a business result, so any other command or a
                    // successful open leaves it untouched.
                    BusinessResult errorResult = new BusinessResult();
                    errorResult.Violations.Add(BusinessErrorKindsGestionCom.ImpressionStock.SaisieImpressionDejaOuverte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ImpressionStock.SaisieImpressionDejaOuverte);
                    e.BusinessResult = errorResult;
                }
                else
                {
                    // Récupérer l'objet param envoyé par win32
                    EtatStocksParam param;
                    // The native side sends the parameters as SOAP text, so the string is turned
                    // back into UTF-8 bytes for the stream-based deserializer.
                    using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(e.Arguments)))
                    {
                        // The stream only lives for the deserialization; param must be fully read
                        // before the using block disposes it.
                        Lanlavik.Runtime.InteropServices.Serialization.SoapFormater.Deserialize<EtatStocksParam>(memoryStream, out param);
                    }

                    // Modal, so this callback does not return to the native side until the report
                    // is closed.
                    UIFormProxy<ImpressionSimplifieeStockFormProxy>.Instance.ShowModalAvecParam(param);
                }
            }
        }

        /// <summary>Vérifie si l'impression simplifiée est ouverte</summary>
        /// <value>VerifierImpressionSimplifieeOuverte</value>
        public static bool VerifierImpressionSimplifieeOuverte
        {
            get
            {
                // Both checks are needed: the proxy may hold no instance at all, and an existing
                // instance may not be showing.
                return UIFormProxy<ImpressionSimplifieeStockFormProxy>.Instance.HasInstance() && UIManager.Instance.IsShowing(UIFormProxy<ImpressionSimplifieeStockFormProxy>.Instance.GetInstance() as ImpressionSimplifieeStockForm);
            }
        }
    }
}
