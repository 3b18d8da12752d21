using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Réponse du ws stream pour le connecteur prestashop
    /// </summary>
    [MessageContract]
    public class PrestashopStreamResponse : StreamResponse
    {
    }
}
