using System;
using Lanlavik;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{		
	/// <summary>
	/// Classe de gestion des règles métier associées à la classe ContactTiersGC.
	/// </summary>
	public static class ContactTiersGCRules
	{			
		#region Méthodes publiques
		
		/// <summary>
		/// Initialise un objet contact tiers
		/// </summary>
		/// <param name="entiteAInitialiser">le contact</param>
		/// <returns>Le contact initialisé.</returns>
		public static ContactTiersGC Initialiser(ContactTiersGC entiteAInitialiser) {
			Requires.NotNull(entiteAInitialiser, nameof(entiteAInitialiser));

			// A new Id is always generated, even when an existing contact is passed in.
			entiteAInitialiser.Id = Guid.NewGuid();
			// An existing ContactTiersCFGIP is kept; a new one gets its own person identifier and
			// starts active.
			if (entiteAInitialiser.ContactTiersCFGIP == null) {
				entiteAInitialiser.ContactTiersCFGIP = new ContactTiers();
				entiteAInitialiser.ContactTiersCFGIP.PersonnePhysiqueTiersId = Guid.NewGuid();
				entiteAInitialiser.ContactTiersCFGIP.Actif = true;
			}
			return entiteAInitialiser;
		}
		#endregion
	}
}
