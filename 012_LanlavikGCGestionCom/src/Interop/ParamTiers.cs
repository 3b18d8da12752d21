using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe ParamTiers.
	/// </summary>
	[DataContract ( Namespace = "" )]
	public class ParamTiers
	{
        /// <summary>
        /// Identifiant du tiers pour lequel on récupère les paramétrages
        /// </summary>
        [ Key ]
        public Guid Id { get; set; }

        /// <summary>
        /// Code du pays par défaut
        /// </summary>
        [ DataMember ( Order = 0 ) ]
        public string PaysDefautId { get; set; }

        /// <summary>
        /// Famille par défaut à remplir
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public Guid FamilleDefautId { get; set; }

        /// <summary>
        /// Détermine si la codification du tiers est automatique
        /// </summary>
        [ DataMember ( Order = 2 ) ]
        public bool CodificationAuto {get; set;}
	}
}
