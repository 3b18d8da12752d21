// Missing from the first commit, written from its caller (part 014 RegulActivationDRMDematAlcoolService): saving the regional
// settings of a bonded warehouse in the caller's session (its declaration settings GCComptaMat.ParamEntrFisc, linked by
// EntrFisc.ParamEntrFiscId; the warehouse; the domain counters GCComptaMat.ParamDomaine; a personal regional setting
// GCComptaMat.ParamRegion), columns as the DALs beside read them; a switch of the electronic DRM is journalled (DematDRM).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public static class ParamGenerauxComptaMatService
    {
        public static void Sauver(EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, ParamDomaine paramDomaine, ParamRegion paramRegion, List<TreatmentReport> listeTreatmentReport, ContexteJournal contexteJournal, out BusinessResult businessResult)
        {
            Requires.NotNull(entrFisc, nameof(entrFisc));
            Requires.NotNull(paramEntrFisc, nameof(paramEntrFisc));
            businessResult = new BusinessResult();
            ParamEntrFisc paramEnBase = ParamEntrFiscDAL.ChargerParamEntrFiscParEntrFiscId(entrFisc.Id, businessResult);
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamGenerauxComptaMatService)))
            {
                bool existe = paramEnBase != null && paramEnBase.Id == paramEntrFisc.Id;
                if (paramEntrFisc.Id == Guid.Empty)
                {
                    paramEntrFisc.Id = Guid.NewGuid();
                }
                ParamEntrFiscDAL.Ecrire(session, paramEntrFisc, existe);
                entrFisc.ParamEntrFiscId = paramEntrFisc.Id;
                entrFisc.ParamRegionId = paramRegion?.Id ?? entrFisc.ParamRegionId;
                EntrFiscDAL.Ecrire(session, entrFisc, true);
                if (paramDomaine != null)
                {
                    Executer(session, "UPDATE GCComptaMat.ParamDomaine SET CptDAAPrevalide = @CPTDAAPREVALIDE, CptDSAPrevalide = @CPTDSAPREVALIDE,"
                        + " CptTitreEmpreinte = @CPTTITREEMPREINTE WHERE DomaineId = @DOMAINEID AND Id = @ID", paramDomaine.Id,
                        new Dictionary<string, object> { { "CPTDAAPREVALIDE", paramDomaine.CptDAAPrevalide }, { "CPTDSAPREVALIDE", paramDomaine.CptDSAPrevalide }, { "CPTTITREEMPREINTE", paramDomaine.CptTitreEmpreinte } });
                }
                if (paramRegion != null && !paramRegion.EstParamRegionLanlavik)
                {
                    Executer(session, "UPDATE GCComptaMat.ParamRegion SET LibelleParamRegion = @LIBELLEPARAMREGION, LibelleRegion = @LIBELLEREGION, ForceParametres = @FORCEPARAMETRES,"
                        + " ModePaieCapsId = @MODEPAIECAPSID, InscrPertesComptaMatId = @INSCRPERTESCOMPTAMATID WHERE Id = @ID", paramRegion.Id,
                        new Dictionary<string, object>
                        {
                            { "LIBELLEPARAMREGION", paramRegion.LibelleParamRegion }, { "LIBELLEREGION", paramRegion.LibelleRegion }, { "FORCEPARAMETRES", paramRegion.ForceParametres },
                            { "MODEPAIECAPSID", EnumHelper.GetDataValue(paramRegion.ModePaieCaps) }, { "INSCRPERTESCOMPTAMATID", EnumHelper.GetDataValue(paramRegion.InscrPertesComptaMat) }
                        });
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (businessResult.IsSuccess && contexteJournal != null && listeTreatmentReport != null && (paramEnBase?.EstDematDRM ?? false) != paramEntrFisc.EstDematDRM)
            {
                listeTreatmentReport.Add(JournalRules.CreerEvenementJournal(contexteJournal, entrFisc.NrAccise, paramEntrFisc.EstDematDRM.ToString(), CommonCst.GCTreatmentTypeEnum.DematDRM));
            }
        }

        private static void Executer(DataAccessSession session, string sql, object id, Dictionary<string, object> valeurs)
        {
            using (DataAccessCommand command = session.CreateSqlCommand(sql))
            {
                if (sql.Contains("@DOMAINEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                }
                command.SetParam("ID", id);
                foreach (KeyValuePair<string, object> valeur in valeurs)
                {
                    command.SetParam(valeur.Key, valeur.Value);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// UPDATE (existe) or INSERT of the named members of a parameter entity, each in its column as LectureParametre reads it
        /// (an enum member as its code in name + "Id"); members of another kind (entities) are not columns.
        /// </summary>
        internal static void Ecrire(DataAccessSession session, string table, object entite, IEnumerable<string> proprietes, bool existe)
        {
            var colonnes = new Dictionary<string, object>();
            foreach (string nom in proprietes.Where(p => p != "Id"))
            {
                PropertyInfo propriete = entite.GetType().GetProperty(nom);
                Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
                object valeur = propriete.GetValue(entite);
                if (type.IsEnum)
                {
                    colonnes.Add(nom + "Id", valeur == null ? null : EnumHelper.GetDataValue(valeur));
                }
                else if (type.IsValueType || type == typeof(string))
                {
                    colonnes.Add(nom, valeur);
                }
            }
            string sql = existe
                ? "UPDATE " + table + " SET " + string.Join(", ", colonnes.Keys.Select(c => c + " = @" + c.ToUpperInvariant())) + " WHERE DomaineId = @DOMAINEID AND Id = @ID"
                : "INSERT INTO " + table + " (DomaineId, Id, " + string.Join(", ", colonnes.Keys) + ") VALUES (@DOMAINEID, @ID, " + string.Join(", ", colonnes.Keys.Select(c => "@" + c.ToUpperInvariant())) + ")";
            Executer(session, sql, entite.GetType().GetProperty("Id").GetValue(entite), colonnes.ToDictionary(c => c.Key.ToUpperInvariant(), c => c.Value));
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    using Lanlavik.Data.SqlClient;

    public static partial class ParamEntrFiscDAL
    {
        internal static void Ecrire(DataAccessSession session, ParamEntrFisc paramEntrFisc, bool existe)
        {
            ParamGenerauxComptaMatService.Ecrire(session, "GCComptaMat.ParamEntrFisc", paramEntrFisc, Proprietes, existe);
        }
    }
}
