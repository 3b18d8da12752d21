using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Résumé des documents italiens.
    /// </summary>
    public class ParamDocItalieResume
    {
        /// <summary>
        /// Récupère ou définit le nb de docs à générés en mon nom
        /// </summary>
        [DataMember]
        public int NbAGenererEnMonNom { get; set; }
        /// <summary>
        /// Récupère ou définit le nb de docs déjà générés en mon nom
        /// </summary>
        [DataMember]
        public int NbDejaGenererEnMonNom { get; set; }       
        /// <summary>
        /// Récupère ou définit le nb de docs à générés en mon mandataire
        /// </summary>
        [DataMember]
        public int NbAGenererMandataire { get; set; }
        /// <summary>
        /// Récupère ou définit le nb de docs déjà générés en mon mandataire
        /// </summary>
        [DataMember]
        public int NbDejaGenererMandataire { get; set; }
        /// <summary>
        /// Récupère ou définit le nb de docs non géré
        /// </summary>
        [DataMember]
        public int NbNonGere { get; set; }        
    }
}
