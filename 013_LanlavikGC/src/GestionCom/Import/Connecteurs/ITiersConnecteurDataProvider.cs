// GC's own contract (Lanlavik GC, written from its callers: ReceptionDonneesTiersConnecteurRules reads it, part 015's
// SaisieRecapitulatifReceptionConnecteurModule implements it): what the reception of a connector's third parties
// reads outside the file.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public interface ITiersConnecteurDataProvider
    {
        BusinessResult<FamilleTiers> DonnerFamille(Guid id);

        BusinessResult<Representant> DonnerRepresentant(Guid id);

        BusinessResult<IEnumerable<ProfilCommercial>> DonnerListeProfilCommercial();
    }
}
