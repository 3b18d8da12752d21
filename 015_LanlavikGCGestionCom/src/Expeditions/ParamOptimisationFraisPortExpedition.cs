using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contient les paramètres permettant à la fenêtre de paramètrage de savoir quel expédition utiliser pour le traitement
    /// </summary>
    public class ParamOptimisationFraisPortExpedition
    {
        /// <summary>
        /// Identifiers of the incoming documents whose shipment the settings window works on.
        /// </summary>
        public List<System.Guid> ListeDocumentEntrantId
        {
            get;
            set;
        }
    }
}
