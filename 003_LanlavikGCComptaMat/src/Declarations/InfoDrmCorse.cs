using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Informations sur les DRM en Corse
    /// </summary>
    public class InfoDrmCorse
    {
        /// <summary>
        /// Vin tranquille ou mousseux
        /// </summary>
        public bool VinTranqOuMousseux { get; set; }

        /// <summary>
        /// Est ce que c'est une vente directe
        /// </summary>
        public bool EstVenteDirecte { get; set; }

        /// <summary>
        /// Est ce que c'est un déstinataire Corse
        /// </summary>
        public bool EstDestinataireCorse { get; set; }
    }
}
