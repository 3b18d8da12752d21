using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Enum des types de codification des tiers
	/// </summary>
	public enum TypeCodificationTiersEnum
	{
		/// <summary>
		/// Pays Aucune codification
		/// </summary>
		[EnumValueDescription("NONE", "NONE")]
		None = 0,

		/// <summary>
		/// Pays Codification automatique
		/// </summary>
		[EnumValueDescription("AUTO", "AUTO")]
		Auto  = 1,

		/// <summary>
		/// Pays codification libre
		/// </summary>
		[EnumValueDescription("LIBRE", "LIBRE")]
		Libre = 2,

		// named by callers; no file shows its code (the settings screen's name of the automatic codification)
		[EnumValueDescription("AUTO", "AUTO")]
		Automa = Auto,

		// named by the customer/supplier record (015), which checks a code against them; no file shows their codes
		[EnumValueDescription("CLIFOUR", "CLIFOUR")]
		ClientFournisseur = 3,
		[EnumValueDescription("DEPOTUSERMIN", "DEPOTUSERMIN")]
		DepotUserMinimum = 4,
		// named by the carriers' entry (015), which checks a carrier's code against it when the screen does not save; no file
		// shows its code: the next free value
		[EnumValueDescription("TIERS", "TIERS")]
		TIERS = 5
	}
}
