/*
 * Describes a cash-movement category: its VAT code and optional rate, its account, billing company
 * and display order, two flags for unusable and default, and the category type and
 * extra-accounting data type from TPVCst.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVCategorieMvtEspece
    {
        #region Properties

        [DataMember()]
        public string CodeTva { get; set; }

        [DataMember()]
        public string Compte { get; set; }

        [DataMember()]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// EstInutilisable and EstParDefaut are independent bools, so nothing here stops a category
        /// from being both.
        /// </summary>
        [DataMember()]
        public bool EstInutilisable { get; set; }

        [DataMember()]
        public bool EstParDefaut { get; set; }

        /// <summary>
        /// Written as Data.Key because this file does not import Lanlavik.Data.
        /// </summary>
        [Data.Key()]
        [DataMember()]
        public Guid Id { get; set; }

        [DataMember()]
        public string Libelle { get; set; }

        [DataMember()]
        public int Ordre { get; set; }

        /// <summary>
        /// TauxTva is nullable, so a category can carry a CodeTva with no rate set.
        /// </summary>
        [DataMember()]
        public decimal? TauxTva { get; set; }

        [DataMember()]
        public TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse { get; set; }

        [DataMember()]
        public TPVCst.TypeDonneeExtraComptableEnum TypeDonneeExtraComptable { get; set; }

        #endregion
    }
}
