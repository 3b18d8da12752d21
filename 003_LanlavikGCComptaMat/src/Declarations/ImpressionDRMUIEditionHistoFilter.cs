namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Runtime.Serialization;

	///<summary>
    /// Filtre de l'historique des éditions de la DRM
    ///</summary>
	[DataContract]
        public class ImpressionDRMUIEditionHistoFilter
        {
            /// <summary>
            /// EntrFisc 
            /// </summary>
			[DataMember]
            public Guid EntrFiscId { get; set; }
            /// <summary>
            /// Mois concerné
            /// </summary>
			[DataMember]
            public DateTime Mois { get; set; }
        }
}
