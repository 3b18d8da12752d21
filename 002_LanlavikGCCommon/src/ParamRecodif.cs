using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Gere les messages affiches lors du lancement du recodificateur
    /// </summary>
    [DataContract]
    public class ParamRecodif
    {        
        /// <summary>
        /// Message a affiche en cas de sortie du recodificateur
        /// </summary>
        [DataMember]
        public String MessageIdSortieAppli { get; set; }
       
        /// <summary>
        /// Message a affiche lors de la progressBar du recodificateur
        /// </summary>
        [DataMember]
        public String MessageIdProgressBar { get; set; }
       
        /// <summary>
        /// Precise si l'on souhaite avoir le chemin du SVG à 'Comptabilite' ou 'Materiels' lors du lancement du recodificateur
        /// </summary>
        [DataMember]
        public Boolean EstOuvertureCompta { get; set; }

        /// <summary>
        /// Précise si l'on souhaite avoir le chemin du SVG à 'CessionLocation' lors du lancement du recodificateur
        /// </summary>
        [DataMember]
        public Boolean EstFusionCompta { get; set; }
        
        /// <summary>
        /// Chemin sur lequel le recodificateur doit venir chercher le SVG pour
        /// Ce SVG est soit au niveau de CFG soit au niveau de APPLI
        /// Utile quand le recodificateur s'execute manuellement pour les fusions lors d'une maj progressive
        /// </summary>
        [DataMember]
        public string CheminSVG { get; set; }
    }
}
