// GC's own contract (Lanlavik GC, written from its callers: part 013's ImportTiersRules and part 015's
// FournisseurDonneesImportTiersUI, which implements it): what the import of third parties reads outside the file.
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    public interface IFournisseurDonneesImportTiers
    {
        /// <summary>The customer of this code (no value when none has it).</summary>
        BusinessResult<Client> ChargerClientParCode(string code);

        /// <summary>The id of the company the user works in.</summary>
        Guid DonnerSocieteIdCourante();
    }
}
