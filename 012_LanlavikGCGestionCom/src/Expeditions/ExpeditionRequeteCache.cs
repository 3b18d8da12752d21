/*
 * Serializable cache container built on RequetesCacheBase. It exposes a list of ZoneGeographique
 * cache entries, each keyed by String.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IpTools.EFSerializer.Attributes;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	[DataContract()]
	public class ExpeditionRequeteCache : RequetesCacheBase
	{
		#region ZoneGeographique

		/// <summary>
		/// The list is created at declaration, so callers add to it. Only the class itself can
		/// replace it, through the private setter.
		/// </summary>
		private List<ZoneGeographiqueRequeteCache> _zoneGeographiqueRequeteCache = new List<ZoneGeographiqueRequeteCache>();
		[DataMember()]
		public List<ZoneGeographiqueRequeteCache> ZoneGeographiqueRequeteCache
		{
			get { return _zoneGeographiqueRequeteCache; }
			private set { _zoneGeographiqueRequeteCache = value; }
		}
		#endregion ZoneGeographique

	}

	public class ZoneGeographiqueRequeteCache : RequeteCacheBase<String, ZoneGeographique>
	{
	}
}
