using System;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	// !!! ATTENTION : NE PAS METTRE A JOUR LE FICHIER SERVICE !!! 
	// CLASSE UTILISEE POUR (DE)SERIALISER XML !
	// !!!     DIFFERENTE DE LA CLASSE SERVICE !!!

	#region DC_UniteTransporteur
	[DataContract()]
	public class UniteTransporteur 
	{
		/// <summary>
		/// TransporteurId and ConditionnementId together form the key, so there is one Coef per
		/// carrier and packaging pair.
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid TransporteurId { get; set; }

		[Key()]
		[DataMember()]
        public Guid ConditionnementId { get; set; }

		[DataMember()]
		public double Coef { get; set; }
	}
	#endregion DC_UniteTransporteur
}
