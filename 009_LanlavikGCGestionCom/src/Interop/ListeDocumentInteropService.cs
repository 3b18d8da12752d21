/*
 * Opens the native document list for sales, purchases or transfers and returns what the user
 * picked as an InfosTitreMvtInterop. The proxy exposes one shared service instance.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;
    using System.IO;
    using System.Text;

    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.Runtime.InteropServices.Serialization;

    public class ListeDocumentInteropServiceProxy
    {
        private static IListeDocumentInteropService _instance = new ListeDocumentInteropService();
        private ListeDocumentInteropServiceProxy() { }

        /// <summary>
        /// Renvoi l'instance courante
        /// </summary>         
        public static IListeDocumentInteropService Instance
        {
            get { return _instance; }
        }
    }

    public class ListeDocumentInteropService : InteropServiceBase, IListeDocumentInteropService
    {
        #region Constantes

        private const string ClassNameInterop                      = "TListeDocumentInteropManager";
        private const string CommandOuvrirListeDocument = "OuvrirListeDocument";
        private const string CommandOuvrirListeDocumentAc = "OuvrirListeDocumentAc";
        private const string CommandOuvrirListeDocumentTransfert = "OuvrirListeDocumentTransfert";

        #endregion

        #region Implementation of IListeDocumentInteropService

        /// <summary>
        /// Ouvre la liste des documents suivant le type demandé (ventes, achats, transferts)
        /// </summary>
        /// <param name="typeDocACharger">typeDocACharger</param>
        /// <returns>Les informations renvoyées par la liste des documents</returns>
        public InfosTitreMvtInterop OuvrirListeDocument(ParametreCst.OrigineExpeEnum typeDocACharger)
        {
            // Stays null when nothing comes back, for example for an origin type other than the
            // three handled.
            InfosTitreMvtInterop retour = null;
            string donnees = "";
            // At most one of these three comparisons can match; each one sends a different command
            // with empty arguments.
            if (typeDocACharger == ParametreCst.OrigineExpeEnum.Vente)
            {
                donnees = ExecuteToNativeWorld(CommandOuvrirListeDocument, "");    
            }

            if (typeDocACharger == ParametreCst.OrigineExpeEnum.Achat)
            {
                donnees = ExecuteToNativeWorld(CommandOuvrirListeDocumentAc, "");    
            }

            if (typeDocACharger == ParametreCst.OrigineExpeEnum.Transfert)
            {
                donnees = ExecuteToNativeWorld(CommandOuvrirListeDocumentTransfert, "");    
            }
            
            // An empty reply returns null without any deserialization.
            if (!string.IsNullOrEmpty(donnees))
            {
                // The reply is SOAP XML, encoded as UTF-8 bytes and read back into the result
                // object.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(donnees)))
                {
                    SoapFormater.Deserialize(ms, out retour);
                }
            }

            return retour;
        }
        #endregion

        #region Overrides of InteropServiceBase

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
        }

        #endregion
    }
}
