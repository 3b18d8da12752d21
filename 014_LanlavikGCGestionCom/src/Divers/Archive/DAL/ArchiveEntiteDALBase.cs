/*
 * Defines the shared read path for archive extracts. A subclass supplies the SQL text, its
 * parameters, the mapping of one row to a string array and the per-column padding.
 * DonnerListeLigne runs them in that order inside one data-access session, and each row read
 * becomes one string array in the result. Padding runs only after the session is closed, and only
 * when the read succeeded.
 */
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.Divers;

    internal abstract class ArchiveEntiteDALBase
    {
        /// <summary>
        /// Sales document type codes. Subclasses bind them as a table parameter, and the query
        /// joins on it to keep only these types.
        /// </summary>
        protected static readonly string[] TypeDocVente = new string[] { "FA", "AV", "TK" };

        internal BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre)
        {
            BusinessResult<List<string[]>> result = new BusinessResult<List<string[]>> { Value = new List<string[]>() };

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ArchiveEntiteDALBase)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(this.DonnerRequeteTexte(filtre)))
                {
                    this.AlimenterRequeteParam(command, filtre, filtre.CodeSociete);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(this.AlimenterDepuisDataReader(dataReader));
                        }
                    }
                }

                // The result object was handed to the session, so its IsSuccess decides whether
                // the session is completed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (result.IsSuccess)
            {
                // Padding is applied in place to every array, outside the session, so no database
                // work is pending while strings are rebuilt.
                result.Value.ForEach(this.FormaterLigne);
            }

            return result;
        }

        private void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre, string codeSociete)
        {
            this.AlimenterRequeteParam(commande, filtre);
            // Socie is bound after the subclass's own parameters and comes from CodeSociete, not
            // from EntrepriseFacturanteId.
            commande.SetParam("Socie", codeSociete);
        }

        internal abstract string DonnerRequeteTexte(ArchiveExerciceListe filtre);
        internal abstract void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre);
        internal abstract string[] AlimenterDepuisDataReader(IDataReader dataReader);
        internal abstract void FormaterLigne(string[] elements);
    }
}
