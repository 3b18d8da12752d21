using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe d'infos sur le contexte de l'application
    /// </summary>
    public class InfoAppliContext
    {
        /// <summary>
        /// Est un logiciel viticole
        /// </summary>
        public bool EstLogicielViti { get; set; }

        /// <summary>
        /// Est une application France
        /// </summary>
        public bool EstAppliFrance { get; set; }

        /// <summary>
        /// Est un logiciel cuverie
        /// </summary>
        public bool EstLogicielCuve { get; set; }
    }
}
