// Missing from the first commit, written from its callers (part 014 InventaireServices): the end-of-season inventory of the
// excise accounts (GCComptaMat.InventaireFinCpg and its lines GCComptaMat.InventaireFinCpgDetail, which ProduitDAL updates),
// one column per member of the entities.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class InventaireFinCpgService
    {
        private static readonly string[] ColonnesEntete = { "Id", "DtSysteme", "PieceReference", "DtReference", "Annule" };

        private static readonly string[] ColonnesDetail =
        {
            "Id", "InventaireFinCpgId", "ProduitId", "VinAlcId", "MillesimeId", "CampagneId", "DRMId", "TypeContenantId", "DetentionDroitId",
            "EtatFiscalLogeId", "EntrFiscId", "Dt", "Centilisation", "Volume", "Quantite", "Degre", "CompteurDouane"
        };

        /// <summary>Writes the inventory (a new id when empty) and its lines, each carrying the inventory's id.</summary>
        public void SauverInventaireFinCpg(InventaireFinCpg inventaireFinCpg, ref BusinessResult businessResult)
        {
            Requires.NotNull(inventaireFinCpg, nameof(inventaireFinCpg));
            businessResult = new BusinessResult();
            if (inventaireFinCpg.Id == Guid.Empty)
            {
                inventaireFinCpg.Id = Guid.NewGuid();
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(InventaireFinCpgService)))
            {
                ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.InventaireFinCpg", inventaireFinCpg, ColonnesEntete);
                foreach (InventaireFinCpgDetail detail in inventaireFinCpg.Details ?? Enumerable.Empty<InventaireFinCpgDetail>())
                {
                    detail.InventaireFinCpgId = inventaireFinCpg.Id;
                    if (detail.Id == Guid.Empty)
                    {
                        detail.Id = Guid.NewGuid();
                    }
                    ComptaMatLectureEcriture.Inserer(session, "GCComptaMat.InventaireFinCpgDetail", detail, ColonnesDetail);
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        "UPDATE GCComptaMat.InventaireFinCpgDetail SET TypeCommercialisationId = @TYPECOMMERCIALISATIONID WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", detail.Id);
                        command.SetParam("TYPECOMMERCIALISATIONID", EnumHelper.GetDataValue(detail.TypeCommercialisationId));
                        command.ExecuteNonQuery();
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>Deletes the inventory and its lines.</summary>
        public void SupprimerInventaireFinCpg(Guid inventaireFinCpgId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(InventaireFinCpgService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "DELETE FROM GCComptaMat.InventaireFinCpgDetail WHERE DomaineId = @DOMAINEID AND InventaireFinCpgId = @ID; "
                    + "DELETE FROM GCComptaMat.InventaireFinCpg WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", inventaireFinCpgId);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
    }
}
