using System;
using Lanlavik.GC.ComptaMat.Registres;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe pour sauvegarder les mouvements qui ont été saisi dans le cadre des notes aide déclaration
    /// </summary>
    [DataContract]
    public class AideDRMDematDetail : ImpressionMvtComptaMatDetail
    {
        /// <summary>
        /// Nouveau champ, qui contient le libelle calculé dans le but d'etre envoyé dans le CIEL
        /// </summary>
        [DataMember]
        public String LibelleCIEL { get; set; }

        /// <summary>
        /// Travail a façon en volume de centilisation par capsule.
        /// </summary>
        [DataMember]
        public decimal TravailAFaconCentilisationCapsule { get; set; }
        
        /// <summary>
        /// Travail a façon en nombre de capsules.
        /// </summary>
        [DataMember]
        public int TravailAFaconNbCapsules { get; set; }
    }
}
