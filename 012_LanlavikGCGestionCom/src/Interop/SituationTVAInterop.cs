using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region SituationTVAInterop

    /// <summary>
    /// Classe SituationTVAInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    [ DataContract ]
    public class SituationTVAInterop
    {
        /// <summary>
        /// Code propriété de SituationTVAInterop
        /// </summary>
        [ Key ]
        [ DataMember ]
        public string Code { get; set; }

        /// <summary>
        /// Libelle propriété de SituationTVAInterop
        /// </summary>
        [ DataMember ]
        public string Libelle { get; set; }
    }
        #endregion
}
