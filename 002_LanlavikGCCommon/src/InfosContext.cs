using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Container généric pour lire les informations sur l'application en typeé dans un service
    /// </summary>
    [DataContract]
    public class InfosContext
    {
        /// <summary>
        /// Gets or sets the application.
        /// </summary>
        /// <value>
        /// The application.
        /// </value>
        [DataMember]
        public string Application { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [DataMember]
        public string Version { get; set; }
    }
}
