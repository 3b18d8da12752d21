using System;
using System.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Class FiltreInterop.
    /// </summary>
    public class FiltreInterop
    {
        /// <summary>
        /// Gets or sets the valeurs filtre.
        /// </summary>
        /// <value>The valeurs filtre.</value>
        public ValeurFiltreCollectionContainer ValeursFiltre { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [est filtre par defaut].
        /// </summary>
        /// <value><c>true</c> if [est filtre par defaut]; otherwise, <c>false</c>.</value>
        public bool EstFiltreParDefaut { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the libelle.
        /// </summary>
        /// <value>The libelle.</value>
        public string Libelle { get; set; }

        /// <summary>
        /// Gets or sets the filtre quid.
        /// </summary>
        /// <value>The filtre quid.</value>
        public string FiltreQuid { get; set; }
    }
}
