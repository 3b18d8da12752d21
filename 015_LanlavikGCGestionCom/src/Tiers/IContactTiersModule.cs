/*
 * Supplies a tiers contact screen with the tiers id, the tiers-type text for contacts, the
 * SaisieContactTiersModule, and a way to focus the contact name.
 */
using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface IContactTiersModule
    {
        #region Proprietes
        Guid TiersId { get; }
        String TypeTiersPourContact { get; }
        SaisieContactTiersModule ModuleContacts { get; }
        #endregion

        #region Méthodes
        void MettreFocusSurNomContact();
        #endregion
    }
}
