/*
 * Turns lists of business codes into lists of Guid identifiers for several reference tables, by
 * joining each table against a table-valued parameter of codes scoped by domain. A private generic
 * method builds the query from a table name, id column and code column, and the one-line wrappers
 * fix those names for each entity. A separate method handles commercial action periods keyed by
 * integer action numbers through a two-table join. Each method opens its own session, completes it
 * only while the result is still successful, and returns the ids in a BusinessResult.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Constantes;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;


namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// DAL pour les fournisseurs.
    /// </summary>
    public static class TravauxClientFournisseurDAL
    {
        /// <summary>
        /// Méthode permettant de charger la liste des Id dont le code est soit le code Id client = code
        /// </summary>        
        private static BusinessResult<List<Guid>> ChargerListeIdParListeCode(string[] listeCode, string nomTable, string nomChampId, string nomChampCode)
        {
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            // Capacity is only a hint: codes with no row in their domain add nothing, so the list
            // can be shorter than the input, and its order follows the query since there is no
            // ORDER BY.
            List<Guid> listeId = new List<Guid>(listeCode.Length);

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(TravauxClientFournisseurDAL)))
            {
                // With the client wrapper this gives "SELECT TiersId id FROM CFGIP.Client t INNER
                // JOIN @tCode tCode ON tCode.Value = t.Code AND tCode.DomainId = t.DomaineId". The
                // id column is aliased "id" so the reader below can use one name for every table.
                string requete = string.Format(CultureInfo.InvariantCulture, "SELECT {1} id FROM {0} t INNER JOIN @tCode tCode ON tCode.Value = t.{2} AND tCode.DomainId = t.DomaineId"
                                             , nomTable, nomChampId, nomChampCode);
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    // The parameter name "tCode" must match @tCode in the query, and each code is
                    // matched only inside its own domain through DomainId.
                    DataAccessTableParameterDomainString parametreTable = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeCode, "tCode");

                    commande.SetParam(parametreTable);

                    using (DataAccessReaderResult dr = commande.ExecuteReader())
                    {
                        while (dr.Read())
                        {

                            listeId.Add(dr.GetGuidValue("id"));


                        }
                    }

                    // If the session recorded a failure during the read, Value is left unset and
                    // the caller should check IsSuccess.
                    if (resultat.IsSuccess)
                    {
                        resultat.Value = listeId;
                    }
                }
                // Completion is skipped on failure, so a failed read leaves the session
                // uncompleted when it is disposed.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

            }
            return resultat;
        }

        internal static BusinessResult<List<Guid>> ChargerListeActionCommercialePeriodeIdParListeCode(IEnumerable<int> listeCode)
        {
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            List<Guid> listeId = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(TravauxClientFournisseurDAL)))
            {
                // A code matches an action's NumeroActionCommerciale, and every period of that
                // action is returned, so one code can yield several ids.
                string requete = @"SELECT acp.Id FROM GCGestCom.ActionCommercialePeriode acp INNER JOIN GCGestCom.ActionCommerciale ac ON ac.DomaineId = acp.DomaineId AND ac.Id = acp.GRCActionCommercialeId INNER JOIN @tCode tCode ON tCode.Value = ac.NumeroActionCommerciale AND tCode.DomainId = ac.DomaineId";
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    DataAccessTableParameterDomainInt parametreTable = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainInt(listeCode, "tCode");

                    commande.SetParam(parametreTable);

                    using (DataAccessReaderResult dr = commande.ExecuteReader())
                    {
                        while (dr.Read())
                        {

                            // The column is read as "Id", matching acp.Id, since this query has no
                            // alias.
                            listeId.Add(dr.GetGuidValue("Id"));


                        }
                    }

                    if (resultat.IsSuccess)
                    {
                        resultat.Value = listeId;
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

            }
            return resultat;
        }

        internal static BusinessResult<List<Guid>> ChargerListeRepresentantIdParListeCode(string[] v)
        {
            // Each wrapper only fixes the table, id column and code column, and the input array
            // goes to the generic query unchanged.
            return ChargerListeIdParListeCode(v, "GCGestCom.Representant", "Id", "Code");
        }


        internal static BusinessResult<List<Guid>> ChargerListeClientIdParListeCode(string[] v)
        {
            // Clients are identified by their TiersId column rather than an Id column.
            return ChargerListeIdParListeCode(v, "CFGIP.Client", "TiersId", "Code");
        }

        internal static BusinessResult<List<Guid>> ChargerListeFamilleIdParListeCode(string[] v)
        {
            return ChargerListeIdParListeCode(v, "GCGestCom.FamilleTiers", "Id", "Code");
        }


        internal static BusinessResult<List<Guid>> ChargerListeEntrepriseIdParListeCode(string[] v)
        {
            return ChargerListeIdParListeCode(v, "Commun.Societe", "Id", "Code");
        }

        internal static BusinessResult<List<Guid>> ChargerListeProfilCommercialIdParListeCode(string[] v)
        {
            return ChargerListeIdParListeCode(v, "GCGestCom.ProfilCommercial", "Id", "Code");
        }

        internal static BusinessResult<List<Guid>> ChargerListeFoireIdParListeCode(string[] v)
        {
            return ChargerListeIdParListeCode(v, "GCGestCom.FoireSalon", "Id", "Code");
        }

        internal static BusinessResult<List<Guid>> ChargerListeTransporteurIdParListeCode(string[] v)
        {
            return ChargerListeIdParListeCode(v, "GCGestCom.Transporteur", "Id", "Code");
        }
    }


}
