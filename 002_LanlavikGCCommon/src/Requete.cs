using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class d'une requete
    /// </summary>
    [DataContract(Namespace = "")]
    public class Requete
    {
        /// <summary>Property SQL</summary>
        /// <returns>SQL</returns>
        [DataMember]
        public string SQL { get; set; }
    }
}
