// Missing from the first commit, written from its caller (part 015's wine and alcohol family entry, which gives every bonded
// warehouse the brewery type chosen when the first beer family is saved): the warehouse written back to its row of
// GCComptaMat.EntrFisc, every member that EntrFiscDAL reads in its own column (an enum member in its name followed by "Id",
// holding the member's code). An unknown warehouse is an error (EntrFiscInexistant) and nothing is written. The journal entry
// that contexteJournal is given for is not written: no part holds the journal service.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial interface IEntrFiscService
    {
        [OperationContract]
        BusinessResult SauverEntrFisc(EntrFisc entrFisc, ContexteJournal contexteJournal);
    }

    public partial class EntrFiscService
    {
        public BusinessResult SauverEntrFisc(EntrFisc entrFisc, ContexteJournal contexteJournal)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(EntrFiscService)))
            {
                int lignes = EntrFiscDAL.Modifier(session, entrFisc);
                if (businessResult.IsSuccess && lignes == 0)
                {
                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessViolationLevel.Error,
                        BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
    }
}

namespace Lanlavik.GC.ComptaMat.Parametre.DAL
{
    public static partial class EntrFiscDAL
    {
        /// <summary>Writes every member of the warehouse but its id to its row; gives the number of rows written.</summary>
        internal static int Modifier(GCDataAccessSession session, EntrFisc entrFisc)
        {
            var affectations = new List<string>();
            var valeurs = new List<KeyValuePair<string, object>>();
            foreach (string nom in Proprietes)
            {
                if (nom == "Id")
                {
                    continue;
                }
                PropertyInfo propriete = typeof(EntrFisc).GetProperty(nom);
                Type type = Nullable.GetUnderlyingType(propriete.PropertyType) ?? propriete.PropertyType;
                object valeur = propriete.GetValue(entrFisc, null);
                string colonne = type.IsEnum ? nom + "Id" : nom;
                affectations.Add(colonne + " = @" + colonne.ToUpperInvariant());
                valeurs.Add(new KeyValuePair<string, object>(colonne.ToUpperInvariant(), type.IsEnum ? EnumHelper.GetDataValue(valeur) : valeur));
            }
            using (DataAccessCommand command = session.CreateSqlCommand("UPDATE GCComptaMat.EntrFisc SET " + string.Join(", ", affectations)
                + " WHERE DomaineId = @DOMAINEID AND Id = @ENTRFISCID"))
            {
                foreach (KeyValuePair<string, object> valeur in valeurs)
                {
                    command.SetParam(valeur.Key, valeur.Value);
                }
                command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                command.SetParam("ENTRFISCID", entrFisc.Id);
                return command.ExecuteNonQuery().CommandResult;
            }
        }
    }
}
