// GC's own contract (Lanlavik GC client), missing from the first commit, written from its callers: what KarnottUIRules (part
// 009) reads while it turns Karnott equipment sessions into documents, given by the connector's reception screen (part 015).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public interface IDocumentKarnottDataProvider
    {
        BusinessResult<ProduitBase> DonnerProduit(Guid id);

        BusinessResult<ClientListe> DonnerClient(Guid id);

        BusinessResult<List<ProduitTarif>> DonnerTarifProduit(Guid produitId, string categorieTarifaireId);

        BusinessResult<IEnumerable<ValeurTauxTVA>> LireTauxTva(string codeTva, DateTime date);
    }
}
