using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe d'InterOp du résumé d'un colisage
    /// </summary>
    public class ColisageResumeInterop
    {
        /// <summary>
        /// Numéro d'ordre
        /// </summary>
        public int NrOrdre { get; set; }

        /// <summary>
        /// No de document
        /// </summary>
        public string NrDocument { get; set; }

        /// <summary>
        /// Type de document
        /// </summary>
        public string TypeDocument { get; set; }

        /// <summary>
        /// Code société
        /// </summary>
        public string CodeSociete { get; set; }
        
        /// <summary>
        /// Code client
        /// </summary>
        public string CodeClient { get; set; }

        /// <summary>
        /// Maximum de colis possibles
        /// </summary>
        public int NrColisMax { get; set; }

        /// <summary>
        /// Nom du client
        /// </summary>
        public string NomFac { get; set; }
        
        /// <summary>
        /// Nombre de colis original
        /// </summary>
        public int NbColisOrig { get; set; }
        
        /// <summary>
        /// Nombre de palette
        /// </summary>
        public int NbPalette { get; set; }
        
        /// <summary>
        /// Nombre de colis sélectionnés
        /// </summary>
        public int NbColisSelect { get; set; }
        
        /// <summary>
        /// Nombre de colis à éditer
        /// </summary>
        public int NbColisAEditer { get; set; }
    }
}
