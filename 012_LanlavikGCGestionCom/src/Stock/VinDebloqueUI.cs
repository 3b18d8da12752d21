using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant les vins bloqués à afficher dans le debloqueur
    /// </summary>
    [DataContract]
    public class VinDebloqueUI
    {
        /// <summary>
        /// Entreprise Fiscale
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Date Echéance
        /// </summary>
        [DataMember]
        public DateTime DtEcheance { get; set; }

        /// <summary>
        /// Lignes couramment sélectionnées
        /// </summary>
        private List<VinDebloqueUILigne> _Lignes = new List<VinDebloqueUILigne>();
        /// <summary>
        /// Lignes couramment sélectionnées
        /// </summary>
        [DataMember]
        public List<VinDebloqueUILigne> Lignes
        {
            // Never null; holds only the lines currently selected in the releaser.
            get { return _Lignes; }
            // Writable only by the serializer.
            private set { _Lignes = value; }
        }
    }

    /// <summary>
    /// Classe représentant les attributs d'une ligne du debloqueur
    /// </summary>
    [DataContract]
    public class VinDebloqueUILigne
    {
        /// <summary>
        /// VinBloqueId
        /// </summary>
        [DataMember]
        public Guid VinBloqueId { get; set; }

        /// <summary>
        /// Volume bloqué restant
        /// </summary>
        [DataMember]
        public decimal VolumeBloqueRestant { get; set; }

        /// <summary>
        /// Indicateur
        /// </summary>
        [DataMember]
        public bool ADebloquer { get; set; }
    }
}
