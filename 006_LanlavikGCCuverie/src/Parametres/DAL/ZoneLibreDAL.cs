/*
 * Reads and writes free-zone types (Cuverie.TypeZoneLibre) and their values
 * (Cuverie.ValeurZoneLibre) for the current domain. Each type row is tied to a category through
 * its DonneeSystemeId, and CategorieZoneLibreRules.ConvertirCategorieZoneLibre converts that
 * string to the category enum and back, depending on the overload. Values carry a category rather
 * than a type id, so inserts and updates look up the type for each value through
 * DonnerTypeZonneLibreParCategorieZoneLibre, one query per value. Every method opens its own
 * GCDataAccessSession on the caller's BusinessResult and completes it only while that result is
 * successful. ModifierValeurZoneLibre inserts the values its UPDATE did not find.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ZoneLibreDAL
    {
        #region Méthodes Publiques

        /// <summary>
        /// Charger les types des zones libres
        /// </summary>
        /// <param name="br">Paramètre d'échange</param>
        /// <returns>Liste des types des zones libres</returns>
        public static List<TypeZoneLibre> ChargerTypesZonesLibres(BusinessResult br)
        {
            // Returns an empty list when the domain has no types.
            List<TypeZoneLibre> typesZonesLibres = new List<TypeZoneLibre>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                // Unlike the unit queries, the type Libelle is read as stored, with no
                // translation.
                const string SQL_SELECT = @"SELECT tzl.Id, tzl.DonneeSystemeId, tzl.Libelle FROM Cuverie.TypeZoneLibre tzl WHERE (tzl.DomaineId = @DOMAINEID)";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row goes through the shared mapper, which turns DonneeSystemeId
                            // into the category.
                            typesZonesLibres.Add(CreerTypeZoneLibreDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return typesZonesLibres;
        }

        /// <summary>
        /// Modifier les types des zones libres
        /// </summary>
        /// <param name="typesZonesLibres">Liste des Type des zones libres à modifier</param>
        /// <param name="br">Paramètre d'échange</param>
        public static void ModifierTypesZonesLibres(List<TypeZoneLibre> typesZonesLibres, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                // Only the label can be edited here; the category, stored as DonneeSystemeId, is
                // left untouched.
                const string SQL_UPDATE = @"UPDATE Cuverie.TypeZoneLibre SET Libelle = @LIBELLE  WHERE DomaineId=@DOMAINEID AND Id = @ID ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_UPDATE))
                {
                    foreach (TypeZoneLibre typeZoneLibreModifie in typesZonesLibres)
                    {
                        // The parameters are cleared at the start of each pass rather than after
                        // execution, which removes those left by the previous type before new ones
                        // are added.
                        cmd.Parameters.Clear();
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.TypeZoneLibre.Libelle.ParameterName, typeZoneLibreModifie.Libelle));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.TypeZoneLibre.Id.ParameterName, typeZoneLibreModifie.Id));
                        // The affected-row count is not read, so an Id absent from the domain
                        // leads to no insert, unlike the value update below.
                        cmd.ExecuteNonQuery();

                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Récupérer les valeurs des zones libres
        /// </summary>
        /// <param name="br">Paramètre d'Echange</param>
        /// <returns>Retourne la liste déroulante des valeurs des zones libres</returns>
        public static List<ValeurZoneLibre> ChargerValeursZonesLibres(BusinessResult br)
        {
            List<ValeurZoneLibre> valeursZonesLibres = new List<ValeurZoneLibre>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                // The INNER JOIN keeps only values whose type exists in the same domain, and the
                // type's DonneeSystemeId supplies each value's category. Rows are sorted by label
                // for display as a drop-down list.
                const string SQL_SELECT = @"SELECT vzl.Id, vzl.Libelle,tzl.DonneeSystemeId 
                                                    FROM 
                                                        Cuverie.ValeurZoneLibre vzl 
                                                        INNER JOIN Cuverie.TypeZoneLibre tzl ON (tzl.DomaineId = vzl.DomaineId) AND (tzl.Id = vzl.TypeZoneLibreId)
                                                    WHERE vzl.DomaineId = @DOMAINEID  ORDER BY vzl.Libelle";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The category is derived from the joined type, because it is not
                            // stored on the value row.
                            ValeurZoneLibre valeurZoneLibre = new ValeurZoneLibre()
                            {
                                Id = dataReader.GetValue<Guid>("Id"),
                                CategorieZoneLibre = CategorieZoneLibreRules.ConvertirCategorieZoneLibre(dataReader.GetStringValue("DonneeSystemeId")),
                                Libelle = dataReader.GetStringValue("Libelle")
                            };
                            valeursZonesLibres.Add(valeurZoneLibre);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return valeursZonesLibres;
        }

        /// <summary>
        /// Equivalent de ChargerValeursZonesLibres mais avec filtre
        /// </summary>
        /// <param name="filtre">Filtre qui permet de charger les libres zone</param>
        /// <param name="br">Paramètre d'Echange</param>
        /// <returns>Retourne la liste déroulante des valeurs des zones libres</returns>
        public static List<ValeurZoneLibre> ChargerValeursZonesLibresAvecFiltre(ValeurZoneLibreLookupFilter filtre, BusinessResult br)
        {
            List<ValeurZoneLibre> valeursZonesLibres = new List<ValeurZoneLibre>();

            // A null filter means no filtering, so the call goes to ChargerValeursZonesLibres,
            // which opens its own session.
            if (filtre == null)
            {
                valeursZonesLibres = ChargerValeursZonesLibres(br);
            }
            else
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
                {
                    // The {0} placeholder receives either nothing or the category clause built
                    // below, and it sits before ORDER BY.
                    const string SQL_SELECT = @"SELECT vzl.Id, vzl.Libelle,tzl.DonneeSystemeId 
                                                    FROM 
                                                        Cuverie.ValeurZoneLibre vzl 
                                                        INNER JOIN Cuverie.TypeZoneLibre tzl ON (tzl.DomaineId = vzl.DomaineId) AND (tzl.Id = vzl.TypeZoneLibreId) 
                                                    WHERE vzl.DomaineId = @DOMAINEID {0} ORDER BY vzl.Libelle";

                    StringBuilder sqlWhere = new StringBuilder();

                    // The TypeZoneLibre category means all categories, so no clause is added. For
                    // any other category the query becomes WHERE vzl.DomaineId = @DOMAINEID AND
                    // (tzl.DonneeSystemeId = @DONNEESYSTEMEID) ORDER BY vzl.Libelle.
                    if (filtre.CategorieZoneLibre != CategorieZoneLibreEnum.TypeZoneLibre)
                    {
                        sqlWhere.Append(" AND (tzl.DonneeSystemeId = @DONNEESYSTEMEID)");
                    }

                    // Only the fixed clause text is formatted into the SQL; the category value
                    // itself is passed as a parameter.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL_SELECT, sqlWhere)))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        // This parameter is bound whether or not the clause was added; when the
                        // clause is absent, the query does not reference it.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.TypeZoneLibre.DonneeSystemeId.ParameterName, CategorieZoneLibreRules.ConvertirCategorieZoneLibre(filtre.CategorieZoneLibre)));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The mapping is the same as in the unfiltered load: Id, the
                                // category from the joined type, and the stored label.
                                ValeurZoneLibre valeurZoneLibre = new ValeurZoneLibre()
                                {
                                    Id = dataReader.GetValue<Guid>("Id"),
                                    CategorieZoneLibre = CategorieZoneLibreRules.ConvertirCategorieZoneLibre(dataReader.GetStringValue("DonneeSystemeId")),
                                    Libelle = dataReader.GetStringValue("Libelle")
                                };
                                valeursZonesLibres.Add(valeurZoneLibre);
                            }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return valeursZonesLibres;
        }

        /// <summary>
        /// Ajouter des valeurs des zones libres
        /// </summary>
        /// <param name="valeursZonesLibres">Valeurs des zones libres</param>
        /// <param name="br">Paramètre d'Echange</param>
        public static void AjouterValeursZonesLibres(IEnumerable<ValeurZoneLibre> valeursZonesLibres, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                const string SQL_INSERT = @"INSERT INTO Cuverie.ValeurZoneLibre (Id, TypeZoneLibreId, Libelle, DomaineId)
                                                    VALUES (@ID, @TypeZoneLibreId, @Libelle, @DomaineId)";

                // The type is resolved for each value, since each value may belong to a different
                // category.
                TypeZoneLibre typeZoneLibre;

                foreach (var valeurZoneLibre in valeursZonesLibres)
                {
                    // Each lookup runs its own session and query. A failure recorded in br stops
                    // the loop before this value is inserted, and the final Complete is then
                    // skipped.
                    typeZoneLibre = DonnerTypeZonneLibreParCategorieZoneLibre(valeurZoneLibre.CategorieZoneLibre, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }

                    // A fresh command is created for each value, so its parameters start empty.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_INSERT))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.Id.ParameterName, valeurZoneLibre.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.Libelle.ParameterName, valeurZoneLibre.Libelle));
                        // The value row stores the resolved type's Id, which is how the read
                        // queries link it back to its category.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.TypeZoneLibreId.ParameterName, typeZoneLibre.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }

            }
        }

        /// <summary>
        /// Modifier les valeurs des zones libres
        /// </summary>
        /// <param name="valeursZonesLibres">Valeurs des zones libres à modifier</param>
        /// <param name="br">Paramètre d'Echange</param>
        public static void ModifierValeurZoneLibre(IList<ValeurZoneLibre> valeursZonesLibres, BusinessResult br)
        {
            // Values whose UPDATE reaches no row are gathered here and inserted at the end.
            List<ValeurZoneLibre> valeursZonesLibresAAjouter = new List<ValeurZoneLibre>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                // TypeZoneLibreId is rewritten too, so changing a value's category moves it under
                // the type of the new category.
                const string SQL_UPDATE = @"UPDATE Cuverie.ValeurZoneLibre SET TypeZoneLibreId = @TypeZoneLibreId, Libelle = @Libelle WHERE DomaineId = @DOMAINEID AND Id = @Id";

                TypeZoneLibre typeZoneLibre;

                foreach (var valeurZoneLibre in valeursZonesLibres)
                {
                    typeZoneLibre = DonnerTypeZonneLibreParCategorieZoneLibre(valeurZoneLibre.CategorieZoneLibre, br);

                    // When the type lookup fails, the method returns at once. No further value is
                    // processed, pending inserts are not made, and Complete is not called for this
                    // session, even though earlier updates have already executed in it.
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                    
                    using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_UPDATE))
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.Id.ParameterName, valeurZoneLibre.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.Libelle.ParameterName, valeurZoneLibre.Libelle));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.TypeZoneLibreId.ParameterName, typeZoneLibre.Id));

                        // Zero or fewer affected rows means the Id is unknown in the domain. For
                        // example, two values where the second is new give one update now and one
                        // insert later.
                        if (cmd.ExecuteNonQuery().CommandResult <= 0)
                        {
                            valeursZonesLibresAAjouter.Add(valeurZoneLibre);
                        }

                        cmd.Parameters.Clear();
                    }
                }

                // AjouterValeursZonesLibres repeats the type lookup for each of these values and
                // opens its own session inside this one, on the same br.
                if (valeursZonesLibresAAjouter.Count > 0)
                {
                    AjouterValeursZonesLibres(valeursZonesLibresAAjouter, br);
                }
                
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer les valeurs des zones libres
        /// </summary>
        /// <param name="valeursZonesLibresIds">ID des valeurs des zones libres à supprimer</param>
        /// <param name="br">Paramètre d'Echange</param>
        public static void SupprimerValeursZonesLibres(IEnumerable<Guid> valeursZonesLibresIds, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                const string SQL_DELETE = @"DELETE FROM Cuverie.ValeurZoneLibre WHERE DomaineId = @DOMAINEID AND Id = @Id";

                using(DataAccessCommand cmd = session.CreateSqlCommand(SQL_DELETE))
                {
                    foreach (var valeurZoneLibreId in valeursZonesLibresIds)
                    {
                        // Each delete runs inside a GCDataAccessSessionDelete scope given the
                        // session, the command, the Cuverie schema, the ValeurZoneLibre table name
                        // and the value id.
                        using(new GCDataAccessSessionDelete(
                            session,
                            cmd,
                            CommonCst.SchemaBDDGC.Cuverie,
                            CommonCst.TablesGC.Cuverie.ValeurZoneLibre,
                            valeurZoneLibreId))
                        {
                            cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ValeurZoneLibre.Id.ParameterName, valeurZoneLibreId));
                            cmd.ExecuteNonQuery();
                            // Clearing inside the scope prepares the shared command for the next
                            // id.
                            cmd.Parameters.Clear();
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Méthodes Private

        /// <summary>
        /// Donner le type zone libre par catégorie zone libre
        /// </summary>
        /// <param name="categorieZoneLibre">categorie Zone libre</param>
        /// <param name="br">Paramètre d'Echange</param>
        /// <returns>Type Zone libre à partir de categorie zone libre</returns>
        static TypeZoneLibre DonnerTypeZonneLibreParCategorieZoneLibre(CategorieZoneLibreEnum categorieZoneLibre, BusinessResult br)
        {
            // Stays null when the domain has no type for this category; if several rows match,
            // only the first is used.
            TypeZoneLibre typeZoneLibre = null;

            // Opens its own session on the caller's br, so a failed lookup shows up for the caller
            // through br.IsSuccess.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ZoneLibreDAL)))
            {
                const string SQL_SELECT = @"SELECT tzl.Id, tzl.DonneeSystemeId, tzl.Libelle FROM Cuverie.TypeZoneLibre tzl WHERE (tzl.DomaineId = @DOMAINEID) AND (tzl.DonneeSystemeId = @DONNEESYSTEMEID)";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The enum is converted to its DonneeSystemeId string so that it can be
                    // compared with the type row's column.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.TypeZoneLibre.DonneeSystemeId.ParameterName, CategorieZoneLibreRules.ConvertirCategorieZoneLibre(categorieZoneLibre)));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            typeZoneLibre = CreerTypeZoneLibreDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return typeZoneLibre;
        }

        /// <summary>
        /// Expects the columns Id, DonneeSystemeId and Libelle, and turns the DonneeSystemeId
        /// string into the category. It is shared by the type list load and the lookup by category.
        /// </summary>
        public static TypeZoneLibre CreerTypeZoneLibreDepuisDataReader(IDataReader dataReader)
        {
            TypeZoneLibre typeZoneLibre = new TypeZoneLibre()
            {
                Id = dataReader.GetGuidValue("Id"),
                CategorieZoneLibre = CategorieZoneLibreRules.ConvertirCategorieZoneLibre(dataReader.GetStringValue("DonneeSystemeId")),
                Libelle = dataReader.GetStringValue("Libelle")
            };

            return typeZoneLibre;
        }

        #endregion
    }
}
