using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// The serialized names differ from the property names, so the wire uses Login, Password and
    /// Plateforme. Renaming a property does not change the wire, but changing Name does.
    /// </summary>
    [DataContract]
    public class DRMDematInteloireInfosToken
    {
        /// <summary>
        /// Identifiant.
        /// </summary>
        [DataMember(Name = "Login")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Mot de passe Interloire.
        /// </summary>
        [DataMember(Name = "Password")]
        public string MotDePasse { get; set; }

        /// <summary>
        /// Plateforme Interloire
        /// </summary>
        [DataMember(Name = "Plateforme")]
        public string Plateforme { get; set; }
    }
}
