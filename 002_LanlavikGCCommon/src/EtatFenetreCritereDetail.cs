using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{

    /// <summary>
    /// Container contenant les informations de la fenêtre critères Détail pour donnée
    /// </summary>
    [DataContract]
    public class EtatFenetreCritereDetail
    {


        /// <summary>
        /// Société sélectionné dans la combo de la fenêtre de critères détail
        /// </summary>
        /// <value>The societe identifier.</value>
        [DataMember]
        public Guid? SocieteId { get; set; }
    }
}
