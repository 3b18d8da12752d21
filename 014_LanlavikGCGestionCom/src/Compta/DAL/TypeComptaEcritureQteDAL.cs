/*
 * Loads every quantity entry type from GCGestCom.TypeComptaEcritureQte, with its label resolved in
 * SQL for the client's country and language. The load method opens the session and runs the query,
 * and the mapper builds one entity per row.
 */
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Culture;
using Lanlavik.Data;
using Lanlavik.CFGIP.Common.Entities;
using Lanlavik.GC.Common.DAL;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Compta.DAL
{
    /// <summary>
    /// DAL pour les types d'écritures quantité.
    /// </summary>
    public static class TypeComptaEcritureQteDAL
    {
        /// <summary>
        /// Charge la liste des types d'écritures qté.
        /// </summary>
        /// <returns>Liste des types d'écritures qté.</returns>
        public static BusinessResult<List<TypeComptaEcritureQte>> ChargerListeTypeComptaEcritureQte()
        {
            // Value starts as an empty list and is replaced by the filled list only when the
            // result still reports success. Callers therefore get either the full list or an empty
            // one, never null or a partial list.
            BusinessResult<List<TypeComptaEcritureQte>> resultat = new BusinessResult<List<TypeComptaEcritureQte>> { Value = new List<TypeComptaEcritureQte>() };
            var liste = new List<TypeComptaEcritureQte>();
            // Commun.RenvoyerLibelle is called per row with the row's ResourceId and the client's
            // country and language, and the label comes back under the alias Lib that the mapper
            // reads. There is no WHERE clause, so every row of the table is returned regardless of
            // domain.
            const string Requete =
                @"SELECT Id, ResourceId, 
                        Commun.RenvoyerLibelle(T.ResourceId, @PAYSID, @LANGUEID) as Lib 
                 FROM GCGestCom.TypeComptaEcritureQte T";

            using (GCDataAccessSession gcSession = new GCDataAccessSession(resultat, typeof(TypeComptaEcritureQteDAL)))
            {
                using (DataAccessCommand dataAccessCommand = gcSession.CreateSqlCommand(Requete))
                {
                    // Country and language are taken from GCService at call time, so the same
                    // table can return different labels for different clients.
                    dataAccessCommand.SetParam("PaysId", GCService.RenvoyerPaysClient());
                    dataAccessCommand.SetParam("LangueId", GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult reader = dataAccessCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            liste.Add(ChargerTypeComptaEcritureQteDepuisDataReader(reader));
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    resultat.Value = liste;
                    gcSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Alimenter un objet TypeComptaEcritureQte avec des données d'un data reader.
        /// </summary>
        /// <param name="reader">Data reader.</param>
        /// <returns>Objet TypeComptaEcritureQte.</returns>
        internal static TypeComptaEcritureQte ChargerTypeComptaEcritureQteDepuisDataReader(DataAccessReaderResult reader)
        {
            // Only Id and the resolved label are copied into the entity, both read by column name
            // as strings.
            return new TypeComptaEcritureQte
            {
                Id = reader.GetStringValue("Id"),
                Libelle = reader.GetStringValue("Lib")
            };
        }
    }
}
