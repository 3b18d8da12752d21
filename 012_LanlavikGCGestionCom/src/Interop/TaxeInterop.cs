using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region TaxeInterop

    /// <summary>
    /// Classe TaxeInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    [ DataContract ]
    public class TaxeInterop
    {
        /// <summary>
        /// Code propriété de TaxeInterop
        /// </summary>
        [ Key ]
        [ DataMember ]
        public string Code { get; set; }

        /// <summary>
        /// Libelle propriété de TaxeInterop
        /// </summary>
        [ DataMember ]
        public string Libelle { get; set; }

        /// <summary>
        /// TypeTaxe propriété de TaxeInterop
        /// </summary>
        [ DataMember ]
        public string TypeTaxe { get; set; }

        /// <summary>
        /// TypeDocument propriété de TaxeInterop
        /// </summary>
        [ DataMember ]
        public string TypeDocument { get; set; }
    }
    #endregion
}
