// GC's own code, written from its callers (the bottling detail view and module, the dressing module and detail view,
// the disgorging destination view): the consumption's notification in the form those callers write it, each value
// optional and named (societeId, depotId, miseBtDetailId, nomenclatureId, clientId, qte...), with the names of the
// changes they give (SocieteIdChangee, DepotIdChangee, ChangementProduitId...). It hands the change to the
// notification of NomencConsoView.cs under the name that one handles: a company or default depot of the whole
// consumption, or the line's id, product, packaging, bill of materials, quantity or client (Colle).
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoView
    {
        public void NotifierDonneeModifiee(Guid ligneEnCoursId, NomencConsoEnum.DonneeModifiee donneeModifiee,
            Guid? societeId = null, Guid? depotId = null, Guid? miseBtDetailId = null, Guid? produitId = null,
            Guid? condiId = null, Guid? nomenclatureId = null, Guid? capsuleId = null, Guid? capsuleLotId = null,
            Guid? clientId = null, double? qte = null)
        {
            NomencConsoEnum.DonneeModifiee donnee = donneeModifiee;
            switch (donneeModifiee)
            {
                case NomencConsoEnum.DonneeModifiee.SocieteIdChangee:
                case NomencConsoEnum.DonneeModifiee.Societe:
                    donnee = NomencConsoEnum.DonneeModifiee.Société;
                    break;
                case NomencConsoEnum.DonneeModifiee.DepotIdChangee:
                case NomencConsoEnum.DonneeModifiee.Depot:
                    donnee = NomencConsoEnum.DonneeModifiee.DépotParDéfaut;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementMiseBtId:
                    donnee = NomencConsoEnum.DonneeModifiee.Ligne;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementProduitId:
                    donnee = NomencConsoEnum.DonneeModifiee.TermeProduit;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementCondiId:
                    donnee = NomencConsoEnum.DonneeModifiee.Condi;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementNomencItemId:
                    donnee = NomencConsoEnum.DonneeModifiee.Nomenc;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementQuantiteNomencItem:
                    donnee = NomencConsoEnum.DonneeModifiee.Qt;
                    break;
                case NomencConsoEnum.DonneeModifiee.ChangementClientId:
                    donnee = NomencConsoEnum.DonneeModifiee.Colle;
                    break;
            }
            NotifierDonneeModifiee(ligneEnCoursId, donnee, societeId, depotId, miseBtDetailId, produitId, condiId, nomenclatureId,
                capsuleId, capsuleLotId, clientId, qte.GetValueOrDefault());
        }
    }
}
