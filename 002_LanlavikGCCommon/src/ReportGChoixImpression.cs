using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Container pour les choix d'impression
    /// </summary>
    [DataContract(Namespace = "")]
    public class ReportGChoixImpression
    {
        /// <summary>Property TypeForme</summary>
        /// <returns>TypeForme</returns>
        [DataMember(Order = 0)]
        public string TypeForme { get; set; }

        /// <summary>Property CodeForme</summary>
        /// <returns>CodeForme</returns>
        [DataMember(Order = 1)]
        public string CodeForme { get; set; }

        /// <summary>Property EstCodeFormeDesactive</summary>
        /// <returns>EstCodeFormeDesactive</returns>
        [DataMember(Order = 2)]
        public Boolean EstCodeFormeDesactive { get; set; }

        /// <summary>Property NbExemplaires</summary>
        /// <returns>NbExemplaires</returns>
        [DataMember(Order = 3)]
        public int NbExemplaires { get; set; }

        /// <summary>Property EstNbExemplaireDesactive</summary>
        /// <returns>EstNbExemplaireDesactive</returns>
        [DataMember(Order = 4)]
        public Boolean EstNbExemplaireDesactive { get; set; }

        /// <summary>Property EstChoixEcranDesactive</summary>
        /// <returns>EstChoixEcranDesactive</returns>
        [DataMember(Order = 5)]
        public Boolean EstChoixEcranDesactive { get; set; }

        /// <summary>Property EstParamDefautActive</summary>
        /// <returns>EstParamDefautActive</returns>
        [DataMember(Order = 6)]
        public Boolean EstParamDefautActive { get; set; }
    }
}
