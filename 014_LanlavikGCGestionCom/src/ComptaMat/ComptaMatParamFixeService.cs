// Missing from the first commit, written from the contract's callers (part 015's assistance screens): the changes made to
// the capsules, which are rows of GCGestCom.Produit of the capsule product type (TypeCapsuleId, EstBib, as ProduitDAL reads
// them), in the server's domain, in one session committed only when every row was changed.
// Chosen (no file shows them): the bag-in-box/bottle switch changes the capsule's EstBib, and only while the capsule still has
// the type, colour and volume that the caller read (else nothing is changed and the change is refused); the packaging chosen
// (conditionnementId) is checked by the caller against the capsule and is not stored by the switch. The type change applies to
// the capsules of the codes given that still have the origin type.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class ComptaMatParamFixeService : ServiceBase, IComptaMatParamFixeService
    {
        public BusinessResult ChangerBibBtCapsule(Guid capsuleId, ParametreCst.TypeCapsuleEnum typeCapsule, string couleurCapsuleId, decimal volume, Guid? conditionnementId, bool enBouteille)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ComptaMatParamFixeService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.Produit SET EstBib = @ESTBIB"
                    + " WHERE DomaineId = @DOMAINEID AND Id = @ID AND TypeProduitId = @TYPEPRODUITID AND TypeCapsuleId = @TYPECAPSULE"
                    + " AND ISNULL(CouleurCapsuleId, '') = @COULEURCAPSULEID AND ISNULL(Volume, 0) = @VOLUME"))
                {
                    command.SetParam("ESTBIB", !enBouteille);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", capsuleId);
                    command.SetParam("TYPEPRODUITID", ProduitCst.TypeProduit.CAPSULE);
                    command.SetParam("TYPECAPSULE", typeCapsule.GetDataValue());
                    command.SetParam("COULEURCAPSULEID", couleurCapsuleId ?? string.Empty);
                    command.SetParam("VOLUME", volume);
                    DataAccessCommandResult modification = command.ExecuteNonQuery();
                    if (result.IsSuccess && modification.CommandResult != 1)
                    {
                        result.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeSupprimee, BusinessErrorResCommon.ErreursCommunes.DonneeSupprimee);
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        public BusinessResult ChangerTypeCapsule(ParametreCst.TypeCapsuleEnum typeCapsuleOrigine, List<string> codesCapsules, ParametreCst.TypeCapsuleEnum typeCapsuleDestination)
        {
            BusinessResult result = new BusinessResult();
            if (codesCapsules == null || codesCapsules.Count == 0)
            {
                return result;
            }
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ComptaMatParamFixeService)))
            {
                foreach (string code in codesCapsules)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.Produit SET TypeCapsuleId = @TYPEDESTINATION"
                        + " WHERE DomaineId = @DOMAINEID AND Code = @CODE AND TypeProduitId = @TYPEPRODUITID AND TypeCapsuleId = @TYPEORIGINE"))
                    {
                        command.SetParam("TYPEDESTINATION", typeCapsuleDestination.GetDataValue());
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CODE", code);
                        command.SetParam("TYPEPRODUITID", ProduitCst.TypeProduit.CAPSULE);
                        command.SetParam("TYPEORIGINE", typeCapsuleOrigine.GetDataValue());
                        command.ExecuteNonQuery();
                    }
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
    }
}
