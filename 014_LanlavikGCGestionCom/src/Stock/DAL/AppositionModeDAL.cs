/*
 * Loads every apposition mode from GCGestCom.AppositionMode, with a label in the client's country
 * and language, as a list sorted by that label. The session is completed only when gestionErreurs
 * reports success. When there are no rows, an empty list is returned.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System.Collections.Generic;
    using Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;

    public static class AppositionModeDAL
    {
        /// <summary>
        /// Charger les types d'apposition de mode.
        /// </summary>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        /// <returns>La liste des modes d'apposition.</returns>
        public static List<AppositionMode> ChargerListeAppositionMode(BusinessResult gestionErreurs)
        {
            List<AppositionMode> liste = new List<AppositionMode>();

            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AppositionModeDAL)))
            {
                // Commun.RenvoyerLibelle turns ResourceId into the Lib column, using the @PAYSID
                // and @LANGUEID values set below. The sort uses this label, so the order depends
                // on the client's language.
                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand("SELECT Id, ResourceId,  Commun.RenvoyerLibelle(A.ResourceId, @PAYSID, @LANGUEID) as Lib  FROM GCGestCom.AppositionMode A ORDER BY Lib"))
                {
                    sqlCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    sqlCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            AppositionMode appositionMode = new AppositionMode();

                            // Id is read as a string with "" as the default; ResourceId is
                            // selected but not copied into the object.
                            appositionMode.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", "");
                            appositionMode.Libelle = LectureEtConversionDonnees.LitDataReader(dataReader, "Lib", "");
                            liste.Add(appositionMode);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }

            return liste;
        }
    }
}
