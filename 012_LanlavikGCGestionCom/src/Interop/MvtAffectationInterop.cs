using System;
using Lanlavik.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Distribution;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Entities;
using System.ServiceModel;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
	/// Classe MvtAffectationInterop sérialisable permettant l'échange de données pour l'interop
	/// </summary>
    public class MvtAffectationInterop
    {
        /// <summary>
        /// NrAffectation propriété de MvtAffectationInterop
        /// </summary>
        [ Key ]
        [ DataMember ]
        public int NrAffectation { get; set; } 

        /// <summary>
        /// DocumentId propriété de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// TiersId propriété de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Montant propriété de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public decimal Montant { get; set; }

        /// <summary>
        /// Dt propriété de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public DateTime Dt { get; set; }

        /// <summary>
        /// NatureMvt propriété de MvtAffectationInterop
        /// </summary>
        [ DataMember ]
        public string NatureMvt { get; set; }

    }
}
