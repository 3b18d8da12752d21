/*
 * Data contract reporting one integrity control run: its type, the error messages and an error
 * count.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class RapportControleIntegrite
    {
        List<string> _listeErreurs = new List<string>();
        [DataMember]
        public List<string> ListeErreurs
        {
            get { return _listeErreurs; }
            private set { _listeErreurs = value; }
        }
        /// <summary>
        /// Set separately; nothing here keeps it equal to ListeErreurs.Count.
        /// </summary>
        [DataMember]
        public int NombreErreurs { get; set; }
        [DataMember]
        public TypeControleIntegriteEnum TypeControleIntegrite { get; set; }
    }
}
