/*
 * Adds two settable string properties to the inherited base class and declares no methods of its
 * own.
 */
using CFGIP.Common.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Entities;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class FournisseurTravailAFaconMvtComptaMat : FournisseurAncetreMvtBase
	{
		#region *************** Propriétés

		/// <summary>
		/// Both properties start as null and accept any string, since nothing here checks their
		/// values.
		/// </summary>
		public string LibelleTitreMvt { get; set; }

		public string PaysClientId { get; set; }

		#endregion

	}

}
