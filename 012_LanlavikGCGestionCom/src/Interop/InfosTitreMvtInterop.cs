using System;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.GC.Common.Distribution;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Entities;
using System.ServiceModel;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    #region InfosTitreMvtInterop

    /// <summary>
    /// Classe InfosTitreMvtInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    [ DataContract ( Namespace = "" ) ]
    public class InfosTitreMvtInterop
    {
        /// <summary>
        /// ClientCEE propriété d'InfosTitreMvtInterop
        /// </summary>
        [DataMember ( Order = 0 ) ]
        public bool ClientCEE { get; set; }

        /// <summary>
        /// SoumisDSAExo propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public bool SoumisDSAExo { get; set; }

        /// <summary>
        /// StatutMvtAccise propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 2 ) ]
        public string StatutMvtAccise { get; set; }

        /// <summary>
        /// TypeTiers propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 3 ) ]
        public string TypeTiers { get; set; }

        /// <summary>
        /// TypeTitreMvtId propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 4 ) ]
        public string TypeTitreMvtId { get; set; }

        /// <summary>
        /// TitreMouvementInterop propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 5 ) ]
        public TitreMouvementInterop TitreMouvementInterop { get; set; }

        /// <summary>
        /// DocumentInterop propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 6 ) ]
        public DocumentInterop DocumentInterop { get; set; }

        /// <summary>
        /// EntrFiscId propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 7 ) ]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// EstDebitant propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 8 ) ]
        public bool EstDebitant { get; set; }

        /// <summary>
        /// FichierTxtEsp propriété d'InfosTitreMvtInterop
        /// </summary>
        [ DataMember ( Order = 9 ) ]
        public string FichierTxtEsp { get; set; }

        /// <summary>
        /// méthode permettant de libérer les ressources utilisées par une instance
        /// </summary>
        public virtual void Dispose () { }
    }

    #endregion
}
