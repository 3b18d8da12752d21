using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Distribution;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Entities;
using System.ServiceModel;
using Lanlavik.IW;
using Lanlavik.IW.Information;
using Lanlavik.Tools;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Classe ReglementInterop sérialisable permettant l'échange de données pour l'interop
    /// </summary>
    [ DataContract ]
    public class ReglementInterop
    {
        /// <summary>
        /// Id propriété de ReglementInterop
        /// </summary>
        [ Key ]
        [ DataMember ]
        public Guid Id { get; set; }

        /// <summary>
        /// NrReglement propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public int NrReglement { get; set; }

        /// <summary>
        /// SocieteId propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// TiersId propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public Guid TiersId { get; set; }

        /// <summary>
        /// ModeReglementCode propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public string ModeReglementCode { get; set; }

        /// <summary>
        /// Montant propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public decimal Montant { get; set; }

        /// <summary>
        /// Dt propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Deserialization bypasses this initializer. A payload without Affectations leaves the
        /// property null rather than an empty list.
        /// </summary>
        private List<MvtAffectationInterop> _Affectations = new List<MvtAffectationInterop>();
        /// <summary>
        /// Affectations propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public List<MvtAffectationInterop> Affectations
        {
            get { return _Affectations; }
            // The private setter still lets the data-contract serializer fill the property, while
            // callers add allocations to the existing list instead of replacing it.
            private set { _Affectations = value; }
        }

        /// <summary>
        /// DeviseCode propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public string DeviseCode { get; set; }

        /// <summary>
        /// CompteBanque propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public string CompteBanque { get; set; }

        /// <summary>
        /// SiteId propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public Guid SiteId { get; set; }

        /// <summary>
        /// ModeSaisie propriété de ReglementInterop
        /// </summary>
        [ DataMember ]
        public string ModeSaisie { get; set; }

        /// <summary>
        /// Reference propriété de reglementInterop
        /// </summary>
        [ DataMember ]
        public string Reference { get; set; }
    }
}
