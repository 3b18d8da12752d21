using System;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Demande d'un colisage
    /// </summary>
    public class DemandeColisageInterop
	{
        /// <summary>
        /// Document
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public DocumentBaseInterop Document { get; set; }

        /// <summary>
        /// <c>true</c> pour conserver un colisage manuel.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool ConserverColisageManuel { get; set; }

        /// <summary>
        /// <c>true</c> s il faut recupérer le colisage issu de BO pour enregistrer.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public bool EnregistrerColisage { get; set; }        
    }
}
