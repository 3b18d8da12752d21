using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Every statement here is limited to the domain returned by GCService.RenvoyerDomaine(), so
    /// rows of other domains are never read, changed or deleted. Each public method opens its own
    /// session and completes it only when the BusinessResult is still a success.
    /// </summary>
    internal static class CollaborateurGCDal
    {
        #region Sauvegarde
        /// <summary>
        ///     Méthode permettant de sauvegarder le collaborateurGC
        /// </summary>
        /// <param name="collaborateur">Le collaborateur Gestion Commerciale</param>
        /// <returns></returns>
        internal static BusinessResult SauverCollaborateurGC(CollaborateurGC collaborateur)
        {
            BusinessResult bizResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSauverCollaborateurGC(session, collaborateur))
                {
                    // The returned result is disposed as soon as it is checked; an error recorded
                    // in bizResult leaves the session without Complete.
                    using (command.ExecuteNonQuery())
                    {
                        // on arrête le traitement s'il y a une erreur
                        if (!bizResult.IsSuccess)
                        {
                            return bizResult;
                        }
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return bizResult;
        }

        /// <summary>
        ///     Renvoi la commande nécessaire à la sauvegarde du CollaborateurGC
        /// </summary>
        /// <param name="session">La session de travail</param>
        /// <param name="collaborateur">La collaborateurGC à sauvegarder</param>
        /// <returns>La commande préparée</returns>
        private static DataAccessCommand ObtenirCommandPourSauverCollaborateurGC(GCDataAccessSession session, CollaborateurGC collaborateur)
        {
            #region Sauvegarde Collaborateur
            // Upsert in one batch: the UPDATE runs first and the INSERT only when it touched no
            // row, so saving an existing Id in the domain changes it and a new Id creates it.
            // Reordering or splitting the two statements would lose that behaviour.
            string sqlCollaborateur = string.Concat(
              "UPDATE GCGestCom.Collaborateur ",
              "SET ",
                    "FonctionCollaborateurId = @FonctionCollaborateurId ",
                    ",CoutRevient = @CoutRevient ",
                    ",VisibleDansLesListes = @VisibleDansLesListes ",
                    ",Actif = @Actif ",
                    ",Droit = @Droit ",
              "WHERE ",
                    "DomaineId = @DomaineId ",
              "AND ",
                    "Id = @Id ",
              "IF @@ROWCOUNT=0 ",
              "BEGIN ",
              "INSERT INTO GCGestCom.Collaborateur (DomaineId, Id, FonctionCollaborateurId, CoutRevient, VisibleDansLesListes, Actif, Droit) ",
              "VALUES (@DomaineId, @Id, @FonctionCollaborateurId, @CoutRevient, @VisibleDansLesListes, @Actif, @Droit) ",
              "END");

            DataAccessCommand command = session.CreateSqlCommand(sqlCollaborateur);
            // The same parameters serve both the UPDATE and the INSERT branch, so every column
            // named in either must be set here.
            AlimenterParametresCollaborateurGC(collaborateur, command);
            #endregion Sauvegarde Collaborateur

            return command;
        }

        /// <summary>
        /// Méthode permettant de donner droit de consultation sur les éléments de gestion commerciale à tous les collaborateurs sauf un.
        /// </summary>
        /// <param name="idCollaborateur">Identifiant du collaborateur pour lequel on ne veut pas donner les droits.</param>
        /// <returns>Indique si la gestion par collaborateur s'est déroulé comme prévu ou s'il y a eu une erreur.</returns>
        internal static BusinessResult DonnerDroitConsultationATousCollaborateursSauf(Guid idCollaborateur)
        {
            BusinessResult bizResult = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = ObtenirCommandPourDonnerDroitConsultationATousCollaborateursSauf(session, idCollaborateur))
                {
                    using (command.ExecuteNonQuery())
                    {
                        // on arrête le traitement s'il y a une erreur
                        if (!bizResult.IsSuccess)
                        {
                            return bizResult;
                        }
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return bizResult;
        }

        /// <summary>
        /// Méthode permettant d'obtenir la requête nécessaire pour donner droit de consultation sur les éléments de gestion commerciale
        /// à tous les collaborateurs sauf un.
        /// </summary>
        /// <param name="session">La session pour la création de la commande.</param>
        /// <param name="idCollaborateur">Identifiant du collaborateur pour lequel on ne veut pas donner les droits.</param>
        /// <returns>La commande sur laquelle lancer l'exécution.</returns>
        private static DataAccessCommand ObtenirCommandPourDonnerDroitConsultationATousCollaborateursSauf(
            GCDataAccessSession session,
            Guid idCollaborateur)
        {
            // Every row of the domain except @Id is set to the Consulter right, including inactive
            // or hidden staff; the excluded member keeps whatever right it had. An Id not present
            // in the domain means all rows are updated.
            DataAccessCommand command = session.CreateSqlCommand("UPDATE GCGestCom.Collaborateur SET Droit = @Droit WHERE DomaineId = @DomaineId AND Id <> @Id");

            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", idCollaborateur);
            // The right is stored as its data value from EnumHelper, the same form the loader
            // turns back into the enum.
            command.SetParam("@Droit",
                             EnumHelper.GetDataValue(CommonCst.DroitSaisieCollaborateurEnum.ConsultationSeulement));

            return command;
        }

        /// <summary>
        /// permet d'alimenter les paramètres de la commande liée au Collaborateur
        /// </summary>
        /// <param name="collaborateur">La classe contenant les informations</param>
        /// <param name="command">Le command liée au collaborateur</param>
        private static void AlimenterParametresCollaborateurGC(CollaborateurGC collaborateur, DataAccessCommand command)
        {
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", collaborateur.Id);
            command.SetParam("@FonctionCollaborateurId", collaborateur.FonctionCollaborateurId);
            command.SetParam("@CoutRevient", collaborateur.CoutRevient);
            command.SetParam("@VisibleDansLesListes", collaborateur.Visibilite);
            // The table stores the positive flag Actif while the object holds Inutilisable, so the
            // value is inverted here and again when reading.
            command.SetParam("@Actif", !collaborateur.Inutilisable);
            // Droit is written as the enum's data value, matching the string read back in
            // ObtenirCollaborateurGCDepuisReader.
            command.SetParam("@Droit", EnumHelper.GetDataValue(collaborateur.DroitSaisie));
        }
        #endregion Sauvegarde

        #region Chargement

        #region Charger Liste Collaborateur

        /// <summary>
        ///     Charge une liste de collaborateurGC avec un filtre passé en paramètre
        /// </summary>
        /// <param name="filtre">Le filtre permettant d'applique une restriction  à la liste des collaborateursGC chargés</param>
        /// <returns>La liste des collaborateurs chargés</returns>
        internal static BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGCAvecFiltre(TiersFiltre filtre)
        {
            var bizResult = new BusinessResult<IEnumerable<CollaborateurGC>>();
            var listeCollaborateurGC = new List<CollaborateurGC>();

            using (var session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSelectionnerCollaborateursGCAvecFiltre(session, filtre))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeCollaborateurGC.Add(ObtenirCollaborateurGCDepuisReader(dataReader));
                        }
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            bizResult.Value = listeCollaborateurGC;
            return bizResult;
        }

        /// <summary>
        ///     Charge un un objet collaborateurGC avec un filtre passé en paramètre
        /// </summary>
        /// <param name="session">La session permettant de se connecter à la base pour l'execution de la commande</param>
        /// <param name="filtre">Le filtre permettant d'applique une restriction  à la liste des collaborateursGC chargés</param>
        /// <returns>La commandea éxecuter</returns>
        private static DataAccessCommand ObtenirCommandPourSelectionnerCollaborateursGCAvecFiltre(
            GCDataAccessSession session,
            TiersFiltre filtre)
        {
            var sbSQL = new StringBuilder();
            sbSQL.Append("SELECT Id,FonctionCollaborateurId,CoutRevient,VisibleDansLesListes,Actif,Droit ");
            sbSQL.Append("FROM GCGestCom.Collaborateur ");
            sbSQL.Append("WHERE DomaineId = @DomaineId ");

            // Without the option to include unusable staff, only rows with Actif = 1 are kept;
            // with it, no Actif condition is added at all.
            if (!filtre.PrendreInutilisables)
            {
                sbSQL.Append("AND Actif = @Actif ");
            }

            // This clause has no trailing space, so it must stay the last one appended or the next
            // clause would be glued to it.
            if (!filtre.PrendreNonVisibles)
            {
                sbSQL.Append("AND VisibleDansLesListes = @VisibleDansLesListes");
            }

            DataAccessCommand command = session.CreateSqlCommand(sbSQL.ToString());
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            // Both parameters are always set even when their clause is absent; when unused they
            // are ignored. When present, each is true, since the clause is only added when the
            // option is false.
            command.SetParam("@Actif", !filtre.PrendreInutilisables);
            command.SetParam("@VisibleDansLesListes", !filtre.PrendreNonVisibles);

            return command;
        }

        /// <summary>
        /// Permet de charger une liste d'identifiants des collaborateurs GC existant sur le domaine.
        /// </summary>
        /// <returns>La liste des identifiants des collaborateurs GC connus dans la base des données. </returns>
        internal static BusinessResult<List<Guid>> ChargerListeIdentifiantsCollaborateursGC()
        {
            var bizResult = new BusinessResult<List<Guid>>();
            var listeIdsCollaborateurGC = new List<Guid>();
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT Id ");
            sbSQL.Append("FROM GCGestCom.Collaborateur ");
            sbSQL.Append("WHERE DomaineId = @DomaineId");

            using (GCDataAccessSession session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sbSQL.ToString()))
                {
                    // The parameter name is written differently from the @DomaineId used in the
                    // query text; this relies on how SetParam matches names.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeIdsCollaborateurGC.Add(dataReader.GetValue<Guid>("Id"));
                        }
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            bizResult.Value = listeIdsCollaborateurGC;
            return bizResult;
        }
        #endregion Charger Liste Collaborateur

        #region Charger Un Collaborateur

        /// <summary>
        ///     permet de remplir les info nécesaire à partir d'un datareader sql
        /// </summary>
        /// <param name="dataReader">Le datareader contenant les données</param>
        /// <returns>Le collaborateur nouvellement créé</returns>
        private static CollaborateurGC ObtenirCollaborateurGCDepuisReader(DataAccessReaderResult dataReader)
        {
            // FonctionCollaborateurId and CoutRevient may be NULL in the table and stay null here;
            // Id, VisibleDansLesListes and Actif are read as required values.
            return new CollaborateurGC
            {
                Id = dataReader.GetValue<Guid>("Id"),
                FonctionCollaborateurId = dataReader.GetNullableValue<Guid>("FonctionCollaborateurId"),
                CoutRevient = dataReader.GetNullableValue<decimal>("CoutRevient"),
                Visibilite = dataReader.GetValue<Boolean>("VisibleDansLesListes"),
                Inutilisable = !dataReader.GetValue<Boolean>("Actif"),
                DroitSaisie = EnumHelper.GetValueOfEnum<CommonCst.DroitSaisieCollaborateurEnum>(dataReader.GetStringValue("Droit"))
            };
        }

        /// <summary>
        ///     Charge un un objet collaborateurGC
        /// </summary>
        /// <param name="id">le collaborateur à charger</param>
        /// <returns>le collaborateur chargé</returns>
        internal static BusinessResult<CollaborateurGC> ChargerCollaborateurGC(Guid id)
        {
            var bizResult = new BusinessResult<CollaborateurGC>();

            using (var session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSelectionnerCollaborateurGC(session, id))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is used; when none matches in the domain, Value stays
                        // at its default and the result is still a success.
                        if (dataReader.Read())
                        {
                            bizResult.Value = ObtenirCollaborateurGCDepuisReader(dataReader);
                        }
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        ///     Charge un un objet collaborateurGC avec un filtre passé en paramètre
        /// </summary>
        /// <param name="session">La session permettant de se connecter à la base pour l'execution de la commande</param>
        /// <param name="id">le collaborateur à charger</param>
        /// <returns>La commandea éxecuter</returns>
        private static DataAccessCommand ObtenirCommandPourSelectionnerCollaborateurGC(GCDataAccessSession session, Guid id)
        {
            DataAccessCommand command = session.CreateSqlCommand(@"SELECT Id,FonctionCollaborateurId,CoutRevient,VisibleDansLesListes,Actif,Droit FROM GCGestCom.Collaborateur WHERE DomaineId = @DomaineId AND Id = @Id ");
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", id);
            return command;
        }

        #endregion Charger Un Collaborateur
        #endregion Chargement

        #region Suppression

        /// <summary>
        /// permet de supprimmer le collaborateurGC
        /// </summary>
        /// <param name="idCollaborateurGC">idCollaborateurGC</param>
        /// <returns>Le BusinessResult</returns>
        internal static BusinessResult SupprimerCollaborateurGC(Guid idCollaborateurGC)
        {
            var bizResult = new BusinessResult();
            using (var session = new GCDataAccessSession(bizResult, typeof(CollaborateurGCDal)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSupprimerCollaborateurGC(idCollaborateurGC, session))
                {
                    // The delete helper wraps the statement, given the schema, table and id of the
                    // row being removed, so it must enclose the ExecuteNonQuery call.
                    using (new GCDataAccessSessionDelete(session, command,
                                                           CommonCst.SchemaBDDGC.GCGestCom,
                                                           CommonCst.TablesGC.GCGestCom.Collaborateur,
                                                           idCollaborateurGC))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return bizResult;
        }

        /// <summary>
        /// Renvoi la commande qui permet de ssupprimer un collaborateurGC
        /// </summary>
        /// <param name="idCollaborateurGC">Le id du collaborateurGC à supprimmer</param>
        /// <param name="session">La session</param>
        /// <returns></returns>
        private static DataAccessCommand ObtenirCommandPourSupprimerCollaborateurGC(Guid idCollaborateurGC, GCDataAccessSession session)
        {
            // The domain condition keeps a deletion from reaching a member with the same Id in
            // another domain.
            DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCGestCom.Collaborateur WHERE DomaineId = @DomaineId AND Id = @Id");
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@Id", idCollaborateurGC);
            return command;
        }

        /// <summary>
        /// permet la suppression du commentaire collaborateur dans CollaborateurCommentaire
        /// </summary>
        /// <param name="idCollaborateurGC">id du collaborateur</param>
        /// <returns>Le businessResult</returns>
        internal static BusinessResult SupprimerCommentaireCollaborateur(Guid idCollaborateurGC)
        {
            var bizResult = new BusinessResult();
            // The session is created with the type VendeurDAL, unlike the other methods of this
            // class.
            using (var session = new GCDataAccessSession(bizResult, typeof(VendeurDAL)))
            {
                using (DataAccessCommand command = ObtenirCommandPourSupprimmerCommentaire(idCollaborateurGC, session))
                {
                    // The helper receives the Collaborateur table name although the command
                    // deletes from CollaborateurCommentaire.
                    using (new GCDataAccessSessionDelete(session, command,
                                                           CommonCst.SchemaBDDGC.GCGestCom,
                                                           CommonCst.TablesGC.GCGestCom.Collaborateur,
                                                           idCollaborateurGC))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                if (bizResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return bizResult;
        }

        /// <summary>
        /// permet d'avoir la commandhabituelle pour supprimer le commentaire d'un collaborateur
        /// </summary>
        /// <param name="idCollaborateurGC">le collaborateur</param>
        /// <param name="session">la session de travail</param>
        /// <returns>la commande habituelle</returns>
        private static DataAccessCommand ObtenirCommandPourSupprimmerCommentaire(Guid idCollaborateurGC, GCDataAccessSession session)
        {
            // All comment rows of the member in the domain are removed; when none exist the
            // statement affects no row and the result stays a success.
            DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.CollaborateurCommentaire WHERE DomaineId = @DomaineId AND CollaborateurId = @CollaborateurId");
            command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("@CollaborateurId", idCollaborateurGC);

            return command;
        }
        #endregion Suppression
    }
}
