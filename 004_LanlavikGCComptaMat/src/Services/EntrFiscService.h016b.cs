// Missing from the first commit, written from its caller (part 014 SaisieEntrepriseFacturanteService.SauverEntrepriseFacturante):
// the saving of an invoicing company's bonded warehouses, each with its postal address (AdresseDAL), in GCComptaMat.EntrFisc,
// one column per member as EntrFiscDAL reads them (an enum member's column is its name followed by "Id" and holds its code).
// The production municipalities, the country and the journal context are handed in too; no file shows what the save does
// with them (the municipalities are saved after it by CommuneProductionService).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class EntrFiscService
    {
        public void SauverListeEntrFisc(Guid societeId, List<EntrFisc> entrepotsFiscaux, List<CommuneProduction> communesProduction, string codePays, ContexteJournal contexteJournal, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscDAL)))
            {
                foreach (EntrFisc entrFisc in entrepotsFiscaux ?? new List<EntrFisc>())
                {
                    entrFisc.SocieteId = societeId;
                    EntrFiscDAL.Sauver(entrFisc, businessResult);
                    if (!businessResult.IsSuccess)
                    {
                        return;
                    }
                }
                session.Complete();
            }
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        /// <summary>Saves the warehouse (a new id when it has none) and its postal address.</summary>
        internal static void Sauver(EntrFisc entrFisc, BusinessResult businessResult)
        {
            if (entrFisc.Id == Guid.Empty)
            {
                entrFisc.Id = Guid.NewGuid();
            }
            if (entrFisc.AdressePostale != null)
            {
                Guid adresseId;
                AdresseDAL.Sauver(entrFisc.AdressePostale, out adresseId, businessResult);
                entrFisc.AdressePostaleId = adresseId;
                entrFisc.AdressePostale.Id = adresseId;
            }
            List<PropertyInfo> proprietes = Proprietes.Where(p => p != "Id").Select(p => typeof(EntrFisc).GetProperty(p)).ToList();
            Func<PropertyInfo, string> colonne = p => (Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType).IsEnum ? p.Name + "Id" : p.Name;
            string sql = "IF EXISTS (SELECT 1 FROM GCComptaMat.EntrFisc WHERE DomaineId = @DOMAINEID AND Id = @ID) UPDATE GCComptaMat.EntrFisc SET "
                + string.Join(", ", proprietes.Select(p => colonne(p) + " = @" + p.Name.ToUpperInvariant())) + " WHERE DomaineId = @DOMAINEID AND Id = @ID "
                + "ELSE INSERT INTO GCComptaMat.EntrFisc (DomaineId, Id, " + string.Join(", ", proprietes.Select(colonne)) + ") VALUES (@DOMAINEID, @ID, "
                + string.Join(", ", proprietes.Select(p => "@" + p.Name.ToUpperInvariant())) + ")";
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", entrFisc.Id);
                    foreach (PropertyInfo propriete in proprietes)
                    {
                        object valeur = propriete.GetValue(entrFisc);
                        command.SetParam(propriete.Name.ToUpperInvariant(), valeur is Enum ? EnumHelper.GetDataValue(valeur) : valeur);
                    }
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
