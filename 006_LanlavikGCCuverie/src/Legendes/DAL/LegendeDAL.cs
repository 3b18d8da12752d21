using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Legendes.DAL
{
    /// <summary>
    /// Données accessibles aux méthodes relatives aux légendes.
    /// </summary>
    public static class LegendeDAL
    {
        #region Méthodes statiques publiques.

        #region Méthodes statiques publiques de l'entité Legende.

        /// <summary>
        /// Récupère l'objet légende dont l'id est passé en paramètre.
        /// </summary>
        /// <param name="legendeId">Id de l'objet légende à récupérer.</param>
        /// <param name="chargerValeurs">true pour charger également les valeurs de la légende.</param>
        /// <param name="br">BusinessResult où se trouverait les erreurs, et dans lequel est mis l'objet <see cref="Legende"/> "trouvé".</param>
        public static Legende ChargerLegende(Guid legendeId, bool chargerValeurs, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            Legende legende = null;

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "SELECT l.Id, l.LegendeRefId, l.Visible, l.Ordre, lr.TypeLegendeId, " +
                                            "Commun.RenvoyerLibelle(lr.ResourceId, @PAYSID, @LANGUEID) AS Libelle " +
                                     "FROM Cuverie.Legende l " +
                                     "INNER JOIN Cuverie.LegendeRef lr ON (lr.Id = l.LegendeRefId) " +
                                     "WHERE (l.DomaineId = @DOMAINEID) AND (l.Id = @ID)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Id.ParameterName, legendeId));

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            legende = ChargerLegendeDepuisDataReader(dr);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Nothing was found, or an error occurred. The label step is skipped and the result is
            // returned as it is.
            if (!br.IsSuccess || legende == null)
            {
                return legende;
            }

            RenseignerLibelleLegende(legende, br);
            if (!br.IsSuccess)
            {
                return legende;
            }

            if (chargerValeurs)
            {
                // Loading the values can insert or delete rows, through
                // CompleterListeValeursLegende.
                var valeurs = ChargerValeursLegendesParLegendeId(legende.Id, br);
                if (!br.IsSuccess)
                {
                    return legende;
                }

                legende.Valeurs.AddRange(valeurs);
            }

            return legende;
        }

        /// <summary>
        /// Récupère les derniers réglages de légendes enregistrés pour le domaine
        /// ainsi que la légende courante.
        /// </summary>
        public static BusinessResult<ListeLegendes> ChargerLegendes()
        {
            var brLegendes = new BusinessResult<ListeLegendes>
            {
                Value = new Legendes.ListeLegendes()
            };

            using (var session = new GCDataAccessSession(brLegendes, typeof(LegendeDAL)))
            {
                const string query = "SELECT l.Id, l.LegendeRefId, l.Visible, l.Ordre, lr.TypeLegendeId, " +
                                           "Commun.RenvoyerLibelle(lr.ResourceId, @PAYSID, @LANGUEID) AS Libelle " +
                                     "FROM Cuverie.Legende l " +
                                     "INNER JOIN Cuverie.LegendeRef lr ON (lr.Id = l.LegendeRefId) " +
                                     "WHERE (l.DomaineId = @DOMAINEID) " +
                                     "ORDER BY l.Ordre";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            brLegendes.Value.Legendes.Add(ChargerLegendeDepuisDataReader(dr));
                        }
                    }
                }

                if (brLegendes.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (!brLegendes.IsSuccess)
            {
                return brLegendes;
            }

            var referentielLegendes = ChargerReferentielLegendes(brLegendes);
            if (!brLegendes.IsSuccess)
            {
                return brLegendes;
            }

            // Ajout des entrées manquantes dans les légendes (avec les informations par défaut souhaitées)
            foreach (var legendeRef in referentielLegendes.Where(legendeRef => !brLegendes.Value.Legendes.Exists(item => item.LegendeRefId.Equals(legendeRef.Id, StringComparison.Ordinal))))
            {
                var nouvelleLegende = new Legende
                {
                    Id = Guid.NewGuid(),
                    LegendeRefId = legendeRef.Id,
                    Libelle = legendeRef.Libelle,
                    Ordre = legendeRef.OrdreParDefaut,
                    TypeLegende = legendeRef.TypeLegende,
                    Visible = legendeRef.VisibleParDefaut
                };

                AjouterLegende(nouvelleLegende, brLegendes);
                if (!brLegendes.IsSuccess)
                {
                    return brLegendes;
                }

                // New legends are appended after the loaded ones, so the list is no longer sorted
                // by Ordre.
                brLegendes.Value.Legendes.Add(nouvelleLegende);
            }

            // Chargement du libellé de chaque légende
            foreach (var legende in brLegendes.Value.Legendes)
            {
                RenseignerLibelleLegende(legende, brLegendes);
                if (!brLegendes.IsSuccess)
                {
                    return brLegendes;
                }
            }

            // Chargement de la légende courante
            var brLegendeCouranteId = ParamLegendesDAL.DonnerLegendeCouranteId();
            brLegendes.Merge(brLegendeCouranteId);
            if (!brLegendes.IsSuccess)
            {
                return brLegendes;
            }

            brLegendes.Value.LegendeCouranteId = brLegendeCouranteId.Value;
            return brLegendes;
        }

        /// <summary>
        /// Charge le libellé de la légende passée en paramètre.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="br">BusinessResult.</param>
        private static void RenseignerLibelleLegende(Legende legende, BusinessResult br)
        {
            // Traitement particulier pour RemplissagePourcentage du au fait que le caractère '%' attend un double car le remplacement
            // {0} à un conflit avec le signe pourcentage.
            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.RemplissagePourcentage, StringComparison.OrdinalIgnoreCase)
                && (!legende.Libelle.IsNullOrEmpty()))
            {
                legende.Libelle = string.Format(CultureInfo.InvariantCulture, legende.Libelle, '%');
                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Capacite, StringComparison.OrdinalIgnoreCase)
                || string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Prix, StringComparison.OrdinalIgnoreCase)
                || string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.RemplissageUnite, StringComparison.OrdinalIgnoreCase))
            {
                // The unit settings are loaded once for each legend that uses a unit. When they
                // are missing, the raw label with {0} is kept.
                var paramUniteContenu = ParamUniteContenuDAL.ChargerParamUniteContenu(br);
                if (br.IsSuccess && paramUniteContenu != null
                    && (!legende.Libelle.IsNullOrEmpty()))
                {
                    // The label is used as a format string. A stray brace in the resource text
                    // throws FormatException.
                    legende.Libelle = string.Format(CultureInfo.InvariantCulture, legende.Libelle, paramUniteContenu.LibelleUniteContenu);
                }

                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre1, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE1, legende, br);
                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre2, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE2, legende, br);
                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre3, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE3, legende, br);
                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre4, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE4, legende, br);
                return;
            }

            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre5, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE5, legende, br);
            }
        }

        /// <summary>
        /// Renseigne le libellé de la légende de zone libre passée en paramètre.
        /// </summary>
        /// <param name="categorieZoneLibre">Catégorie des zones libres en cours de traitement.</param>
        /// <param name="legende">Légende pour laquelle renseigner le libellé.</param>
        /// <param name="br">BusinessResult.</param>
        private static void RenseignerLibelleLegendeZoneLibre(CategorieZoneLibreEnum	categorieZoneLibre, Legende legende, BusinessResult br)
        {
            var typesZonesLibres = ZoneLibreDAL.ChargerTypesZonesLibres(br);
            if (!br.IsSuccess)
            {
                return;
            }

            var typeZoneLibre = typesZonesLibres.Find(item => item.CategorieZoneLibre == categorieZoneLibre);
            // When no free-zone type matches, the label read from the database is kept.
            if (typeZoneLibre == null)
            {
                return;
            }

            legende.Libelle = typeZoneLibre.Libelle;
        }

        /// <summary>
        /// Ajout d'une legende.
        /// </summary>
        internal static void AjouterLegende(Legende legende, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "INSERT INTO Cuverie.Legende( Id, DomaineId, LegendeRefId, Visible, Ordre) " +
                                     "VALUES ( @ID, @DOMAINEID, @LEGENDEREFID, @VISIBLE, @ORDRE)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Id.ParameterName, legende.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.LegendeRefId.ParameterName, legende.LegendeRefId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Ordre.ParameterName, legende.Ordre));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Visible.ParameterName, legende.Visible));

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie une légende.
        /// </summary>
        /// <returns>Indicateur si la mise à jour en base a réussi ou pas.</returns>
        internal static bool ModifierLegende(Legende legende, BusinessResult br)
        {
            bool estMiseAJour = false;
            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "UPDATE Cuverie.Legende " +
                                     "SET Visible = @VISIBLE, Ordre = @ORDRE " +
                                     "WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Id.ParameterName, legende.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Ordre.ParameterName, legende.Ordre));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.Legende.Visible.ParameterName, legende.Visible));

                    var result = cmd.ExecuteNonQuery();
                    // A result of 0 rows means the Id does not exist for this domain.
                    estMiseAJour = result.CommandResult > 0;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estMiseAJour;
        }

        /// <summary>
        /// Mise à jour en base des légendes passées en paramètre.
        /// </summary>
        public static void ModifierLegendes(List<Legende> legendes, BusinessResult br)
        {
            Requires.NotNull(legendes, "legendes");
            Requires.NotNull(br, "br");

            // All updates share one session. The loop stops at the first error, and the session
            // then does not complete.
            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                foreach(var legendeAModifier in legendes)
                {
                    ModifierLegende(legendeAModifier, br);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Sauvegarde les valeurs des légendes de type plage et liste passées en paramètre.
        /// Attention : PAS les légendes de type fixe !
        /// </summary>
        public static void SauverValeursLegendes(List<Legende> legendes, BusinessResult br)
        {
            Requires.NotNull(legendes, "legendes");
            Requires.NotNull(br, "br");

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                foreach (var legende in legendes)
                {
                    // Pour les plages : on efface toutes les valeurs présentes en base et
                    // on les recrée
                    if (legende.TypeLegende == TypeLegendeEnum.ValeurPlage)
                    {
                        SupprimerValeursLegendesParLegendeId(legende.Id, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                    }


                    foreach (var valeur in legende.Valeurs)
                    {
                        // When ModifierValeurLegende fails, br is already failed, so no insert is
                        // tried.
                        if (!ModifierValeurLegende(valeur, br) && br.IsSuccess)
                        {
                            AjouterValeurLegende(legende.Id, valeur, br);
                            if (!br.IsSuccess)
                            {
                                // This break leaves only the current legend's loop. The outer loop
                                // goes on to the next legend, where
                                // SupprimerValeursLegendesParLegendeId returns early because br
                                // has already failed.
                                break;
                            }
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


        #region Méthodes statiques publiques de l'entité LegendeRef.

        /// <summary>
        /// Récupère l'objet légende référence dont l'id est passé en paramètre.
        /// </summary>
        /// <param name="legendeRefId">Id de l'objet d'entité de légende référence à récupérer.</param>
        /// <param name="br">BusinessResult où se trouveraient les erreurs, et dans lequel est mis l'objet <see cref="LegendeRef"/> "trouvé".</param>
        /// <returns>L'objet légende référence trouvé sinon null.</returns>
        internal static LegendeRef ChargerLegendeRef(string legendeRefId, BusinessResult br)
        {
            LegendeRef legendeRef = null;

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "SELECT lr.Id, lr.SchemaTable, lr.NomTable, lr.ChampCle, lr.ChampValeur, " +
                                     "lr.TableLieeAuDomaine, lr.TypeLegendeId, lr.OrdreParDefaut, lr.VisibleParDefaut, " +
                                     "Commun.RenvoyerLibelle(lr.ResourceId, @PAYSID, @LANGUEID) AS Libelle, " +
                                     "lr.ChampValeurResource " +
                                     "FROM Cuverie.LegendeRef lr " +
                                     "WHERE (lr.Id = @ID)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.LegendeRef.Id.ParameterName, legendeRefId));

                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            legendeRef = ChargerLegendeRefDepuisDataReader(dr);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return legendeRef;
        }

        /// <summary>
        /// Récupère la liste (ordonnée) des légendes références de l'application sans les valeurs associées.
        /// </summary>
        /// <param name="br">Result</param>
        /// <returns>Liste des légendes références demandées sinon retourne une liste vide en cas d'erreur.</returns>
        internal static List<LegendeRef> ChargerReferentielLegendes(BusinessResult br)
        {
            var legendesRef = new List<LegendeRef>();

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "SELECT lr.Id, lr.SchemaTable, lr.NomTable, lr.ChampCle, lr.ChampValeur, lr.TableLieeAuDomaine, lr.TypeLegendeId, " +
                                               "lr.OrdreParDefaut, lr.VisibleParDefaut, Commun.RenvoyerLibelle(lr.ResourceId, @PAYSID, @LANGUEID) AS Libelle, lr.ChampValeurResource " +
                                     "FROM Cuverie.LegendeRef lr " +
                                     "ORDER BY lr.OrdreParDefaut";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            legendesRef.Add(ChargerLegendeRefDepuisDataReader(dr));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return legendesRef;
        }

        #endregion


        #region Méthodes statiques publiques de l'entité ValeurLegende.

        /// <summary>
        /// Lecture des valeurs de la légende passée en paramètre.
        /// </summary>
        /// <param name="legendeId">Id de la légende.</param>
        /// <param name="br">BusinessResult où se trouveraient les erreurs, et dans lequel sont mis les objets <see cref="ValeurLegende"/> "trouvés".</param>
        public static List<ValeurLegende> ChargerValeursLegendesParLegendeId(Guid legendeId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            var legendeValeurs = new List<ValeurLegende>();

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "SELECT vl.Id, vl.Couleur, vl.ValeurFixeId, vl.ValeurListeCodeInterne, vl.ValeurListeIdTech, vl.ValeurPlageMax, vl.ValeurPlageMin " +
                                     "FROM Cuverie.ValeurLegende vl " +
                                     "WHERE (vl.DomaineId = @DOMAINEID) AND (vl.LegendeId = @LEGENDEID) ";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.LegendeId.ParameterName, legendeId));

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            legendeValeurs.Add(ChargerValeurLegendeDepuisDataReader(dr));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (!br.IsSuccess)
            {
                return legendeValeurs;
            }

            // Suppression des valeurs hors de la réference ou
            // ajout des valeurs de la référence non encore enregistrées
            // Dans le cas d'une légende fixe ou plage, rien ne se passe
            CompleterListeValeursLegende(legendeId, legendeValeurs, br);

            return legendeValeurs;
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre.
        /// </summary>
        /// <param name="legendeId">Id de la légende.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">Résultats</param>
        private static void CompleterListeValeursLegende(Guid legendeId, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // On charge le type de légende
            var legende = ChargerLegende(legendeId, false, br);
            if (!br.IsSuccess || legende == null)
            {
                return;
            }

            // Puis le référentiel
            var legendeRef = ChargerLegendeRef(legende.LegendeRefId, br);
            if (!br.IsSuccess || legendeRef == null)
            {
                return;
            }

            // Selon le type de légende, on complète la liste des valeurs
            switch (legendeRef.TypeLegende)
            {
                case TypeLegendeEnum.ValeurFixe:
                    CompleterListeValeursLegendeFixe(legende, legendeRef, listeValeurs, br);
                    break;

                case TypeLegendeEnum.ValeurListe:
                    CompleterListeValeursLegendeListe(legende, legendeRef, listeValeurs, br);
                    break;

                case TypeLegendeEnum.ValeurPlage:
                    CompleterListeValeursLegendePlage(legende, legendeRef, listeValeurs, br);
                    break;
            }
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre - méthode dédiée aux légendes de type fixe.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="legendeRef">Légende référence.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">Résultats</param>
        private static void CompleterListeValeursLegendeFixe(Legende legende, LegendeRef legendeRef, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // Remplissage
            if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                CompleterListeValeursLegendeRemplissage(legende, listeValeurs, br);
                return;
            }

            // Utilisation contenant
            if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.UtilisationContenant, StringComparison.OrdinalIgnoreCase))
            {
                CompleterListeValeursLegendeUtilisationContenant(legende, listeValeurs, br);
            }
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre dont la ligne référence s'intitule Remplissage.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">Résultats</param>
        private static void CompleterListeValeursLegendeRemplissage(Legende legende, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // A single Random instance is used for the whole loop. Instances created in quick
            // succession with the default seed would produce the same colours.
            var rand = new Random();

            // On met à jour les libellés pour prendre en compte les éventuels changements
            // de langue ainsi que les éventuelles nouvelles valeurs dans les enums
            foreach (var valeur in listeValeurs)
            {
                // This rebuilds the label of each stored value from its ValeurFixeId, so it
                // follows the current language.
                valeur.Libelle = EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<Inventaire.TypeRemplissageEnum>(valeur.ValeurFixeId));
            }

            // On ajoute les valeurs restantes de l'enum s'il y en a
            foreach (Inventaire.TypeRemplissageEnum typeRemplissage in Enum.GetValues(typeof(Inventaire.TypeRemplissageEnum)))
            {
                // None is never turned into a legend entry.
                if (typeRemplissage == Inventaire.TypeRemplissageEnum.None
                    || listeValeurs.Exists(item => item.ValeurFixeId.Equals(EnumHelper.GetDataValue(typeRemplissage), StringComparison.Ordinal)))
                {
                    continue;
                }

                var nouvelleValeur = new ValeurLegende
                {
                    Id = Guid.NewGuid(),
                    Couleur = CouleurHelper.DonnerCouleurStringAleatoire(rand),
                    Libelle = EnumHelper.GetResourceString(typeRemplissage),
                    ValeurFixeId = EnumHelper.GetDataValue(typeRemplissage)
                };

                // The value is added to the list before the insert. If the insert fails, the list
                // still contains it.
                listeValeurs.Add(nouvelleValeur);

                AjouterValeurLegende(legende.Id, nouvelleValeur, br);
                if (!br.IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre dont la ligne référence s'intitule Utilisation Contenant.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">Résultats</param>
        private static void CompleterListeValeursLegendeUtilisationContenant(Legende legende, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            var rand = new Random();

            // On met à jour les libellés pour prendre en compte les éventuels changements
            // de langue ainsi que les éventuelles nouvelles valeurs dans les enums
            foreach (var valeur in listeValeurs)
            {
                valeur.Libelle = EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<Parametres.UtilisationContenantEnum>(valeur.ValeurFixeId));
            }

            // On ajoute les valeurs restantes de l'enum s'il y en a
            foreach (Parametres.UtilisationContenantEnum utilisationContenant in Enum.GetValues(typeof(Parametres.UtilisationContenantEnum)))
            {
                // Unlike TypeRemplissageEnum, every member is added here, including any default
                // member.
                if (listeValeurs.Exists(item => item.ValeurFixeId.Equals(EnumHelper.GetDataValue(utilisationContenant), StringComparison.Ordinal)))
                {
                    continue;
                }

                var nouvelleValeur = new ValeurLegende
                {
                    Id = Guid.NewGuid(),
                    Couleur = CouleurHelper.DonnerCouleurStringAleatoire(rand),
                    Libelle = EnumHelper.GetResourceString(utilisationContenant),
                    ValeurFixeId = EnumHelper.GetDataValue(utilisationContenant)
                };

                listeValeurs.Add(nouvelleValeur);

                AjouterValeurLegende(legende.Id, nouvelleValeur, br);
                if (!br.IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="legendeRef">Légende référence.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">Résultats</param>
        private static void CompleterListeValeursLegendeListe(Legende legende, LegendeRef legendeRef, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // Récupération de la liste des valeurs de référence (key = valeur)
            var listeValeursRef = new Dictionary<object, object>();

            // Cas particulier du modèle qui depuis la version multilingue est une grande table de
            // références commune au GC avec sa structure spécifique
            if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ModeleBarrique, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesModelesBarriques(listeValeursRef, br);
            }

            // Cas particulier de la gestion habilité qui ne gère qu'une table simple, portrait
            // parfait de la structure des tables multilingues donc ce n'est pas nécessaire
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.Stade, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesStades(listeValeursRef, br);
            }

            // Cas spécifique des zones libres
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ZoneLibre1, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE1, listeValeursRef, br);
            }
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ZoneLibre2, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE2, listeValeursRef, br);
            }
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ZoneLibre3, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE3, listeValeursRef, br);
            }
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ZoneLibre4, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE4, listeValeursRef, br);
            }
            else if (string.Equals(legendeRef.Id, CuverieCst.LegendesRef.ZoneLibre5, StringComparison.OrdinalIgnoreCase))
            {
                ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum.ZONE_LIBRE5, listeValeursRef, br);
            }
            else // Sinon on est sur la structure classique portant le nom du référentiel
            {
                ChargerValeursReferences(legendeRef, listeValeursRef, br);
            }

            if (!br.IsSuccess)
            {
                return;
            }


            // On vire les valeurs obsolètes
            SupprimerValeursObsoletesDansUneLegendeListe(listeValeursRef, listeValeurs, br);
            if (!br.IsSuccess)
            {
                return;
            }


            // On ajoute les valeurs de la référence non encore enregistrées dans ValeurLegende
            AjouterValeursEnBaseNonPresentesDansUneLegendeListe(legende, listeValeursRef, listeValeurs, br);

            if (!br.IsSuccess)
            {
                return;
            }


            // Traitement particulier pour la légende Cahier Charges (gestion classique + valeur spécifique Select Multiple)
            if (legendeRef.Id.Equals(CuverieCst.LegendesRef.CahierCharges, StringComparison.Ordinal))
            {
                // This entry is added only when the reference id matches CahierCharges exactly,
                // with case taken into account. The earlier checks ignore case.
                CompleterListeValeursLegendeCahierCharges(legende, listeValeurs, br);
            }
        }

        /// <summary>
        /// Charge les valeurs de référence sur les modèles barriques.
        /// </summary>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="br">BusinessResult.</param>
        private static void ChargerValeursReferencesModelesBarriques(Dictionary<object, object> listeValeursRef, BusinessResult br)
        {
            var modelesBarriques = ModeleBarriqueDAL.ChargerModelesBarriques(br);
            if (!br.IsSuccess)
            {
                return;
            }

            foreach (var modeleBarrique in modelesBarriques)
            {
                // clef = Id, valeur = Designation
                listeValeursRef.Add(modeleBarrique.Id, modeleBarrique.Designation);
            }
        }

        /// <summary>
        /// Charge les valeurs de référence sur les stades.
        /// </summary>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="br">BusinessResult.</param>
        private static void ChargerValeursReferencesStades(Dictionary<object, object> listeValeursRef, BusinessResult br)
        {
            var stades = CodeLibelleDAL.ChargerCodesLibelles<Stade>(new CodeLibelleContexte
            {
                CodeDescription = new DescriptionChampCodeLibelle { NomChamp = "Code", EstObligatoire = true, EstSaisissable = true, EstUnique = true },
                LibelleDescription = new DescriptionChampCodeLibelle { NomChamp = "Libelle", EstObligatoire = true, EstSaisissable = true, EstUnique = true },
                CouleurDescription = new DescriptionChampCodeLibelle { NomChamp = "Couleur", EstSaisissable = true },
                VisibiliteDescription = new DescriptionChampCodeLibelle { NomChamp = "VisibleDansLesListes", EstSaisissable = true },
                OrdreDescritpion = new DescriptionChampCodeLibelle { NomChamp = "Ordre", EstSaisissable = true },
                DonneeSystemeIdDescription = new DescriptionChampCodeLibelle { NomChamp = "DonneeSystemeId", EstSaisissable = false },
                TypeDescription = new DescriptionChampCodeLibelle { EstSaisissable = false },

                SchemaBDD = CommonCst.SchemaBDDGC.Cuverie,
                NomTable = CommonCst.TablesGC.Cuverie.Stade
            },
             br);

            if (!br.IsSuccess)
            {
                return;
            }

            foreach (var stade in stades)
            {
                // clef = Id, valeur = Stade
                listeValeursRef.Add(stade.Id, stade);
            }
        }

        /// <summary>
        /// Charge les valeurs de référence de la catégorie zone libre passée en paramètre.
        /// </summary>
        /// <param name="categorieZoneLibre">Catégorie zone libre.</param>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="br">BusinessResult.</param>
        private static void ChargerValeursReferencesCategorieZoneLibre(CategorieZoneLibreEnum categorieZoneLibre, Dictionary<object, object> listeValeursRef, BusinessResult br)
        {
            var filter = new ValeurZoneLibreLookupFilter { CategorieZoneLibre = categorieZoneLibre };
            var valeurs = ZoneLibreDAL.ChargerValeursZonesLibresAvecFiltre(filter, br);
            if (!br.IsSuccess)
            {
                return;
            }

            foreach (var valeur in valeurs)
            {
                // clef = Id, valeur = Libelle
                listeValeursRef.Add(valeur.Id, valeur.Libelle);
            }
        }

        /// <summary>
        /// Charge des valeurs de référence standards.
        /// </summary>
        /// <param name="legendeRef">Définition d'un référentiel.</param>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="br">BusinessResult.</param>
        private static void ChargerValeursReferences(LegendeRef legendeRef, Dictionary<object, object> listeValeursRef, BusinessResult br)
        {
            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                // Placeholders 0 to 3 are the key column, the value column or the resource label
                // expression, the schema and the table. The domain filter is added only when
                // TableLieeAuDomaine is set.
                var query = "SELECT {0}, {1} FROM {2}.{3}";
                if (legendeRef.TableLieeAuDomaine)
                {
                    query += " WHERE (DomaineId = @DOMAINEID)";
                }

                var champCle = legendeRef.ChampCle;

                    // When ChampValeurResource is true, the label is read as Libelle through
                    // Commun.RenvoyerLibelle in the client's language. The reader at line 897 then
                    // reads the column "Libelle" instead of ChampValeur.
                    var champValeur = (legendeRef.ChampValeurResource.HasValue && legendeRef.ChampValeurResource.Value) ?
                                        "Commun.RenvoyerLibelle(ResourceId, @PAYSID, @LANGUEID) AS Libelle" :
                                        legendeRef.ChampValeur;
                var schemaTable = legendeRef.SchemaTable;
                var nomTable = legendeRef.NomTable;

                query = string.Format(CultureInfo.InvariantCulture, query, champCle, champValeur, schemaTable, nomTable);

                using (var cmd = session.CreateSqlCommand(query))
                {
                    if (legendeRef.TableLieeAuDomaine)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    }

                    if (legendeRef.ChampValeurResource.HasValue && legendeRef.ChampValeurResource.Value)
                    {
                        // @PAYSID and @LANGUEID appear in the query only in the resource case, so
                        // they are added only then.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    }

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Dictionary.Add throws when a key appears twice. The key column must
                            // therefore be unique within the rows read.
                            listeValeursRef.Add(dr[champCle], (legendeRef.ChampValeurResource.HasValue && legendeRef.ChampValeurResource.Value) ? dr["Libelle"] : dr[legendeRef.ChampValeur]);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime dans la liste de valeurs en entrée toutes les valeurs qui ne sont pas présentes dans la base de référence fournis en entrée.
        /// </summary>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="listeValeurs">Liste de valeurs à compléter.</param>
        /// <param name="br">BusinessResult.</param>
        private static void SupprimerValeursObsoletesDansUneLegendeListe(Dictionary<object, object> listeValeursRef, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // On supprime les valeurs plus présentes dans la base de référence
            for (int i = listeValeurs.Count - 1; i >= 0; i--)
            {
                object valeurAccessiblePourCle = null;

                // Les légendes en les listes gèrent 2 type de clefs : string ou guid
                if (!listeValeurs[i].ValeurListeCodeInterne.IsNullOrEmpty())
                {
                    valeurAccessiblePourCle = listeValeurs[i].ValeurListeCodeInterne;
                }
                else if (!GuidHelper.IsNullOrEmpty(listeValeurs[i].ValeurListeIdTech))
                {
                    valeurAccessiblePourCle = listeValeurs[i].ValeurListeIdTech;
                }

                if (valeurAccessiblePourCle == null)
                {
                    continue;
                }


                // On peut tester l'existence de la valeur dans la base de référence
                if (listeValeursRef.ContainsKey(valeurAccessiblePourCle))
                {
                    // Cas particulier du stade qui est une classe spécifique afin de récupérer la couleur en plus du libellé,
                    // donc les 2 sont à metre à jour, ailleurs c'est une simple valeur chaine
                    if (listeValeursRef[valeurAccessiblePourCle] is Stade stade)
                    {
                        listeValeurs[i].Libelle = stade.Libelle;
                    }
                    else
                    {
                        listeValeurs[i].Libelle = listeValeursRef[valeurAccessiblePourCle].ToString();
                    }
                }
                else // Sinon elle n'est plus dans la base de référence, obsolète, on la supprime
                {
                    // The row is deleted before the in-memory item is removed. On failure the list
                    // still contains the item.
                    SupprimerValeurLegende(listeValeurs[i].Id, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    listeValeurs.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Ajout dans la liste de valeurs en entrée toutes les valeurs qui sont présentes dans la base de référence fournis en entrée et qui ne sont pas déjà dans la liste en entrée.
        /// </summary>
        /// <param name="legende">Légende à laquelle associer les lignes en base.</param>
        /// <param name="listeValeursRef">Liste (clef, valeur) des éléments de référence.</param>
        /// <param name="listeValeurs">Liste de valeurs à compléter.</param>
        /// <param name="br">BusinessResult.</param>
        private static void AjouterValeursEnBaseNonPresentesDansUneLegendeListe(Legende legende, Dictionary<object, object> listeValeursRef, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            var rand = new Random();

            foreach (var valeurRef in listeValeursRef)
            {
                // For Stade the reference value is a Stade object, not a string. Its colour comes
                // from the stade itself rather than from a random colour.
                if (CuverieCst.LegendesRef.Stade.Equals(legende.LegendeRefId, StringComparison.Ordinal))
                {
                    // The Guid cast assumes that stade ids are Guids, which line 828 ensures.
                    if (listeValeurs.Exists(item => item.ValeurListeIdTech.IsEqual(((Guid)valeurRef.Key))))
                    {
                        continue;
                    }

                    // Cas particulier du stade
                    var stade = (Stade)valeurRef.Value;
                    var valeurLegendeStade = new ValeurLegende
                    {
                        Id = Guid.NewGuid(),
                        Couleur = stade.Couleur,
                        Libelle = stade.Libelle,
                        ValeurListeIdTech = (Guid)valeurRef.Key
                    };

                    listeValeurs.Add(valeurLegendeStade);

                    AjouterValeurLegende(legende.Id, valeurLegendeStade, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }
                else
                {
                    // A string key is matched against ValeurListeCodeInterne, and a Guid key
                    // against ValeurListeIdTech. Keys of any other type are never added.
                    if (valeurRef.Key is string)
                    {
                        if (listeValeurs.Exists(item => item.ValeurListeCodeInterne.Equals((string)valeurRef.Key, StringComparison.Ordinal)))
                        {
                            continue;
                        }

                        var valeurLegendeCodeInterne = new ValeurLegende
                        {
                            Id = Guid.NewGuid(),
                            Couleur = CouleurHelper.DonnerCouleurStringAleatoire(rand),
                            Libelle = (string)valeurRef.Value,
                            ValeurListeCodeInterne = (string)valeurRef.Key
                        };

                        listeValeurs.Add(valeurLegendeCodeInterne);

                        AjouterValeurLegende(legende.Id, valeurLegendeCodeInterne, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                    }

                    if (valeurRef.Key is Guid && !listeValeurs.Exists(item => item.ValeurListeIdTech.IsEqual((Guid)valeurRef.Key)))
                    {
                        var valeurLegendeIdTech = new ValeurLegende
                        {
                            Id = Guid.NewGuid(),
                            Couleur = CouleurHelper.DonnerCouleurStringAleatoire(rand),
                            Libelle = (string)valeurRef.Value,
                            ValeurListeIdTech = (Guid)valeurRef.Key
                        };
                        listeValeurs.Add(valeurLegendeIdTech);
                        AjouterValeurLegende(legende.Id, valeurLegendeIdTech, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre dont la ligne référence s'intitule Cahier Charges.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">BusinessResult.</param>
        private static void CompleterListeValeursLegendeCahierCharges(Legende legende, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            var rand = new Random();

            // Le sélect multiple pour la légende des cahiers des charges est une valeur
            // particulière qui provient de la légende référence, on l'insère dans le
            // jeu de valeurs s'il n'est pas déjà enregistré
            var valeurMultiple = listeValeurs.Find(item => CuverieCst.LegendesRef.CahierCharges.Equals(item.ValeurFixeId, StringComparison.Ordinal));

            // Valeurs déjà enregistrées
            if (valeurMultiple != null)
            {
                // The label is re-read on each load so that a change of language is applied.
                valeurMultiple.Libelle = ApplicationResources.Instance.GetString("Cuverie.Divers.PlusieursCahiersCharges");
                return;
            }

            // On l'ajoute puis on enregistre
            var nouvelleValeur = new ValeurLegende
            {
                Id = Guid.NewGuid(),
                Couleur = CouleurHelper.DonnerCouleurStringAleatoire(rand),
                Libelle = ApplicationResources.Instance.GetString("Cuverie.Divers.PlusieursCahiersCharges"),
                ValeurFixeId = CuverieCst.LegendesRef.CahierCharges

            };

            listeValeurs.Add(nouvelleValeur);

            AjouterValeurLegende(legende.Id, nouvelleValeur, br);
        }

        /// <summary>
        /// Complète les valeurs de la légende passée en paramètre - méthode dédiée aux légendes de type plage.
        /// </summary>
        /// <param name="legende">Légende.</param>
        /// <param name="legendeRef">Légende référence.</param>
        /// <param name="listeValeurs">Liste des valeurs actuellement en base.</param>
        /// <param name="br">BusinessResult.</param>
        private static void CompleterListeValeursLegendePlage(Legende legende, LegendeRef legendeRef, List<ValeurLegende> listeValeurs, BusinessResult br)
        {
            // On boucle sur la plage automatiquement pour les légendes Pourcentage en tenant compte du nombre de couleur déjà enregistré,
            // pour toutes les autres légendes (type Plage), on calcul en fonction du maximum dans le domaine.
            var listeValeurOrdonne = listeValeurs.OrderBy(item => item.ValeurPlageMin).ToList();

            // RemplissagePourcentage always uses 100 as its upper bound. Every other range legend
            // takes the largest value of its source column.
            var valeurMax = 0.0;
            if (CuverieCst.LegendesRef.RemplissagePourcentage.Equals(legendeRef.Id, StringComparison.Ordinal))
            {
                valeurMax = 100;
            }
            else
            {
                // This returns 0 when the source table has no rows, or when the MAX is NULL or not
                // a double, decimal or int. The calculation that follows must not receive 0, so in
                // that case the stored bands are kept as they are.
                valeurMax = DonnerValeurMaximumPlage(legendeRef, br);
                if (!br.IsSuccess || valeurMax == 0)
                {
                    return;
                }
            }

            var rand = new Random();

            // Remarque : valeurMax ne doit pas être égal à 0 dans le calcul des valeurs d'une plage.
            var nouveauListeValeurs = LegendeRules.CalculerValeursLegendePlage(
                valeurMax,
                listeValeurs.Count > 0 ? listeValeurOrdonne.Count : 5,
                listeValeurs.Count > 0 ? listeValeurOrdonne[0].Couleur : CouleurHelper.DonnerCouleurStringAleatoire(rand),
                listeValeurs.Count > 0 ? listeValeurOrdonne[listeValeurOrdonne.Count - 1].Couleur : CouleurHelper.DonnerCouleurStringAleatoire(rand),
                CuverieCst.LegendesRef.Capacite.Equals(legendeRef.Id, StringComparison.Ordinal) || CuverieCst.LegendesRef.RemplissageUnite.Equals(legendeRef.Id, StringComparison.Ordinal));

            // The stored bands are deleted only after the new ones have been computed. If the
            // computation throws, the rows already in the table stay untouched.
            SupprimerValeursLegendesParLegendeId(legende.Id, br);
            if (!br.IsSuccess)
            {
                return;
            }

            foreach(var valeurCalculee in nouveauListeValeurs)
            {
                AjouterValeurLegende(legende.Id, valeurCalculee, br);
                if (!br.IsSuccess)
                {
                    return;
                }
            }

            // The caller's list is replaced only after every insert has succeeded. On a failed
            // insert it still holds the old bands, while the table may hold only part of the new
            // ones.
            listeValeurs.Clear();
            listeValeurs.AddRange(nouveauListeValeurs);
        }

        /// <summary>
        /// Récupère la valeur maximum pour une max pour une plage.
        /// </summary>
        /// <param name="legendeRef">Référence de la légende sélectionnée.</param>
        /// <param name="br">BusinessResult.</param>
        private static double DonnerValeurMaximumPlage(LegendeRef legendeRef, BusinessResult br)
        {
            var maxValeur = 0.0;

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                // The column, schema and table names come from the LegendeRef row and are inserted
                // as text. Only the domain id is sent as a parameter.
                var query = "SELECT MAX({0}) AS ValeurMax FROM {1}.{2}";
                if (legendeRef.TableLieeAuDomaine)
                {
                    query += " WHERE (DomaineId = @DOMAINEID)";
                }

                var champValeur = legendeRef.ChampValeur;
                var schemaTable = legendeRef.SchemaTable;
                var nomTable = legendeRef.NomTable;

                query = string.Format(CultureInfo.InvariantCulture, query, champValeur, schemaTable, nomTable);

                using (var cmd = session.CreateSqlCommand(query))
                {
                    if (legendeRef.TableLieeAuDomaine)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    }

                    using (var dr = cmd.ExecuteReader())
                    {
                        // An aggregate without GROUP BY returns exactly one row, so this loop runs
                        // once.
                        while (dr.Read())
                        {
                            var valeurCourante = dr["ValeurMax"];

                            // Only double, decimal and int results are converted. Any other column
                            // type, and DBNull, leaves maxValeur at 0.
                            if (valeurCourante is double)
                            {
                                maxValeur = ((double)valeurCourante);
                            }
                            else if (valeurCourante is decimal)
                            {
                                maxValeur = Convert.ToDouble((decimal)valeurCourante);
                            }
                            else if (valeurCourante is int)
                            {
                                maxValeur = Convert.ToDouble((int)valeurCourante);
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return maxValeur;
        }

        /// <summary>
        /// Ajout d'une valeur de légende.
        /// </summary>
        /// <param name="legendeId">Légende à associer à la valeur en cours de traitement.</param>
        /// <param name="valeurLegende">Valeur à ajouter en base.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public static void AjouterValeurLegende(Guid legendeId, ValeurLegende valeurLegende, BusinessResult br)
        {
            Requires.NotNull(valeurLegende, "valeurLegende");
            Requires.NotNull(br, "br");

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "INSERT INTO Cuverie.ValeurLegende( Id, DomaineId, LegendeId, Couleur, ValeurFixeId, ValeurListeCodeInterne, ValeurListeIdTech, ValeurPlageMax, ValeurPlageMin) " +
                "VALUES ( @ID, @DOMAINEID, @LEGENDEID, @COULEUR, @VALEURFIXEID, @VALEURLISTECODEINTERNE, @VALEURLISTEIDTECH, @VALEURPLAGEMAX, @VALEURPLAGEMIN)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.Id.ParameterName, valeurLegende.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.LegendeId.ParameterName, legendeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.Couleur.ParameterName, valeurLegende.Couleur));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurFixeId.ParameterName, valeurLegende.ValeurFixeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurListeCodeInterne.ParameterName, valeurLegende.ValeurListeCodeInterne));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurListeIdTech.ParameterName, valeurLegende.ValeurListeIdTech));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurPlageMax.ParameterName, valeurLegende.ValeurPlageMax));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurPlageMin.ParameterName, valeurLegende.ValeurPlageMin));

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Modifier une valeur de légende.
        /// </summary>
        /// <param name="valeurLegende">Valeur à modifier en base.</param>
        /// <param name="br">Résultat de l'opération.</param>
        /// <returns>Indicateur si la légende a réellement modifier une légende en base de donnée.</returns>
        internal static bool ModifierValeurLegende(ValeurLegende valeurLegende, BusinessResult br)
        {
            bool estMiseAJour = false;
            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "UPDATE Cuverie.ValeurLegende " +
                                     "SET Couleur = @COULEUR, ValeurFixeId = @VALEURFIXEID, ValeurListeCodeInterne = @VALEURLISTECODEINTERNE, " +
                                         "ValeurListeIdTech = @VALEURLISTEIDTECH, ValeurPlageMax = @VALEURPLAGEMAX, ValeurPlageMin = @VALEURPLAGEMIN " +
                                     "WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.Id.ParameterName, valeurLegende.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.Couleur.ParameterName, valeurLegende.Couleur));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurFixeId.ParameterName, valeurLegende.ValeurFixeId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurListeCodeInterne.ParameterName, valeurLegende.ValeurListeCodeInterne));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurListeIdTech.ParameterName, valeurLegende.ValeurListeIdTech));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurPlageMax.ParameterName, valeurLegende.ValeurPlageMax));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.ValeurPlageMin.ParameterName, valeurLegende.ValeurPlageMin));

                    var result = cmd.ExecuteNonQuery();
                    // The caller treats false as "row not found, insert it".
                    estMiseAJour = result.CommandResult > 0;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estMiseAJour;
        }

        /// <summary>
        /// Suppression d'une valeur de légende.
        /// </summary>
        /// <param name="valeurLegendeId">Id de la valeur à supprimer en base.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public static void SupprimerValeurLegende(Guid valeurLegendeId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "DELETE FROM Cuverie.ValeurLegende WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    // This wrapper surrounds the delete of a single value.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ValeurLegende, valeurLegendeId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.Id.ParameterName, valeurLegendeId));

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
        /// Suppression des valeurs de légende dont l'id de valeurs légende correspond à la légende passée en paramètre.
        /// </summary>
        /// <param name="legendeId">Id de la légende dont la liste de valeurs est supprimée de la base.</param>
        public static void SupprimerValeursLegendesParLegendeId(Guid legendeId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            using (var session = new GCDataAccessSession(br, typeof(LegendeDAL)))
            {
                const string query = "DELETE FROM Cuverie.ValeurLegende WHERE (DomaineId = @DOMAINEID) AND (LegendeId = @LEGENDEID) ";
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLLegendes.ValeurLegende.LegendeId.ParameterName, legendeId));

                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #endregion


        #region Méthodes statiques privées.

        /// <summary>
        /// Lit l'enregistrement Légende positionné sur le DataReaderResult en entrée et retourne l'objet metier Legende.
        /// </summary>
        /// <param name="dataReader">DataReaderResult positionné sur un enregistrement valide de Légende.</param>
        /// <returns>L'objet Legende lu dans la base de données.</returns>
        internal static Legende ChargerLegendeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new Legende
            {
                Id = dataReader.GetValue<Guid>("Id"),
                LegendeRefId = dataReader.GetStringValue("LegendeRefId"),
                Libelle = dataReader.GetStringValue("Libelle"),
                Ordre = dataReader.GetValue<int>("Ordre"),
                TypeLegende = EnumHelper.GetValueOfEnum<TypeLegendeEnum>(dataReader.GetStringValue("TypeLegendeId")),
                Visible = dataReader.GetValue<bool>("Visible")
            };
        }

        /// <summary>
        /// Lit l'enregistrement LegendeRef positionné sur le DataReaderResult en entrée et retourne l'objet metier LegendeRef.
        /// </summary>
        /// <param name="dataReader">DataReaderResult positionné sur un enregistrement valide de LegendeRef.</param>
        /// <returns>L'objet LegendeRef lu dans la base de données.</returns>
        internal static LegendeRef ChargerLegendeRefDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new LegendeRef
            {
                Id = dataReader.GetStringValue("Id"),
                ChampCle = dataReader.GetStringValue("ChampCle"),
                ChampValeur = dataReader.GetStringValue("ChampValeur"),
                ChampValeurResource = dataReader.GetNullableValue<bool>("ChampValeurResource"),
                Libelle = dataReader.GetStringValue("Libelle"),
                NomTable = dataReader.GetStringValue("NomTable"),
                OrdreParDefaut = dataReader.GetValue<int>("OrdreParDefaut"),
                SchemaTable = dataReader.GetStringValue("SchemaTable"),
                TableLieeAuDomaine = dataReader.GetValue<bool>("TableLieeAuDomaine"),
                TypeLegende = EnumHelper.GetValueOfEnum<TypeLegendeEnum>(dataReader.GetStringValue("TypeLegendeId")),
                VisibleParDefaut = dataReader.GetValue<bool>("VisibleParDefaut")
            };
        }

        /// <summary>
        /// Lit l'enregistrement ValeurLegende positionné sur le DataReaderResult en entrée et retourne l'objet metier ValeurLegende.
        /// </summary>
        /// <param name="dataReader">DataReaderResult positionné sur un enregistrement valide de ValeurLegende.</param>
        /// <returns>L'objet ValeurLegende lu dans la base de données.</returns>
        internal static ValeurLegende ChargerValeurLegendeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new ValeurLegende
            {
                Id = dataReader.GetValue<Guid>("Id"),
                Couleur = dataReader.GetStringValue("Couleur"),
                ValeurFixeId = dataReader.GetStringValue("ValeurFixeId"),
                ValeurListeCodeInterne = dataReader.GetStringValue("ValeurListeCodeInterne"),
                ValeurListeIdTech = dataReader.GetNullableValue<Guid>("ValeurListeIdTech"),
                ValeurPlageMax = dataReader.GetNullableValue<double>("ValeurPlageMax"),
                ValeurPlageMin = dataReader.GetNullableValue<double>("ValeurPlageMin")
            };
        }

        #endregion
    }
}
