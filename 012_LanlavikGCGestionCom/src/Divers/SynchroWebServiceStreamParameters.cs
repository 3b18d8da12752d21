/*
 * Stream parameters whose NomUtilisateur, MotDePasse, NomDossier, NomFichier, ExtensionFichier,
 * CheminRepertoire and TailleStream values each travel as a message header.
 */
using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [MessageContract]
    public class SynchroWebServiceStreamParameters : StreamParameters
    {
        [MessageHeader]
        public string NomUtilisateur { get; set; }

        [MessageHeader]
        public string MotDePasse { get; set; }

        [MessageHeader]
        public string NomDossier { get; set; }

        [MessageHeader]
        public string NomFichier { get; set; }

        [MessageHeader]
        public string ExtensionFichier { get; set; }

        [MessageHeader]
        public string CheminRepertoire { get; set; }

        /// <summary>
        /// long, so sizes beyond int.MaxValue bytes fit; it is zero unless the caller sets it.
        /// </summary>
        [MessageHeader]
        public long TailleStream { get; set; }
    }
}
