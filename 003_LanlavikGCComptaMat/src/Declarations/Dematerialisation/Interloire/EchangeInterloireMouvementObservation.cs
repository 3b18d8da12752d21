/*
 * Pairs a decimal volume with a free-text note, written volume-mouvement then observations; the
 * entrées and sorties blocks reuse it for manipulation, excédent, distillation, destruction and
 * similar movements.
 */
using System;
using System.Xml;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Contacts.Interloire;
using Lanlavik.GC.ComptaMat.Declarations.User;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
	/// <remarks/>
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeInterloireMouvementObservation
	{

		#region XMLElements
		/// <remarks/>
		[XmlElement("volume-mouvement", Order = 1)]
		[DataMember]
		public decimal VolumeMouvement
		{
			// No Specified flag goes with this volume, so volume-mouvement is always written, as 0
			// when unset.
			get;
			set;
		}

		[XmlElement("observations", Order = 2)]
		[DataMember]
		public string Observations
		{
			get;
			set;
		}

		#endregion
	}
}
