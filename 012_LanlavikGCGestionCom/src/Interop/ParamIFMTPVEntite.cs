using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
    /// Classe contenant les paramètrages nécessaire à l'édition de l'IFM pour la borne TPV
	/// </summary>
	[DataContract ( Namespace = "" )]
	public class ParamIFMTPVEntite
	{
        /// <summary>
        /// Le code Site principal
        /// </summary>
        [ DataMember ( Order = 0 ) ]
        public string CodeSite { get; set; }
        /// <summary>
        /// le code de l'IFM sélectionnée
        /// </summary>
        [ DataMember ( Order = 1 ) ]
        public string CodeIFM { get; set; }

        /// <summary>
        /// Le type d'édition
        /// </summary>
        [ DataMember ( Order = 2 ) ]
        public string TypeEdition { get; set; }

	}
}
