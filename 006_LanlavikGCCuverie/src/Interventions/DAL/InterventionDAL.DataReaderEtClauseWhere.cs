using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Figeage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Text;
#if !DEFINE_SERVERCUVERIE
using System.Linq;
using Lanlavik.GC.Common.Entities;
#endif

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Classe d'accès aux interventions
    /// </summary>
    internal static partial class InterventionDAL
    {
        /// <summary>
        /// Supprimer les liens d'intervention-prestataire par l'intervention id
        /// </summary>
        /// <param name="interventionId">intervention id</param>
        /// <param name="br">Le résultat de l'exécution</param>
        private static void SupprimerLiensInterventionPrestatairesParInterventionId(Guid interventionId, BusinessResult br)
        {
            string sqlDelete = "DELETE FROM Cuverie.IntervPrest" +
                               " WHERE (DomaineId=@DOMAINEID)" +
                               " AND (InterventionId = @INTERVENTIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, MethodInfo.GetCurrentMethod().DeclaringType))
            {
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand(sqlDelete))
                using (new GCDataAccessSessionDelete(session, sqlCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.IntervPrest, interventionId))
                {
                    //Ajout des paramètres pour la requête
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervPrest.InterventionId.ParameterName, interventionId));

                    //Exécute la requête
                    sqlCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter les liens du mouvement vendange et des lots de vendange
        /// </summary>
        /// <param name="mvtId">Mvt id</param>
        /// <param name="lotVendangeId">Le lot de vendange</param>
        /// <param name="br">Le résultat de l'exécution</param>
        private static void AjouterLienMouvementLotVendange(Guid mvtId, Guid lotVendangeId, BusinessResult br)
        {
            string sqlUpdate = " UPDATE Cuverie.LotVendange" +
                               " SET MvtId = @MvtId " +
                               " WHERE (DomaineId=@DOMAINEID)" +
                               " AND (Id = @Id)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, MethodInfo.GetCurrentMethod().DeclaringType))
            {
                using (DataAccessCommand CommandUpdate = session.CreateSqlCommand(sqlUpdate))
                {
                    //Ajout des paramètres pour la requête
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, mvtId));
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, lotVendangeId));

                    //Exécute la requête
                    CommandUpdate.ExecuteNonQuery();
                }

                //quitter le DAS
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer les liens du mouvement et des lots de vendanges au niveau des lots de vendanges
        /// </summary>
        /// <param name="mvtId">Mvt id</param>
        /// <param name="br">Le résultat de l'exécution</param>
        private static void SupprimerLiensVendangeLotsVendangesParMouvementId(Guid mvtId, BusinessResult br)
        {
            string sqlUpdate = " UPDATE Cuverie.LotVendange " +
                              " SET MvtId = null " +
                              " WHERE (DomaineId=@DOMAINEID)" +
                              " AND (MvtId = @MvtId) ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, MethodInfo.GetCurrentMethod().DeclaringType))
            {
                using (DataAccessCommand CommandUpdate = session.CreateSqlCommand(sqlUpdate))
                {
                    //Ajout des paramètres pour la requête
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, mvtId));

                    //Exécute la requête
                    CommandUpdate.ExecuteNonQuery();
                }

                //quitter le DAS
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Incrémenter le paramètre compteur des interventions (nr intervention)
        /// </summary>
        /// <param name="br">Le résultat de l'exécution</param>
        /// <returns>Le nouveau numéro d'intervention</returns>
        private static int IncrementerCompteurInterventions(BusinessResult br)
        {
            int nouveauCompteurInter = 0;

            string sqlUpdate = "UPDATE Cuverie.ParamCompteurInterv" +
                               " SET Compteur = Compteur + 1" +
                               " WHERE (DomaineId = @DOMAINEID);" +
                               "SELECT Compteur FROM Cuverie.ParamCompteurInterv" +
                               " WHERE (DomaineId = @DOMAINEID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, MethodInfo.GetCurrentMethod().DeclaringType))
            {
                using (DataAccessCommand CommandUpdate = session.CreateSqlCommand(sqlUpdate))
                {
                    //Ajout des paramètres pour la requête
                    CommandUpdate.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = CommandUpdate.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            nouveauCompteurInter = DataReaderHelper.GetValue<int>(dataReader, "Compteur");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return nouveauCompteurInter;
        }

        internal static InterventionListe ChargerInterventionListeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            InterventionListe interv = new InterventionListe();

            interv.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            interv.Nr = DataReaderHelper.GetValue<int>(dataReader, "Nr");
            interv.Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
            interv.Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure");
            interv.EntrepriseId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
            interv.Observations = DataReaderHelper.GetStringValue(dataReader, "Observations");

            interv.MiseBtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MiseBtId");
            interv.ModeleInterventionId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleInterventionId");
            interv.MvtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MvtId");
            interv.TypeMvtId = DataReaderHelper.GetStringValue(dataReader, "TypeMvtId");

            return interv;
        }

        /// <summary>
        /// Charger l'intervention depuis le dataReader
        /// </summary>
        /// <param name="dataReader">le dataReader pour aller récupérer les données</param>
        /// <returns>l'intervention du data reader</returns>
        internal static Intervention ChargerInterventionDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Intervention interv = new Intervention();
            interv.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            interv.Nr = DataReaderHelper.GetValue<int>(dataReader, "Nr");
            interv.Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
            interv.Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure");
            interv.EntrepriseId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
            interv.Observations = DataReaderHelper.GetStringValue(dataReader, "Observations");

            interv.ModeleInterventionId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ModeleInterventionId");
            interv.TypeMvtId = DataReaderHelper.GetStringValue(dataReader, "TypeMvtId");
            interv.DtHeureSaisie = DataReaderHelper.GetValue<DateTime>(dataReader, "DtHeureSaisie");
            interv.MvtComptaMatId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MvtComptaMatId");

            interv.AppliOrigineSaisie = ERPApplicationEnum.GC; //Ajout d'une intervention dans le fichier dossier Cuverie

            return interv;
        }

        /// <summary>
        /// (Interne) Charge un assemblage depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>l'assemblage du data reader</returns>
        internal static Assemblage ChargerAssemblageDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Assemblage assemblage = new Assemblage();
            assemblage.Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId");
            assemblage.ProfilMesuresId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProfilMesuresId");
            assemblage.ProduitId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitId");
            assemblage.EstRealise = DataReaderHelper.GetValue<bool>(dataReader, "EstRealise");
            assemblage.MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId");
            return assemblage;
        }

        /// <summary>
        /// (Interne) Charge une perte depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>la perte du data reader</returns>
        internal static Perte ChargerPerteDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Perte Perte = new Perte();
            Perte.Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId");
            Perte.TypePerte = EnumHelper.GetValueOfEnum<TypePerteEnum>(DataReaderHelper.GetStringValue(dataReader, "TypePerteId"));
            Perte.NrProcesVerbal = DataReaderHelper.GetStringValue(dataReader, "NrProcesVerbal");
            Perte.MiseBtId = DataReaderHelper.GetGuidValue(dataReader, "MiseBtId");
            Perte.DegorgementId = DataReaderHelper.GetGuidValue(dataReader, "DegorgementId");
            return Perte;
        }

        /// <summary>
        /// (Interne) Charge un apport depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>l'apport du data reader</returns>
        internal static Apport ChargerApportDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Apport apport = new Apport();
            apport.Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId");
            apport.ApporteurId = DataReaderHelper.GetGuidValue(dataReader, "ApporteurId");
            apport.Commune = DataReaderHelper.GetStringValue(dataReader, "Commune");
            apport.CepageId = DataReaderHelper.GetGuidValue(dataReader, "CepageId");
            apport.QualiteAlcId = DataReaderHelper.GetStringValue(dataReader, "QualiteAlcId");
            apport.Numero = DataReaderHelper.GetStringValue(dataReader, "Numero");
            apport.NrInterprofession = DataReaderHelper.GetStringValue(dataReader, "NrInterprofession");
            apport.Immatriculation = DataReaderHelper.GetStringValue(dataReader, "Immatriculation");
            apport.PoidsNet = DataReaderHelper.GetValue<int>(dataReader, "PoidsNet");
            return apport;
        }

        /// <summary>
        /// (Interne) Charge une sortie depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>la sortie du data reader</returns>
        internal static Sortie ChargerSortieDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Sortie sortie = new Sortie();
            sortie.Id = DataReaderHelper.GetValue<Guid>(dataReader, "MvtId");
            sortie.ClientId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ClientId");
            sortie.DestinationSortieId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DestinationSortieId");
            sortie.Contrat = DataReaderHelper.GetStringValue(dataReader, "Contrat");
            sortie.DAADSA = DataReaderHelper.GetStringValue(dataReader, "DaaDsa");
            sortie.Facture = DataReaderHelper.GetStringValue(dataReader, "Facture");
            return sortie;
        }

        /// <summary>
        /// (Interne) Charge un détail de mouvement depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>le détail de mouvement du data reader</returns>
        internal static MvtDetail ChargerMvtDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            MvtDetail detail = new MvtDetail();

            detail.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            detail.GroupeContenantsId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GroupeContenantsId");
            detail.Quantite = DataReaderHelper.GetValue<decimal>(dataReader, "Quantite");
            detail.Pourcentage = DataReaderHelper.GetNullableValue<decimal>(dataReader, "Pourcentage");
            detail.NbBouteilles = DataReaderHelper.GetNullableValue<int>(dataReader, "NbBouteilles");
            detail.LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId");
            detail.Prix = DataReaderHelper.GetNullableValue<Double>(dataReader, "Prix");
            detail.DestinationApport = EnumHelper.GetValueOfEnum<DestinationApportEnum?>(DataReaderHelper.GetStringValue(dataReader, "DestinationApportId"));

            return detail;
        }

        /// <summary>
        /// (Interne) Charge un détail de remplissage depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>le détail de remplissage du data reader</returns>
        internal static MvtDetailRemplissage ChargerMvtDetailRemplissageDepuisDataReader(DataAccessReaderResult dataReader)
        {
            MvtDetailRemplissage detailRemplissage = new MvtDetailRemplissage();
            detailRemplissage.TypeRemplissageId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeRemplissageId");
            detailRemplissage.TypeJusId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeJusId");
            detailRemplissage.FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FournisseurId");

            return detailRemplissage;
        }

        /// <summary>
        /// (Interne) Charge une opération depuis le datareader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>l'opération du data reader</returns>
        internal static Operation ChargerOperationDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Operation operation = new Operation();
            operation.Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
            operation.Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure");
            operation.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            operation.JustificationOperationId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "JustificationOperationId");
            operation.LieuDestockageId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DepotDestockageId");
            operation.LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId");
            operation.MaterielId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MaterielId");
            operation.Observations = DataReaderHelper.GetStringValue(dataReader, "Observations");
            operation.PdtOenoId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "PdtOenoId");
            operation.QuantitePerte = DataReaderHelper.GetNullableValue<Double>(dataReader, "QuantitePerte");
            operation.TypeOperationId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeOperationId");

            return operation;
        }

        /// <summary>
        /// (Interne) Charge un détail d'opération depuis le data reader
        /// </summary>
        /// <param name="dataReader">le data reader</param>
        /// <returns>le détail d'opération du data reader</returns>
        internal static OpeDetail ChargerOpeDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            OpeDetail detail = new OpeDetail();

            detail.Dose = DataReaderHelper.GetNullableValue<Double>(dataReader, "Dose");
            detail.GroupeContenantsId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "GroupeContenantsId");
            detail.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            detail.Quantite = DataReaderHelper.GetNullableValue<Double>(dataReader, "Quantite");
            detail.Observations = DataReaderHelper.GetStringValue(dataReader, "Observations");

            return detail;
        }

        private static StringBuilder ConstruireClauseWhereIntervention(InterventionLookupFilter filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere, bool gererGroupe, bool affecterParam)
        {
            StringBuilder ClauseWhereIntervention = new StringBuilder();

            if (filtre != null)
            {
                if (filtre.ChargerOperationsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Operation op1 ON (op1.InterventionId = interv.Id)");
                    ClauseWhereIntervention.Append(" AND (interv.TypeMvtId IS NULL)");
                }
                else if (filtre.ChargerEcartsUniquement)
                {
                    jointure.Append(" INNER JOIN Cuverie.Ecart ecart ON (ecart.InterventionId = interv.Id)");
                }
                else if (filtre.TypesMvts.Count > 0)
                {
                    string varTypeMvt = string.Empty;
                    for (int i = 0; i < filtre.TypesMvts.Count; i++)
                    {
                        if (i != 0)
                        {
                            varTypeMvt += ",";
                        }
                        varTypeMvt += "@TYPEMVT" + i.ToString(CultureInfo.InvariantCulture);
                        if (affecterParam)
                        {
                            parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@TYPEMVT" + i.ToString(CultureInfo.InvariantCulture), filtre.TypesMvts[i]));
                        }
                    }
                    ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, " AND (interv.TypeMvtId IN (" + varTypeMvt + "))");
                }

                if (filtre.DtDebut != null)
                {
                    ClauseWhereIntervention.Append(" AND (interv.Dt >= @DTDEBUT)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                    }
                }
                if (filtre.DtFin != null)
                {
                    ClauseWhereIntervention.Append(" AND (interv.Dt <= @DTFIN)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));
                    }
                }
                if (filtre.DtHeureSaisieDebut != null)
                {
                    ClauseWhereIntervention.Append(" AND (interv.DtHeureSaisie >= @DTHEURESAISIEDEBUT)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTHEURESAISIEDEBUT", filtre.DtHeureSaisieDebut));
                    }
                }
                if (filtre.DtHeureSaisieFin != null)
                {
                    ClauseWhereIntervention.Append(" AND (interv.DtHeureSaisie <= @DTHEURESAISIEFIN)");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@DTHEURESAISIEFIN", filtre.DtHeureSaisieFin));
                    }
                }

                //Jointure sur la sous requete Operation

                if (!EnumerableHelper.IsNullOrEmpty(filtre.TypesOperations) || !EnumerableHelper.IsNullOrEmpty(filtre.Materiels) || !EnumerableHelper.IsNullOrEmpty(filtre.ProduitsOenologiques))
                {
                    jointure.Append(" INNER JOIN Cuverie.Operation OPRTN ON OPRTN.DomaineId = interv.DomaineId AND OPRTN.InterventionId = interv.Id ");

                }

                if (!EnumerableHelper.IsNullOrEmpty(filtre.TypesOperations))
                {
                    jointure.Append(" INNER JOIN @TYPEOPERATIONSIDS OPRTIDS ON OPRTIDS.Id = OPRTN.TypeOperationId");
                }

                //Jointure sur la sous requete Materiel Operation

                if (!EnumerableHelper.IsNullOrEmpty(filtre.Materiels))
                {
                    jointure.Append(" INNER JOIN @MATERIELSIDS MTRL ON MTRL.Id = OPRTN.MaterielId");
                }

                //Jointure sur la sous requete Produit oenologique Operation

                if (!EnumerableHelper.IsNullOrEmpty(filtre.ProduitsOenologiques))
                {
                    jointure.Append(" INNER JOIN @PRDTOENOIDS PDTONO ON PDTONO.Id = OPRTN.PdtOenoId");
                }

                //Jointure pour prestataire

                if (!EnumerableHelper.IsNullOrEmpty(filtre.Prestataires))
                {
                    jointure.Append(" INNER JOIN Cuverie.IntervPrest INTVPST ON INTVPST.DomaineId = interv.DomaineId " +
                                    "AND INTVPST.InterventionId = interv.Id " +
                                    " INNER JOIN @PRESTATAIRESIDS PRSTR ON PRSTR.Id = INTVPST.PrestataireId");
                }

                //Jointure pour collaborateurs

                if (!EnumerableHelper.IsNullOrEmpty(filtre.Collaborateurs))
                {
                    jointure.Append(" INNER JOIN Cuverie.IntervColla INTVCO ON INTVCO.DomaineId = interv.DomaineId " +
                                    "AND INTVCO.InterventionId = interv.Id " +
                                    " INNER JOIN @COLLABORATEURSIDS CLBTR ON CLBTR.Id = INTVCO.CollaborateurId");
                }

                //Jointure sur la sous requete Modèle intervention

                if (!EnumerableHelper.IsNullOrEmpty(filtre.ModelesInterventions))
                {
                    jointure.Append(" INNER JOIN @MODELESINTERVENTIONSIDS MDLINTERV ON MDLINTERV.Id = interv.ModeleInterventionId");
                }


                if (!gererGroupe && !EnumerableHelper.IsNullOrEmpty(filtre.Contenants))
                {
                    //Filtre sur les contenants
                    ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreContenants(filtre, jointure).ToString());
                }

                if (gererGroupe && !EnumerableHelper.IsNullOrEmpty(filtre.GroupesContenants))
                {
                    //Filtre sur les groupes de contenants
                    ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreGroupeContenants(filtre, parametresSQLWhere).ToString());
                }

                if (!EnumerableHelper.IsNullOrEmpty(filtre.Produits))
                {
                    //Filtre sur les produits
                    ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreProduits(filtre, jointure).ToString());
                }

                if (!EnumerableHelper.IsNullOrEmpty(filtre.Millesimes))
                {
                    //Filtre sur les millésimes
                    ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltreMillesimes(filtre, jointure).ToString());
                }

                if (!StringHelperGc.IsNullOrEmptyWithTrim(filtre.NrApport))
                {
                    jointure.Append(" INNER JOIN Cuverie.Mvt Mvt ON Mvt.DomaineId = interv.DomaineId AND Mvt.InterventionId = interv.Id");
                    jointure.Append(" INNER JOIN Cuverie.Apport A ON A.DomaineId = Mvt.DomaineId AND A.MvtId = Mvt.Id");

                    ClauseWhereIntervention.Append(" AND A.Numero = @NRAPPORT");
                    if (affecterParam)
                    {
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@NRAPPORT", filtre.NrApport));
                    }
                }

                ClauseWhereIntervention.AppendFormat(CultureInfo.InvariantCulture, ConstruireClauseWhereInterventionFiltresEcarts(filtre, jointure, affecterParam ? parametresSQLWhere : new List<SqlParameter>()).ToString());
            }

            return ClauseWhereIntervention;
        }

        private static StringBuilder ConstruireClauseWhereInterventionFiltreContenants(InterventionLookupFilter filtre, StringBuilder jointure)
        {
            StringBuilder clauseWhereInterventionFiltreContenants = new StringBuilder();

            if (filtre != null)
            {
                if (filtre.Contenants.Count > 0)
                {
                    if (filtre.ChargerEcartsUniquement)
                    {
                        jointure.Append(" INNER JOIN Cuverie.Contenu contenuEcartContenant ON (contenuEcartContenant.Id = ecart.ContenuId)");
                        jointure.Append(" INNER JOIN @CONTENANTSIDS CONTIDS ON CONTIDS.Id = contenuEcartContenant.ContenantId ");
                    }
                    else
                    {
                        clauseWhereInterventionFiltreContenants.Append(" AND ((interv.Id IN (SELECT vueci.InterventionId FROM Cuverie.VueMvtContenantIdIntervId vueci" +
                                                                        "\tINNER JOIN @CONTENANTSIDS CONTENANTINTERV ON vueci.ContenantId = CONTENANTINTERV.Id))");
                        clauseWhereInterventionFiltreContenants.Append(" OR (interv.Id IN (SELECT vueinterv.InterventionId FROM Cuverie.VueOpeContenantIdIntervId vueinterv INNER JOIN @CONTENANTSIDS CONTENANTINTERV ON vueinterv.ContenantId = CONTENANTINTERV.Id))");
                        clauseWhereInterventionFiltreContenants.Append(" OR (interv.Id IN (SELECT vueEcartContenant.Id FROM Cuverie.VueEcartContenantIdIntervId vueEcartContenant INNER JOIN @CONTENANTSIDS CONTENANTINTERV ON vueEcartContenant.ContenantId = CONTENANTINTERV.Id)))");
                    }
                }
            }

            return clauseWhereInterventionFiltreContenants;
        }

        private static StringBuilder ConstruireClauseWhereInterventionFiltreGroupeContenants(InterventionLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            StringBuilder clauseWhereInterventionFiltreGroupeContenants = new StringBuilder();

            if (filtre != null)
            {
                if (filtre.GroupesContenants.Count > 0)
                {
                    string varMultipleGroupeContenantsId = string.Empty;

                    for (int i = 0; i < filtre.GroupesContenants.Count; i++)
                    {
                        if (i != 0)
                        {
                            varMultipleGroupeContenantsId += ",";
                        }
                        varMultipleGroupeContenantsId += "@GROUPECONTENANTSID" + i.ToString(CultureInfo.InvariantCulture);
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("@GROUPECONTENANTSID" + i.ToString(CultureInfo.InvariantCulture), filtre.GroupesContenants[i]));
                    }

                    clauseWhereInterventionFiltreGroupeContenants.AppendFormat(CultureInfo.InvariantCulture, " AND ((interv.Id IN (SELECT Mvt.InterventionId FROM Cuverie.Mvt WHERE Mvt.Id IN (SELECT MvtDetail.MvtId FROM Cuverie.MvtDetail MvtDetail WHERE MvtDetail.GroupeContenantsId IN (" + varMultipleGroupeContenantsId + "))))");
                    clauseWhereInterventionFiltreGroupeContenants.AppendFormat(CultureInfo.InvariantCulture, " OR   (interv.Id IN (SELECT Ope.InterventionId FROM Cuverie.Operation Ope WHERE Ope.Id IN(SELECT OpeDetail.OperationId FROM Cuverie.OpeDetail OpeDetail WHERE OpeDetail.GroupeContenantsId IN (" + varMultipleGroupeContenantsId + ")))))");
                }
            }

            return clauseWhereInterventionFiltreGroupeContenants;
        }
    }
}
