using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe DRMLibCielDouanes.
    /// </summary>
    public class DRMLibCielDouanes
    {
        #region Propiétés

        /// <summary>
        /// Gets or sets the libelle ciel sur portail.
        /// </summary>
        /// <value>The libelle ciel sur portail.</value>
        [DataMember]
        public string LibelleCielSurPortail { get; set; }
        /// <summary>
        /// Gets or sets the libelle fiscal.
        /// </summary>
        /// <value>The libelle fiscal.</value>
        [DataMember]
        public string LibelleFiscal { get; set; }
        /// <summary>
        /// Gets or sets the detention droit identifier.
        /// </summary>
        /// <value>The detention droit identifier.</value>
        [DataMember]
        public string DetentionDroitId { get; set; }

        /// <summary>
        /// Gets or sets the stock fin mois précédent.
        /// </summary>
        /// <value>The stock fin mois précédent.</value>
        [DataMember]
        public decimal StockFinMoisPrecedent { get; set; }
        /// <summary>
        /// Gets or sets the degre.
        /// </summary>
        /// <value>The degre.</value>
        [DataMember]
        public double? Degre { get; set; }
        #endregion
    }
}
