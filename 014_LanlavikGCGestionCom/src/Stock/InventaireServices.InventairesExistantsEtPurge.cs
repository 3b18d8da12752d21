/*
 * Looks up inventory data through InventaireDAL for stock and material-accounting callers: a later
 * inventory line after a given date, whether a matching inventory exists, and the numbers of
 * existing inventories. Each lookup method creates a fresh BusinessResult and passes it to its DAL
 * calls, so problems reported there reach the caller through the out parameter. The purge method
 * builds material-accounting entries for an inventory through GererEcrituresComptaMat. It hands
 * back the resulting movement only when that step succeeded and produced detail lines under a
 * reference id.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using System.Transactions;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class InventaireServices : ServiceBase, IInventaireServices
    {
        public InventaireDetail ChargerLigneInventairePosterieure(System.DateTime dt, Stock stockMvtStockDetail, System.Nullable<System.Guid> idMvtStockExclu, bool inventaireValorise, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            InventaireDetail result = null;

            // The DAL returns a nullable id, and the type pattern matches only when it has a
            // value. With no later line the method returns null without a second query. Both DAL
            // calls share one BusinessResult, so a failed load is reported in the same result as
            // the check.
            if (InventaireDAL.ExisteLigneInventairePosterieure(dt, stockMvtStockDetail, idMvtStockExclu, inventaireValorise, businessResult) is System.Guid inventaireDetailId)
            {
                result = InventaireDAL.ChargerInventaireDetail(inventaireDetailId, businessResult);
            }
            return result;
        }

        public static InventaireDetail ChargerLigneCapsuleInventairePosterieure(System.DateTime dt, MvtComptaMatDetail mvtComptaMatDetail, System.Nullable<System.Guid> idMvtComptaMatExclu, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return InventaireDAL.ChargerLigneCapsuleInventairePosterieure(dt, mvtComptaMatDetail, idMvtComptaMatExclu, businessResult);
        }

        public bool ExisteInventaire(System.Nullable<System.Guid> inventaireEnCoursId, System.Nullable<StockCst.TypeInventaireEnum> typeInventaire, System.DateTime dateInventaire, StockCst.StockTypeArticleEnum typeArticles, string detentionDroitId, System.Guid societeId, System.Collections.Generic.List<System.Guid> listeDepotsId, out BusinessResult br)
        {
            br = new BusinessResult();
            return InventaireDAL.ExisteInventaire(inventaireEnCoursId, typeInventaire, dateInventaire, typeArticles, detentionDroitId, societeId, listeDepotsId, br);
        }

        /// <summary>
        /// Retourne la liste des inventaires <paramref name="typeInventaire"/> existants a la date <paramref name="date"/>.
        /// Restreint a l'entreprise fiscale <paramref name="entrFiscId"/> si precice.
        /// </summary>
        public static BusinessResult<System.Collections.Generic.List<int>> DonnerNrInventaireExistant(System.DateTime date, System.Nullable<System.Guid> entrFiscId, System.Nullable<StockCst.TypeInventaireEnum> typeInventaire)
        {
            return InventaireDAL.DonnerNrInventaireExistant(date, entrFiscId, typeInventaire);
        }

        public static BusinessResult<MvtComptaMat> GererEcrituresComptaMatPurge(Inventaire inventaire, FournisseurInventaire fournisseurDonnees)
        {
            BusinessResult<MvtComptaMat> result = new BusinessResult<MvtComptaMat>();
            BusinessResult businessResult = new BusinessResult();

            bool isCapsuleCreee = false;
            System.Nullable<System.Guid> mvtComptaMatIdReference = null;
            System.Nullable<System.Guid> mvtComptaMatId = null;
            // Entries are generated in the Ajout context. Among the out values,
            // mvtComptaMatIdReference is the only one used below.
            MvtComptaMat mvtComptaMat = GererEcrituresComptaMat(inventaire, fournisseurDonnees, ContexteSaisieEnum.Ajout, out isCapsuleCreee, out mvtComptaMatIdReference, out mvtComptaMatId, businessResult);
            result.Merge(businessResult);
            // Value is set only when every condition holds: success, a movement, a reference id
            // that passes the GuidHelper null-or-empty check, and at least one detail line.
            // Otherwise Value keeps its default and the caller gets only the merged messages.
            if (result.IsSuccess && mvtComptaMat != null && !Lanlavik.GuidHelper.IsNullOrEmpty(mvtComptaMatIdReference) && mvtComptaMat.Details.IsNotNullOrEmpty())
            {
                // The returned movement carries the reference id, replacing whatever Id
                // GererEcrituresComptaMat assigned.
                mvtComptaMat.Id = mvtComptaMatIdReference.Value;
                result.Value = mvtComptaMat;
            }

            return result;
        }
    }
}
