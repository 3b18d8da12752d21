/*
 * Loads every chaptalisation reference from GCGestCom.ProduitReferenceChaptalisation into a list
 * wrapped in a BusinessResult. The query has no WHERE clause, so rows come back without any domain
 * filter. The session is completed only when the result still reports success after the read.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe de pêrsistance des <see cref="ProduitReferenceChaptalisation"/>
    /// </summary>
    public static class ProduitReferenceChaptalisationDAL
    {
        /// <summary>
        /// Permet de récupèrer la liste des références de chaptalisation dans la base SQL Server
        /// </summary>
        /// <returns>La liste des références de chapatalisation récupèrées dans la base de données</returns>
        public static BusinessResult<List<ProduitReferenceChaptalisation>> ChargerListe()
        {
            BusinessResult<List<ProduitReferenceChaptalisation>> resultat = new BusinessResult<List<ProduitReferenceChaptalisation>>();
            // The list exists before the query runs, so a table with no rows gives an empty list
            // rather than null.
            resultat.Value = new List<ProduitReferenceChaptalisation>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ProduitReferenceChaptalisationDAL)))
            {
                string requêteSQL = "SELECT prc.Id, prc.Libelle, prc.DateDebut, prc.DateFin, prc.EstDefaut FROM GCGestCom.ProduitReferenceChaptalisation prc";
                using (DataAccessCommand commande = session.CreateSqlCommand(requêteSQL))
                {
                    DataAccessReaderResult reader = commande.ExecuteReader();
                    while (reader.Read())
                    {
                        // DateFin is the only column read as nullable, so a reference with no end
                        // date keeps DateFin null. Id and Libelle are read through the string
                        // getter, not as Guids.
                        resultat.Value.Add(new ProduitReferenceChaptalisation()
                        {
                            Id = reader.GetStringValue("Id"),
                            Libelle = reader.GetStringValue("Libelle"),
                            DateDebut = reader.GetValue<System.DateTime>("DateDebut"),
                            DateFin = reader.GetNullableValue<System.DateTime>("DateFin"),
                            EstDefaut = reader.GetValue<bool>("EstDefaut")
                        });
                    }
                }
                if (resultat.IsSuccess)
                    session.Complete();
            }
            return resultat;
        }
    }
}
