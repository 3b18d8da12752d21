/*
 * Reads and writes the rows of the current domain's collaborator function table. Both loaders run
 * a SELECT inside a GCDataAccessSession and map each row through one shared reader-to-object
 * method. The save entry point applies deletions, then insertions, then updates, each through a
 * helper that opens its own session and returns a BusinessResult that is merged into the caller's.
 * Every query filters or stamps rows with GCService.RenvoyerDomaine(), so each call only reads or
 * changes rows of that domain. A session is completed only when its result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Extensions;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    internal class FonctionCollaborateurDAL
    {
        /// <summary>
        /// Loads every function of the current domain. Rows are collected into a local list that is
        /// assigned to result.Value after the session is closed, so the value is an empty list, not
        /// null, when the domain has no rows.
        /// </summary>
        internal static BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerFonctionsCollaborateur()
        {
            var result = new BusinessResult<IEnumerable<FonctionCollaborateur>>();
            var fonctionCollaborateur = new List<FonctionCollaborateur>();

            using (var session = new GCDataAccessSession(result, typeof(CollaborateurGCDal)))
            {
                using (var command = ObtenirCommandPourSelectionnerFonctionsCollaborateur(session))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is mapped by column name, so the order of columns in the
                            // SELECT does not matter, only their names.
                            fonctionCollaborateur.Add(ObtenirFonctionCollaborateurDepuisReader(reader));
                        }
                    }
                }

                // Completing only on success lets the session end without Complete when the read
                // reported an error.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            result.Value = fonctionCollaborateur;
            return result;
        }

        /// <summary>
        /// The returned command is not disposed here. The caller's using block owns it, and it must
        /// be used while the session that created it is still open.
        /// </summary>
        private static DataAccessCommand ObtenirCommandPourSelectionnerFonctionsCollaborateur(GCDataAccessSession session)
        {
            const string query = "SELECT Id,Code,Libelle,RespTravaux FROM GCGestCom.FonctionCollaborateur WHERE DomaineId = @DomaineId";
            var command = session.CreateSqlCommand(query);
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            return command;
        }

        /// <summary>
        /// Loads one function by Id in the current domain. Value stays null when no row matches, so
        /// callers must test it as well as IsSuccess. Only the first row read is mapped.
        /// </summary>
        public static BusinessResult<FonctionCollaborateur> ChargerFonctionsCollaborateurParId(Guid id)
        {
            var result = new BusinessResult<FonctionCollaborateur>();
            result.Value = null;

            using (var session = new GCDataAccessSession(result, typeof(FonctionCollaborateurDAL)))
            {
                const string query = "SELECT Id,Code,Libelle,RespTravaux FROM GCGestCom.FonctionCollaborateur WHERE DomaineId = @DomaineId AND Id = @Id";
                using (var command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("Id", id);

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            result.Value = ObtenirFonctionCollaborateurDepuisReader(dataReader);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// The column names read here must match the SELECT lists of both loaders. Adding a column
        /// to the object means adding it to both queries.
        /// </summary>
        private static FonctionCollaborateur ObtenirFonctionCollaborateurDepuisReader(DataAccessReaderResult dataReader)
        {
            return new FonctionCollaborateur
                       {
                           Code = dataReader.GetStringValue("Code"),
                           Id = dataReader.GetGuidValue("Id"),
                           Libelle = dataReader.GetStringValue("Libelle"),
                           ResponsableTravaux = dataReader.GetValue<bool>("RespTravaux")
                       };
        }

        /// <summary>
        /// Applies a batch of changes in a fixed order: all deletions, then additions, then
        /// modifications. Before each item the merged result is checked. After a failure, the next
        /// item returns at once from inside the using block, so the session is disposed without
        /// Complete. Example: with deletions A and B where A fails, B is skipped and no addition or
        /// modification runs. If A were the only item in all three collections, the loops would end
        /// and the check before Complete would skip it.
        /// </summary>
        internal static BusinessResult EnregistrerFonctionsCollaborateur(IEnumerable<FonctionCollaborateur> fonctionsAjoutees, IEnumerable<FonctionCollaborateur> fonctionsModifiees, IEnumerable<Guid> idsFonctionsSupprimees)
        {
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(CollaborateurGCDal)))
            {
                foreach (var idFonctionSupprimee in idsFonctionsSupprimees)
                {
                    if (result.IsSuccess)
                    { 
                        result.Merge(SupprimerFonction(idFonctionSupprimee));
                    }
                    else
                    {
                        return result;
                    }
                }

                foreach (var fonctionAjoutee in fonctionsAjoutees)
                {
                    if (result.IsSuccess)
                    { 
                        result.Merge(AjouterFonction(fonctionAjoutee));
                    }
                    else
                    {
                        return result;
                    }
                }

                foreach (var fonctionModifiee in fonctionsModifiees)
                {
                    if (result.IsSuccess)
                    {
                        result.Merge(ModifierFonction(fonctionModifiee));
                    }
                    else
                    {
                        return result;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes one function by Id, scoped to the current domain, in a session of its own whose
        /// outcome the caller merges.
        /// </summary>
        private static BusinessResult SupprimerFonction(Guid idFonctionSupprime)
        {
            var result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(FonctionCollaborateurDAL)))
            {
                using (var command = ObtenirCommandSupprimerFonction(idFonctionSupprime, session))
                {
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        private static DataAccessCommand ObtenirCommandSupprimerFonction(Guid idFonctionSupprime, GCDataAccessSession session)
        {
            const string requete = "DELETE FROM GCGestCom.FonctionCollaborateur WHERE DomaineId = @DomaineId AND Id = @Id";
            var command = session.CreateSqlCommand(requete);
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", idFonctionSupprime);
            return command;
        }

        /// <summary>
        /// Inserts one function with the Id carried by the object; no Id is generated here.
        /// </summary>
        private static BusinessResult AjouterFonction(FonctionCollaborateur fonctionAjoutee)
        {
            var result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(FonctionCollaborateurDAL)))
            {
                using (var command = ObtenirCommandAjouterFonction(fonctionAjoutee, session))
                {
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        private static DataAccessCommand ObtenirCommandAjouterFonction(FonctionCollaborateur fonctionAjoutee, GCDataAccessSession session)
        {
            const string requete = "INSERT INTO GCGestCom.FonctionCollaborateur (DomaineId, Id, Code, Libelle, RespTravaux) VALUES (@DomaineId, @Id, @Code, @Libelle, @RespTravaux)";
            var command = session.CreateSqlCommand(requete);
            SetParametersFonction(fonctionAjoutee, command);
            return command;
        }

        /// <summary>
        /// Shared by insert and update. For the update, DomaineId and Id only feed the WHERE
        /// clause, so an update never changes a function's Id or domain.
        /// </summary>
        private static void SetParametersFonction(FonctionCollaborateur fonction, DataAccessCommand command)
        {
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", fonction.Id);
            command.SetParam("@Code", fonction.Code);
            command.SetParam("@Libelle", fonction.Libelle);
            command.SetParam("@RespTravaux", fonction.ResponsableTravaux);
        }

        private static BusinessResult ModifierFonction(FonctionCollaborateur fonctionModifiee)
        {
            var result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(FonctionCollaborateurDAL)))
            {
                using (var command = ObtenirCommandModifierFonction(fonctionModifiee, session))
                {
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// The UPDATE matches on DomaineId and Id. A function whose Id is not in the domain updates
        /// no row, and the affected-row count is not checked here.
        /// </summary>
        private static DataAccessCommand ObtenirCommandModifierFonction(FonctionCollaborateur fonctionModifiee, GCDataAccessSession session)
        {
            const string requete = "UPDATE GCGestCom.FonctionCollaborateur SET Code = @Code ,Libelle = @Libelle ,RespTravaux = @RespTravaux WHERE DomaineId = @DomaineId AND Id = @Id ";
            var command = session.CreateSqlCommand(requete);
            SetParametersFonction(fonctionModifiee, command);
            return command;
        }
    }
}
