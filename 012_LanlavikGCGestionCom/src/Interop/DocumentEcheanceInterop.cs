using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Distribution;
using Lanlavik.GC.GestionCom.Entities;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Classe DocumentEcheanceInterop
	/// </summary>
    [DataContract ( Namespace = "" )]
    public class DocumentEcheanceInterop
	{
        /// <summary>
        /// Identifiant unique d'un DocumentEcheanceInterop
        /// </summary>
        [ Key ]
        [ DataMember ( Order = 0 ) ]
        public Guid Id { get; set; }
        /// <summary>
        /// TiersId propriété de DocumentEcheanceInterop
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public Guid TiersId { get; set; }
        /// <summary>
        /// Date propriété de DocumentEcheanceInterop
        /// </summary>
        [ DataMember ( Order = 2 ) ]
        public DateTime Date { get; set; }
        /// <summary>
        /// Montant propriété de DocumentEcheanceInterop
        /// </summary>
        [ DataMember ( Order = 3 ) ]
        public decimal Montant { get; set; }
        /// <summary>
        /// Ordre propriété de DocumentEcheanceInterop
        /// </summary>
        [ DataMember ( Order = 4 ) ]
        public int Ordre { get; set; }
        /// <summary>
        /// CodeTypeReglementCFGIP propriété de DocumentEcheanceInterop
        /// </summary>
        [ DataMember (Order = 5) ]
        public int CodeTypeReglementCFGIP { get; set; }
    }
}
