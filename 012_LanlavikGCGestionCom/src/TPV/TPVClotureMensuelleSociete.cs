/*
 * Holds one company's grand, periodic and perpetual totals as double.
 * GrandTotauxClotureMensuelleTPV uses decimal, so copying between the two needs an explicit cast.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
	[DataContract()]
	public class TPVClotureMensuelleSociete
	{
		#region Properties

		[DataMember()]
		public double GrandTotal { get; set; }

		[DataMember()]
		public double GrandTotalPeriodique { get; set; }

		[DataMember()]
		public double GrandTotalPerpetuel { get; set; }

		[DataMember()]
		public Guid SocieteId { get; set; }

		#endregion
	}
}
