// Missing from the first commit, written from its caller (part 005's regional settings, before the electronic DRM of a tax
// warehouse is switched off) and the error it raises on a true answer (DesactivationDematImpossibleInvDouane: "un inventaire
// Douane existe"): whether the warehouse holds a customs inventory (TypeInventaire Douane), read as InventaireDAL (014) reads a
// warehouse's inventories, through their depots. The caller's comment speaks of the wines' customs and component variants: no
// file shows where an inventory line keeps those, so the check reads the inventory's type. No file shows what would stand in the
// way of switching the electronic DRM on (no caller asks it): that answers with an error saying so.
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        [OperationContract]
        BusinessResult<bool> ExisteInvIncomptatiblePourChangementEtatDemat(Guid entrFiscId, bool activationDemat);
    }

    public partial class MvtComptaMatService
    {
        /// <summary>The message of the check on switching on, which no file shows.</summary>
        internal const string ActivationNonVerifiable = "No file shows which inventories stand in the way of switching the electronic DRM on";

        public BusinessResult<bool> ExisteInvIncomptatiblePourChangementEtatDemat(Guid entrFiscId, bool activationDemat)
        {
            var resultat = new BusinessResult<bool>();
            if (activationDemat)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, ActivationNonVerifiable);
                return resultat;
            }
            using (var session = new GCDataAccessSession(resultat, typeof(MvtComptaMatService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT CASE WHEN EXISTS (SELECT 1 FROM GCGestCom.Inventaire I"
                    + " INNER JOIN GCGestCom.InventaireDepot ID ON ID.DomaineId = I.DomaineId AND ID.InventaireId = I.Id"
                    + " INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = ID.DomaineId AND DS.SocieteId = I.SocieteId AND DS.DepotId = ID.DepotId"
                    + " WHERE I.DomaineId = @DOMAINEID AND I.TypeInventaireId = @DOUANE AND DS.EntrFiscId = @ENTRFISCID) THEN 1 ELSE 0 END"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DOUANE", EnumHelper.GetDataValue(ParametreCst.TypeInventaire.Douane));
                    command.SetParam("ENTRFISCID", entrFiscId);
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt == 1;
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
