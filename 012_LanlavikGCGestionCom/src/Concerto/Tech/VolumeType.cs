/*
 * Volume split into whole hectolitres, litres and centilitres, each an int; no carry between the
 * units is applied.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class VolumeType
	{
		[DataMember()]
		public int Hectolitres { get; set; }
		
		[DataMember()]
		public int Litres { get; set; }
		
		[DataMember()]
		public int Centilitres { get; set; }
	}
}
