namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using System;

    /// <summary>
    /// Cette classe contient les méthodes liées à l'accès à la base de données pour les exercices
    /// </summary>
    public static class ExerciceDAL
    {
        /// <summary>
        /// Le select pour récupérer un exercice
        /// </summary>
        private const string _SelectExercice = "SELECT Id,SocieteId,Code,DtDebut,DtFin FROM Commun.Exercice ";

        /// <summary>
        /// Donne l'exercice précédent l'exercice passé en paramétre
        /// </summary>
        /// <param name="exercice">Exercice de référence</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>L'exercice précédent l'exercice de référence</returns>
        public static Exercice DonnerExercicePrecedent(Exercice exercice, BusinessResult br)
        {
            Exercice exercicePrec = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ExerciceDAL)))
            {
                // Only years ending strictly before the reference year's start date qualify, and
                // descending DtFin puts the nearest one first. A year sharing its end date with
                // the reference start is excluded by the strict comparison.
                string sqlQuery = _SelectExercice + " WHERE DtFin < @DATE AND SocieteId=@SOCIETEID AND DomaineId=@DOMAINEID ORDER BY DtFin DESC";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", exercice.DtDebut));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@SOCIETEID", exercice.SocieteId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOMAINEID", GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, so the latest earlier year wins. With no
                        // earlier year the method returns null.
                        if (dataReader.Read())
                        {
                            exercicePrec = ValoriserExercice(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return exercicePrec;
        }

        /// <summary>
        /// Donne l'exercice suivant la date passée en paramètre pour la société passée en paramètre
        /// </summary>
        /// <param name="date">La date de référence pour trouver un exercice</param>
        /// <param name="societeId">La société où rechercher l'exercice</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>L'exercice trouvé</returns>
        public static Exercice DonnerExerciceSuivantDate(DateTime date, Guid societeId, BusinessResult br)
        {
            Exercice exercice = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ExerciceDAL)))
            {
                // BETWEEN is inclusive at both ends, so a date equal to DtDebut or DtFin matches.
                // There is no ORDER BY, so if years overlap, which row is returned is not fixed.
                string sqlQuery = _SelectExercice + " WHERE @DATE BETWEEN DtDebut AND DtFin AND SocieteId=@SOCIETEID AND DomaineId=@DOMAINEID";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlQuery))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DATE", date));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@SOCIETEID", societeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@DOMAINEID", GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            exercice = ValoriserExercice(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return exercice;
        }

        /// <summary>
        /// Alimente l'exercice
        /// </summary>
        /// <param name="reader">Le reader contenant les données de l'exercice</param>
        /// <returns>L'exercice</returns>
        private static Exercice ValoriserExercice(System.Data.IDataReader reader)
        {
            // Missing columns fall back to defaults; a null DtDebut or DtFin becomes the current
            // time, not a minimum date.
            return new Exercice()
            {
                Id = DataReaderHelper.GetValue<Guid>(reader, "Id", Guid.Empty),
                SocieteId = DataReaderHelper.GetValue<Guid>(reader, "SocieteId", Guid.Empty),
                Code = DataReaderHelper.GetValue<string>(reader, "Code", string.Empty),
                DtDebut = DataReaderHelper.GetValue<DateTime>(reader, "DtDebut", DateTime.Now),
                DtFin = DataReaderHelper.GetValue<DateTime>(reader, "DtFin", DateTime.Now)
            };
        }
    }
}
