using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Paramètres d'entrée du web service de stream pour prestashop
    /// </summary>
    [MessageContract]
    public class PrestashopStreamParameters : StreamParameters
    {
        /// <summary>
        /// Filtre supplémentaire à appliquer à la requête pour exécution côté serveur
        /// </summary>
        [MessageHeader]
        public PrestashopFiltre Filtre
        {
            // Sent as a SOAP message header, because the message body is kept for the stream of
            // the base class.
            get;
            set;
        }
    }
}
