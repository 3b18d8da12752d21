/*
 * Reads and writes salesperson rows in GCGestCom.Vendeur, removes their VendeurCommentaire rows,
 * and checks whether a salesperson appears on a GCGestCom.DocumentAttente row. Every statement is
 * scoped to the domain from GCService.RenvoyerDomaine. Each public method pairs a BusinessResult
 * with a GCDataAccessSession, runs one statement and calls Complete only while the result is
 * successful. Insert and update are separate methods, so the caller must choose the one that fits
 * whether the row already exists. The entity's Inutilisable flag is stored inverted in Actif, and
 * both loaders map Visibilite and Inutilisable the same way.
 */
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Accès aux données des vendeurs
    /// </summary>
    public static class VendeurDAL
    {
        /// <summary>
        /// Renvoyer une liste des vendeurs vérifiant des critères de filtre (inutilisable, visibilité)
        /// </summary>
        /// <param name="filtre">Filtre de la liste de vendeurs (inutilisable, non visible))</param>
        /// <returns>Résultat métier contenant la liste des vendeurs</returns>
        public static BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurs(TiersFiltre filtre)
        {
            BusinessResult<IEnumerable<Vendeur>> result = new BusinessResult<IEnumerable<Vendeur>>();
            IList<Vendeur> listeVendeurs = new List<Vendeur>();

            StringBuilder sRequete = new StringBuilder();
            sRequete.Append("SELECT Ve.Id, Ve.Code, Ve.VisibleDansLesListes, Ve.Actif ");
            sRequete.Append("FROM GCGestCom.Vendeur Ve ");
            sRequete.Append("WHERE Ve.DomaineId = @DOMAINEID ");

            if (filtre != null)
            {
                // The extra WHERE text is assembled by hand. A leading "AND" is written only when
                // at least one filter flag is false, and a second "AND" joins the two clauses only
                // when both are false. Example: PrendreInutilisables = false and
                // PrendreNonVisibles = false gives "AND Ve.Actif = @ACTIF AND
                // Ve.VisibleDansLesListes = @VISIBLE". PrendreInutilisables = true and
                // PrendreNonVisibles = false gives "AND Ve.VisibleDansLesListes = @VISIBLE".
                if (!filtre.PrendreInutilisables || !filtre.PrendreNonVisibles)
                {
                    sRequete.Append("AND ");

                    if (!filtre.PrendreInutilisables)
                    {
                        sRequete.Append(" Ve.Actif = @ACTIF ");

                        if (!filtre.PrendreNonVisibles)
                        {
                            sRequete.Append("AND ");
                        }
                    }

                    if (!filtre.PrendreNonVisibles)
                    {
                        sRequete.Append("Ve.VisibleDansLesListes = @VISIBLE ");
                    }
                }
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Parameters are set under the same conditions that added their clauses. Each
                    // value is the negation of a flag already known to be false, so @ACTIF and
                    // @VISIBLE are true whenever they are present.
                    if (filtre != null)
                    {
                        if (!filtre.PrendreInutilisables)
                        {
                            cmd.SetParam("ACTIF", !filtre.PrendreInutilisables);
                        }

                        if (!filtre.PrendreNonVisibles)
                        {
                            cmd.SetParam("VISIBLE", !filtre.PrendreNonVisibles);
                        }
                    }

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Every returned row becomes one Vendeur with only Id, Code, Visibilite
                        // and Inutilisable filled in.
                        while (reader.Read())
                        {
                            Vendeur vendeur = new Vendeur();
                            vendeur.Id = DataReaderHelper.GetGuidValue(reader, "Id");
                            vendeur.Code = DataReaderHelper.GetStringValue(reader, "Code");
                            // The third GetValue argument is a fallback passed to the helper: true
                            // for visibility and false for Actif. A row whose Actif value falls
                            // back therefore ends up Inutilisable.
                            vendeur.Visibilite = DataReaderHelper.GetValue<bool>(reader, "VisibleDansLesListes", true);
                            vendeur.Inutilisable = !DataReaderHelper.GetValue<bool>(reader, "Actif", false);
                            listeVendeurs.Add(vendeur);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            // Value is assigned after the session is disposed, whatever IsSuccess says, so callers
            // receive the list even when the load failed.
            result.Value = listeVendeurs;
            return result;
        }

        /// <summary>
        /// Renvoyer un Vendeur grâce à son identifiant GUID
        /// </summary>
        /// <param name="tiersId">GUID de l'id du tiers</param>
        /// <returns>Résultat métier contenant le vendeur s'il existe</returns>
        public static BusinessResult<Vendeur> ChargerVendeur(Guid tiersId)
        {
            BusinessResult<Vendeur> result = new BusinessResult<Vendeur>();
            // Value starts as null and stays null when no row matches the id in the domain.
            result.Value = null;

            StringBuilder sRequete = new StringBuilder();
            sRequete.Append("SELECT Ve.Id, Ve.Code, Ve.VisibleDansLesListes, Ve.Actif ");
            sRequete.Append("FROM GCGestCom.Vendeur Ve ");
            // The WHERE clause uses unqualified column names while the SELECT uses the Ve alias;
            // both refer to the one Vendeur table.
            sRequete.Append("WHERE DomaineId = @DOMAINEID AND Id = @TiersId");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("TiersId", tiersId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, and it is mapped with the same fallbacks as
                        // the list loader.
                        if (reader.Read())
                        {
                            result.Value = new Vendeur();
                            result.Value.Id = DataReaderHelper.GetGuidValue(reader, "Id");
                            result.Value.Code = DataReaderHelper.GetStringValue(reader, "Code");
                            result.Value.Visibilite = DataReaderHelper.GetValue<bool>(reader, "VisibleDansLesListes", true);
                            result.Value.Inutilisable = !DataReaderHelper.GetValue<bool>(reader, "Actif", false);
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter un vendeur dans la base
        /// </summary>
        /// <param name="vendeur">Vendeur à ajouter</param>
        /// <returns>Résultat métier de l'ajout</returns>
        public static BusinessResult AjouterVendeur(Vendeur vendeur)
        {
            BusinessResult result = new BusinessResult();

            StringBuilder sRequete = new StringBuilder();
            // A plain INSERT with no existence check. The Id comes from the entity and the domain
            // from the service.
            sRequete.Append("INSERT INTO GCGestCom.Vendeur(DomaineId, Id, Code, VisibleDansLesListes, Actif)");
            sRequete.Append("VALUES (@DomaineId, @Id, @Code, @VisibleDansLesListes, @Actif)");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("Id", vendeur.Id);
                    cmd.SetParam("Code", vendeur.Code);
                    cmd.SetParam("VisibleDansLesListes", vendeur.Visibilite);
                    // Actif is written as the inverse of Inutilisable, so Inutilisable = false
                    // stores Actif = 1.
                    cmd.SetParam("Actif", !vendeur.Inutilisable);
                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Modifier un vendeur dans la base
        /// </summary>
        /// <param name="vendeur">Vendeur à modifier</param>
        /// <returns>Résultat métier de la modification</returns>
        public static BusinessResult ModifierVendeur(Vendeur vendeur)
        {
            BusinessResult result = new BusinessResult();

            StringBuilder sRequete = new StringBuilder();
            // DomaineId is set to the same value it is matched on in the WHERE clause, so the
            // row's domain never changes through this update.
            sRequete.Append("UPDATE GCGestCom.Vendeur SET DomaineId = @DomaineId, Code = @Code, VisibleDansLesListes = @VisibleDansLesListes, Actif = @Actif ");
            sRequete.Append("WHERE DomaineId = @DomaineId AND Id = @Id");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // The row key is taken from vendeur.PersonnePhysique.Id, so PersonnePhysique
                    // must be set on the entity before this call.
                    cmd.SetParam("Id", vendeur.PersonnePhysique.Id);
                    cmd.SetParam("Code", vendeur.Code);
                    cmd.SetParam("VisibleDansLesListes", vendeur.Visibilite);
                    cmd.SetParam("Actif", !vendeur.Inutilisable);
                    cmd.ExecuteNonQuery();

                    cmd.Parameters.Clear();
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Supprimer un vendeur en Base depuis son identifiant
        /// </summary>
        /// <param name="tiersId">GUID de l'id du tiers</param>
        /// <returns>Résultat métier s'il y a eu une erreur pendant la suppression</returns>
        public static BusinessResult SupprimerVendeur(Guid tiersId)
        {
            BusinessResult result = new BusinessResult();
                   
            StringBuilder sRequete = new StringBuilder();
            sRequete.Append("DELETE FROM GCGestCom.Vendeur ");
            sRequete.Append("WHERE DomaineId = @DomaineId AND Id = @TiersId");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                // The delete command is wrapped in a GCDataAccessSessionDelete built from the
                // schema, the Vendeur table and the id, and the wrapper is disposed before the
                // command. Comment rows are not removed here; SupprimerCommentaireVendeur is a
                // separate call.
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Vendeur, tiersId))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("TiersId", tiersId);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Supprimer le commentaire du vendeur depuis son identifiant
        /// </summary>
        /// <param name="vendeurId">Identifiant du vendeur</param>
        /// <returns>Résultat métier s'il y a eu une erreur pendant la suppression du commentaire</returns>
        public static BusinessResult SupprimerCommentaireVendeur(Guid vendeurId)
        {
            BusinessResult result = new BusinessResult();

            StringBuilder sRequete = new StringBuilder();
            // Removes all comment rows for the salesperson in the current domain. The affected row
            // count is not checked, so matching no rows is not an error.
            sRequete.Append("DELETE FROM GCGestCom.VendeurCommentaire ");
            sRequete.Append("WHERE DomaineId = @DomaineId AND VendeurId = @VendeurId");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Vendeur, vendeurId))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("VendeurId", vendeurId);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Renvoyer poru un vendeur si il est présent dans un document en attente
        /// </summary>
        /// <param name="vendeur">Vendeur en paramètre</param>
        /// <returns>Résultat métier avec un booléan pour savoir si le vendeur est dans un document en attente</returns>
        public static BusinessResult<bool> EstSurTicketEnAttente(Vendeur vendeur)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            // Starts as false; only an existing DocumentAttente row for this salesperson in the
            // domain turns it true.
            result.Value = false;

            StringBuilder sRequete = new StringBuilder();
            sRequete.Append("SELECT Id FROM GCGestCom.DocumentAttente ");
            sRequete.Append("WHERE DomaineId = @DomaineId AND VendeurId = @VendeurId");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sRequete.ToString()))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    // The lookup uses vendeur.Id, so the entity passed in must carry its Id.
                    cmd.SetParam("VendeurId", vendeur.Id);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // A single row is enough to answer the question, so no further rows are
                        // read.
                        if (reader.Read())
                        {
                            result.Value = true;
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Modifier l'utilisabilité du vendeur
        /// </summary>
        /// <param name="idVendeur">GUID de l'id du vendeur</param>
        /// <param name="inutilisable">Booléan utilisé pour préciser l'utilisabilité dun vendeur</param>
        /// <returns>Résultat métier de la modification du vendeur</returns>
        internal static BusinessResult ModifierUtilisabiliteVendeur(Guid idVendeur, bool inutilisable)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(VendeurDAL)))
            {
                // The helper below returns the command with all its parameters set, and this using
                // block disposes it.
                using (DataAccessCommand cmd = ObtenirCommandPourModifierUtilisabiliteVendeur(idVendeur, inutilisable, session))
                {
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Obtenir la commande pour modifier l'utilisabilité du vendeur
        /// </summary>
        /// <param name="idVendeur">Identifiant du vendeur</param>
        /// <param name="inutilisable">Utilisabilité du vendeur</param>
        /// <param name="session">Session de connexion a la base</param>
        /// <returns>Commande pour modifier l'utilisabilité du vendeur</returns>
        private static DataAccessCommand ObtenirCommandPourModifierUtilisabiliteVendeur(Guid idVendeur, bool inutilisable, GCDataAccessSession session)
        {
            // Only Actif changes; Code and visibility keep their stored values. Example:
            // inutilisable = true writes Actif = 0, and inutilisable = false writes Actif = 1.
            DataAccessCommand cmd = session.CreateSqlCommand("UPDATE GCGestCom.Vendeur SET Actif = @Actif WHERE DomaineId = @DomaineId AND Id = @Id");
            cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
            cmd.SetParam("Id", idVendeur);
            cmd.SetParam("Actif", !inutilisable);

            return cmd;
        }
    }
}
