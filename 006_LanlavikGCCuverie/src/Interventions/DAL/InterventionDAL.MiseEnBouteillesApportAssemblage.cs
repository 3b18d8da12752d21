/*
 * Stores, loads, updates and deletes three kinds of movement as rows in Cuverie.MiseBt,
 * Cuverie.Apport and Cuverie.Assemblage. Each row is keyed by the movement id (MvtId) together
 * with the current domain id from CVInfos.RenvoyerDomaineId(), which every SQL statement here
 * binds. Each write opens a GCDataAccessSession tied to a BusinessResult and calls Complete only
 * if that result is still successful. Child rows (movement details, harvest-lot links, additional
 * product lots) are written after the header row and deleted before it. Some methods build and
 * return their own BusinessResult; others record errors in the one the caller passes in.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Infos;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Services;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    internal static partial class InterventionDAL
    {
        #region mise en bouteilles 

        /// <summary>
        /// Inserts the MiseBt header, then its detail rows through AjouterMvtDetail in the order
        /// destinations, origins, liqueur outputs, and finally each additional product lot through
        /// AjouterMvtLotPdtAdditionnel, all against miseBt.Id. The result is created here and
        /// returned to the caller. Every step runs inside one session, which is completed only if
        /// no step reported an error.
        /// </summary>
        internal static BusinessResult AjouterMiseEnBouteilles(MiseBt miseBt)
        {
            // Owned by this method: the session, AjouterMvtDetail and the merges below all report
            // into this instance, and it is what the caller receives.
            BusinessResult br = new BusinessResult();

            string requete = @"INSERT INTO Cuverie.MiseBt (DomaineId, MvtId, MiseBtId, ProduitObtenuId) VALUES (@DOMAINEID, @MvtId, @MiseBtId, @PRODUITOBTENUID) ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // MvtId and MiseBtId are both bound to miseBt.Id, so the two columns of the
                    // new row hold the same Guid. ChargerMiseBtParId and
                    // SupprimerMiseEnBouteillesParId look the row up by MvtId only.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MvtId.ParameterName, miseBt.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MiseBtId.ParameterName, miseBt.Id));
                    // Bound by its literal name through SetParam rather than through a shared
                    // parameter definition. ChargerMiseBtParId reads this column back as a
                    // nullable Guid.
                    command.SetParam("@PRODUITOBTENUID", miseBt.ProduitObtenuId); 
                    command.ExecuteNonQuery();
                }

                // Detail rows are written only if the header insert left br successful.
                if (br.IsSuccess)
                {
                    // Ajouter mouvements detail (destinations)
                    foreach (MvtDetail origine in miseBt.Destinations)
                    {
                        // AjouterMvtDetail reports failure through br rather than through a return
                        // value, so br is checked after each call to stop the loop at the first
                        // error.
                        InterventionDAL.AjouterMvtDetail(origine, miseBt.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }

                    // Ajouter mouvements detail (origines)
                    foreach (MvtDetail origine in miseBt.Origines)
                    {
                        InterventionDAL.AjouterMvtDetail(origine, miseBt.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                  
                    // Liqueur output details are stored like the other details, as MvtDetail rows
                    // tied to the same movement id; ChargerMiseBtParId later reads them back with
                    // TypeMvtDetailEnum.Liqueur.
                    foreach (MvtDetail detailLiqueur in miseBt.SortiesLiqueur)
                    {
                        InterventionDAL.AjouterMvtDetail(detailLiqueur, miseBt.Id, br);

                        if (!br.IsSuccess)
                        {
                            // Returning here leaves the using block without reaching
                            // session.Complete below.
                            return br;
                        }

                    }

                    foreach (LotPdtAdditionnel lotPdtAdditionnel in miseBt.LotsPdtAdditionnel)
                    {
                        // AjouterMvtLotPdtAdditionnel returns a separate result; Merge folds it
                        // into br so that the IsSuccess check right after it sees its failure.
                        br.Merge(InterventionDAL.AjouterMvtLotPdtAdditionnel(lotPdtAdditionnel, miseBt.Id));

                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                    }    
                }

                if (br.IsSuccess)
                {
                    // Reached with success only if every insert above succeeded; the early returns
                    // in the loops skip this call.
                    session.Complete();
                }    
            }
            
            return br;
        }

        /// <summary>
        /// Always returns a MiseBt object, never null. If no header row matches, its fields keep
        /// whatever new MiseBt() sets, and the detail and lot queries still run for miseBtId. On
        /// failure the partly filled object is returned and the error is left in the caller's br,
        /// so callers must check br before using the result.
        /// </summary>
        internal static MiseBt ChargerMiseBtParId(Guid miseBtId, BusinessResult br)
        {
            MiseBt miseBt = new MiseBt();

            // MiseBtId is selected but not read below; the entity Id comes from MvtId, which the
            // insert fills with the same value.
            string requete = @"SELECT MvtId, MiseBtId, ProduitObtenuId FROM Cuverie.MiseBt WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

            // Session GC
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Charger la MiseBt
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MvtId.ParameterName, miseBtId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. The filter on DomaineId and MvtId matches at
                        // most the one row that AjouterMiseEnBouteilles inserts per movement.
                        if (dataReader.Read())
                        {
                            
                            // Entete
                            miseBt.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtId", Guid.Empty);

                            // A NULL ProduitObtenuId stays null, matching the nullable value that
                            // AjouterMiseEnBouteilles may store.
                            miseBt.ProduitObtenuId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "ProduitObtenuId", null);
                            
                        }    
                    }
                }

                // Details are queried by the requested id, not by the id read above, so this runs
                // even when the header row was not found.
                List<MvtDetail> listeMvtDetailsOrigines = InterventionDAL.ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum.Origine, br);

                // Origins are attached only if their query succeeded; destinations are then loaded
                // only if br is still successful after that.
                if(br.IsSuccess)
                {

                    // Charger les mouvements detail (Origines)
                     miseBt.Origines.AddRange(listeMvtDetailsOrigines);

                    // Charger les mouvements details (Destinations)
                    List<MvtDetail> listeMvtDetailsDestinations = InterventionDAL.ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum.Destination, br);
                    if(br.IsSuccess)
                    {
                        miseBt.Destinations.AddRange(listeMvtDetailsDestinations);
                    }

                }

                // If either detail query failed, this exits before the liqueur and lot loads and
                // before session.Complete.
                if (!br.IsSuccess) 
                {
                    return miseBt;
                }

                // Charger les mouvements details liqueurs
                List<MvtDetail> listeMvtDetailsSortiesLiqueur  = InterventionDAL.ChargerListeMvtDetailsParMouvementId(miseBtId, TypeMvtDetailEnum.Liqueur, br);
                if (br.IsSuccess)
                {
                    miseBt.SortiesLiqueur.AddRange(listeMvtDetailsSortiesLiqueur);
                }
                else 
                {
                    return miseBt;
                }

                //  Charger Lots PdtAdditionnel 
                BusinessResult<List<LotPdtAdditionnel>> brLotsPdtAdded = InterventionDAL.ChargerListeMvtLotPdtAdditionnelParMvtId(miseBtId);
                
                // The lot query returns its own result; merging it into br carries any error back
                // to the caller. Value is read only after this check shows success.
                br.Merge(brLotsPdtAdded);
                if (br.IsSuccess)
                {
                    miseBt.LotsPdtAdditionnel.AddRange(brLotsPdtAdded.Value);
                }
                else 
                {
                    return miseBt;
                }


                // By this point every failure above has already returned, so the session is
                // completed whenever execution gets here.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return miseBt;
        }

        /// <summary>
        /// Deletes a bottling movement from the bottom up: additional product lots, then movement
        /// details, then the Cuverie.MiseBt row, and finally the movement itself through
        /// SupprimerMouvementParId. Rows that carry the movement id are gone before the movement
        /// row is removed. The result is created here, and the first failure stops the later steps.
        /// </summary>
        internal static BusinessResult SupprimerMiseEnBouteillesParId(Guid miseBtId)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Supprimer MvtLotPdtAdditionnel
                br.Merge(InterventionDAL.SupprimerMvtLotPdtAdditionnelParMvtId(miseBtId));
                if ( ! br.IsSuccess )
                {
                    // Returning here leaves the session without Complete, so none of the later
                    // deletes are attempted.
                    return br; 
                }

                // Supprimer Les mouvements details 
                br.Merge(InterventionDAL.SupprimerMvtDetailsParMouvementId(miseBtId));
                // The MiseBt row is deleted only if the details were removed without error.
                if ( br.IsSuccess )
                {

                    // supprimer le MiseBt
                    string requeteSuppression = @"DELETE FROM Cuverie.MiseBt WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                    using (DataAccessCommand command = session.CreateSqlCommand(requeteSuppression))
                    {
                        // A GCDataAccessSessionDelete is built around the delete command with the
                        // Cuverie schema, the MiseBt table and the movement id. It lives only for
                        // this single ExecuteNonQuery, and the parameters are added inside its
                        // scope.
                        using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(
                            session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MiseBt, miseBtId))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MiseBt.MvtId.ParameterName, miseBtId));

                            command.ExecuteNonQuery();
                        }
                    } 
                }


                // Supprimer le mouvement
                 if (br.IsSuccess)
                {
                    // The movement row itself goes last, after every row keyed by its id in this
                    // method has been deleted.
                    br.Merge(InterventionDAL.SupprimerMouvementParId(miseBtId));
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }          
            }

            return br;
        }

        /// <summary>
        /// Only the additional product lots are rewritten: all existing lots for miseBt.Id are
        /// deleted, then every lot in miseBt.LotsPdtAdditionnel is inserted again. The MiseBt
        /// header, its details and its liqueur outputs are not touched. An empty list leaves the
        /// movement with no additional lots.
        /// </summary>
        internal static BusinessResult ModifierMiseEnBouteilles(MiseBt miseBt)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //Modification des lots de production additionnel
                br.Merge(InterventionDAL.SupprimerMvtLotPdtAdditionnelParMvtId(miseBt.Id));

                if (!br.IsSuccess)
                {
                    // If the delete failed, nothing is reinserted and the session is not
                    // completed.
                    return br;
                }

                foreach (LotPdtAdditionnel lotPdtAdd in miseBt.LotsPdtAdditionnel)
                {
                    br.Merge(InterventionDAL.AjouterMvtLotPdtAdditionnel(lotPdtAdd, miseBt.Id));

                    if (!br.IsSuccess)
                    {
                        // Stops at the first failed insert; the lots already reinserted stay
                        // uncommitted because Complete is skipped.
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }          
            }

            return br;
        }
       
        #endregion mise en bouteilles 

        #region apport

        /// <summary>
        /// Inserts the Apport header, then its destination details through AjouterMvtDetail, then
        /// one movement–harvest-lot link per entry in apport.LotsVendanges. Errors go into the
        /// caller's br, which also decides whether the session is completed. Origins are not
        /// written for this movement type.
        /// </summary>
        internal static void AjouterApport(Apport apport, BusinessResult br)
        {
            string requeteInsertion =
                        " INSERT INTO Cuverie.Apport " +
                            " (MvtId, DomaineId, ApporteurId, Commune, CepageId, QualiteAlcId, Numero, NrInterprofession, Immatriculation, PoidsNet) " +
                        "VALUES " +
                            " (@MvtId, @DOMAINEID, @ApporteurId, @Commune, @CepageId, @QualiteAlcId, @Numero, @NrInterprofession, @Immatriculation, @PoidsNet) ";

            // The session is tied to the caller's br, so an error that was already in br when this
            // method was called also keeps Complete from running at the end.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteInsertion))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.MvtId.ParameterName, apport.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.ApporteurId.ParameterName, apport.ApporteurId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Commune.ParameterName, apport.Commune));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.CepageId.ParameterName, apport.CepageId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.QualiteAlcId.ParameterName, apport.QualiteAlcId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Numero.ParameterName, apport.Numero));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.NrInterprefession.ParameterName, apport.NrInterprofession));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Immatriculation.ParameterName, apport.Immatriculation));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.PoidsNet.ParameterName, apport.PoidsNet));
                    command.ExecuteNonQuery();
                }

                // Details are written only if the header insert succeeded, and the loop stops at
                // the first detail that fails.
                if (br.IsSuccess)
                {
                    //Ajouter mouvements details
                    foreach (MvtDetail mvtDetail in apport.Destinations)
                    {
                        AjouterMvtDetail(mvtDetail, apport.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    // Each harvest lot is linked by its Id alone through
                    // AjouterLienMouvementLotVendange, and every call receives the same br.
                    foreach (LotVendange lotVendange in apport.LotsVendanges)
                    {
                        InterventionDAL.AjouterLienMouvementLotVendange(apport.Id, lotVendange.Id, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Returns null if no Apport row matches the id in the current domain. With chargerDetails
        /// false, only the header fields are filled. The row is mapped by
        /// ChargerApportDepuisDataReader, which ObtenirDernierApportSaisi also uses, so both SELECT
        /// statements list the same columns.
        /// </summary>
        private static Apport ChargerApportParId(Guid apportId, bool chargerDetails, BusinessResult br)
        {
            Apport apportAchercher = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                string requeteApport =
                        " SELECT MvtId, ApporteurId, Commune, CepageId, QualiteAlcId, Numero, NrInterprofession, Immatriculation, PoidsNet" +
                        " FROM Cuverie.Apport " +
                        " WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

                using (DataAccessCommand command = session.CreateSqlCommand(requeteApport))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.MvtId.ParameterName, apportId));

                    // This reader is disposed by a using block, like the other reads in this
                    // class.
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            apportAchercher = ChargerApportDepuisDataReader(dataReader);
                        }
                    }
                }

                // Each detail load is guarded by a non-null header, so a missing Apport causes no
                // detail or lot query at all.
                if (chargerDetails)
                {
                    // Charger les mouvements detail 
                    if (br.IsSuccess && apportAchercher != null)
                    {
                        // Only destination details are loaded, which mirrors AjouterApport writing
                        // only destinations.
                        List<MvtDetail> listeMvtDetails = InterventionDAL.ChargerListeMvtDetailsParMouvementId(apportId, TypeMvtDetailEnum.Destination, br);
                        if (br.IsSuccess)
                        {
                            apportAchercher.Destinations.AddRange(listeMvtDetails);
                        }
                    }
                  

                    //Charger Lots Vendanges
                    if (br.IsSuccess && apportAchercher != null)
                    {
                        // Harvest lots come from LotVendangeDAL, looked up through their link to
                        // this movement, and are attached only if that lookup succeeded.
                        List<LotVendange> listeLotsVendanges = LotVendangeDAL.ChargerLotsVendangesParMouvementId(apportId, br);
                        if (br.IsSuccess)
                        {
                            apportAchercher.LotsVendanges.AddRange(listeLotsVendanges);
                        }
                    }
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return apportAchercher;
        }

        /// <summary>
        /// Updates the Apport header, then inserts or updates each destination detail, then
        /// rebuilds the harvest-lot links from apport.LotsVendanges. Detail rows already stored for
        /// this movement but missing from apport.Destinations are left in place. Errors go into the
        /// caller's br.
        /// </summary>
        internal static void ModifierApport(Apport apport, BusinessResult br)
        {
            string requeteModification =
                        " UPDATE Cuverie.Apport" +
                        " SET ApporteurId=@ApporteurId,  " +
                        " Commune=@Commune, CepageId=@CepageId, QualiteAlcId=@QualiteAlcId, Numero=@Numero, NrInterprofession=@NrInterprofession, Immatriculation=@Immatriculation, PoidsNet=@PoidsNet " +
                        " WHERE (DomaineId=@DOMAINEID) AND MvtId=@MvtId ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteModification))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.MvtId.ParameterName, apport.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.ApporteurId.ParameterName, apport.ApporteurId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Commune.ParameterName, apport.Commune));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.CepageId.ParameterName, apport.CepageId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.QualiteAlcId.ParameterName, apport.QualiteAlcId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Numero.ParameterName, apport.Numero));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.NrInterprefession.ParameterName, apport.NrInterprofession));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.Immatriculation.ParameterName, apport.Immatriculation));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.PoidsNet.ParameterName, apport.PoidsNet));
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    //INTERVENTION : Modifier les MvtsDetail - NB : les modifier ou les ajouter
                    foreach (MvtDetail mvtDetail in apport.Destinations)
                    {
                        // A false return from ModifierMvtDetail means either a database error or a
                        // detail that was not updated. br.IsSuccess tells the two apart. For
                        // example, a detail added on screen after loading returns false with br
                        // still successful, so AjouterMvtDetail inserts it under apport.Id.
                        if (!ModifierMvtDetail(mvtDetail, br))
                        {
                            //On vérifie qu'il n'a pas une erreur SQL
                            if (!br.IsSuccess)
                            {
                                break;
                            }

                            // This insert is not followed by a check of br, so the loop goes on to
                            // the next detail even if this insert failed.
                            AjouterMvtDetail(mvtDetail, apport.Id, br);
                        }
                    }
                }

                //Supprimer les liens mouvement - lot vendange puis les recréer
                if (br.IsSuccess)
                {
                    if (br.IsSuccess)
                    {
                        //Supprimer les liens mouvement - lot vendange
                        InterventionDAL.SupprimerLiensVendangeLotsVendangesParMouvementId(apport.Id, br);
                    }

                    //Recréer les liens mouvement - lot vendange
                    foreach (LotVendange lotVendange in apport.LotsVendanges)
                    {
                        // The recreate loop runs even if the delete just above reported an error,
                        // since only the outer check guards it.
                        AjouterLienMouvementLotVendange(apport.Id, lotVendange.Id, br);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes an Apport from the bottom up: movement details, harvest-lot links, the
        /// Cuverie.Apport row, and then the movement row through SupprimerMouvementParId. Each step
        /// runs only while the caller's br is still successful, and Complete follows only if all of
        /// them succeeded.
        /// </summary>
        internal static void SupprimerApportParId(Guid apportId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //Supprimer les MvtDetail
                br.Merge(SupprimerMvtDetailsParMouvementId(apportId));

                //Supprimer les liens mouvement - lot vendange     
                if (br.IsSuccess)
                {
                    InterventionDAL.SupprimerLiensVendangeLotsVendangesParMouvementId(apportId, br);
                }
 
                string requeteSuppression =
                        " DELETE FROM Cuverie.Apport " +
                        " WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ";

                if (br.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(requeteSuppression))
                    {
                        // As in the MiseBt delete, a GCDataAccessSessionDelete wraps this single
                        // command with the Cuverie schema, the Apport table name and the movement
                        // id.
                        using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(
                            session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Apport, apportId))
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Apport.MvtId.ParameterName, apportId));
                            command.ExecuteNonQuery();
                        }
                    }

                    // Supprimer le mouvement
                    if (br.IsSuccess)
                    {
                        // Nested inside the Apport-row branch, so the movement row is only deleted
                        // after the Apport row delete has run.
                        br.Merge(InterventionDAL.SupprimerMouvementParId(apportId));
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Finds the Apport whose intervention has the latest DtHeureSaisie in the current domain.
        /// It joins Apport to its movement and the movement to its intervention, both on id and
        /// domain, sorts newest first and maps only the first row. Returns null if the domain has
        /// no Apport. If two interventions share the same DtHeureSaisie, the SQL does not decide
        /// which one comes first.
        /// </summary>
        private static Apport ObtenirDernierApportSaisi(BusinessResult br)
        {
            Apport apportAchercher = null;
            string requete =
                        " SELECT app.MvtId, app.ApporteurId, app.Commune, app.CepageId, app.QualiteAlcId, app.Numero, app.NrInterprofession, Immatriculation, PoidsNet " +
                        " FROM Cuverie.Apport app " +
                        " INNER JOIN Cuverie.Mvt m ON m.Id=app.MvtId AND m.DomaineId=app.DomaineId " +
                        " INNER JOIN Cuverie.Intervention interv ON interv.Id=m.InterventionId AND interv.DomaineId=m.DomaineId " +
                        " WHERE app.DomaineId=@DomaineId " +
                        " ORDER BY interv.DtHeureSaisie DESC ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            apportAchercher = ChargerApportDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return apportAchercher;
        }

        /// <summary>
        /// Wraps ObtenirDernierApportSaisi in a result of its own and returns only the Numero of
        /// the latest Apport.
        /// </summary>
        internal static BusinessResult<string> ObtenirNrDernierApportSaisi()
        {
            BusinessResult<string> bns = new BusinessResult<string>();
            // Value starts as an empty string, so a failed query and a domain with no Apport both
            // return String.Empty; callers can tell them apart only through IsSuccess.
            bns.Value = String.Empty;
            BusinessResult br = new BusinessResult();

            Apport app = ObtenirDernierApportSaisi(br);
            // The lookup reports into a local br, which is merged here so that its error becomes
            // visible on the returned result.
            bns.Merge(br);

            if (bns.IsSuccess)
            {
                if (app != null)
                {
                    bns.Value = app.Numero;
                }
            }

            return bns;
        }
        #endregion

        #region assemblage

        /// <summary>
        /// Inserts the Assemblage header, then its detail rows through AjouterMvtDetail, origins
        /// first and then destinations, all under assemblage.Id. Errors go into the caller's br,
        /// and the session is completed only if the insert and every detail succeeded.
        /// </summary>
        internal static void AjouterAssemblage(Assemblage assemblage, BusinessResult br)
        {
            string requeteInsertion =
                        " INSERT INTO Cuverie.Assemblage" +
                            "(MvtId, DomaineId, MillesimeId, ProfilMesuresId, ProduitId, EstRealise ) " +
                        "VALUES" +
                            "(@MVTID, @DOMAINEID, @MILLESIMEID, @PROFILMESURESID, @PRODUITID, @ESTREALISE )";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteInsertion))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MvtId.ParameterName, assemblage.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MillesimeId.ParameterName, assemblage.MillesimeId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.ProfilMesuresId.ParameterName, assemblage.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.ProduitId.ParameterName, assemblage.ProduitId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.EstRealise.ParameterName, assemblage.EstRealise));
                    command.ExecuteNonQuery();
                }

                // The details are written only after a successful header insert, and each loop
                // stops at its first failing detail.
                if (br.IsSuccess)
                {
                    //Ajouter les mouvements detail d'origine + les mouvements détails en destination
                    foreach (MvtDetail mvt in assemblage.Origines)
                    {
                        AjouterMvtDetail(mvt, assemblage.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }

                    foreach (MvtDetail mvt in assemblage.Destinations)
                    {
                        AjouterMvtDetail(mvt, assemblage.Id, br);

                        if (!br.IsSuccess)
                        {
                            break;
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
        /// Returns null if no Assemblage row matches the id in the current domain. Both detail
        /// queries still run in that case, but their results are thrown away. Errors are left in
        /// the caller's br, and an object that is only partly filled may still be returned.
        /// </summary>
        private static Assemblage ChargerAssemblageParId(Guid assemblageId, BusinessResult br)
        {
            Assemblage assemblageAchercher = null;
            string requeteAssemblage =
                        " SELECT MvtId, MillesimeId, ProfilMesuresId, ProduitId, EstRealise " +
                        " FROM Cuverie.Assemblage " +
                        " WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteAssemblage))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MvtId.ParameterName, assemblageId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The row is mapped by ChargerAssemblageDepuisDataReader, which relies
                            // on the columns selected in requeteAssemblage.
                            assemblageAchercher = ChargerAssemblageDepuisDataReader(dataReader);
                        }
                    }
                }

                // Origins are queried whether or not the header was found; the list is attached
                // only when there is an object to receive it.
                List<MvtDetail> mvtDetailsOrigines = InterventionDAL.ChargerListeMvtDetailsParMouvementId(assemblageId, TypeMvtDetailEnum.Origine, br);
                if (br.IsSuccess && assemblageAchercher != null)
                {
                    assemblageAchercher.Origines.AddRange(mvtDetailsOrigines);
                }

                if (br.IsSuccess)
                {
                    // Destinations are queried only if the origin query succeeded.
                    List<MvtDetail> mvtDetailsDestinations = InterventionDAL.ChargerListeMvtDetailsParMouvementId(assemblageId, TypeMvtDetailEnum.Destination, br);
                    if (br.IsSuccess && assemblageAchercher != null)
                    {
                        assemblageAchercher.Destinations.AddRange(mvtDetailsDestinations);
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return assemblageAchercher;
        }

        /// <summary>
        /// Updates the Assemblage header, then calls ModifierMvtDetail for each origin and then
        /// each destination, stopping at the first error. The boolean that ModifierMvtDetail
        /// returns is not checked here. So, unlike ModifierApport, a detail that is not updated
        /// while br stays successful is not passed to AjouterMvtDetail.
        /// </summary>
        internal static void ModifierAssemblage(Assemblage assemblage, BusinessResult br)
        {
            string requeteModification =
                " UPDATE Cuverie.Assemblage " +
                " SET MillesimeId=@MILLESIMEID, ProfilMesuresId=@PROFILMESURESID, " +
                "ProduitId=@PRODUITID, EstRealise=@ESTREALISE " +
                " WHERE (DomaineId=@DOMAINEID) AND MvtId=@MVTID ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteModification))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MvtId.ParameterName, assemblage.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MillesimeId.ParameterName, assemblage.MillesimeId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.ProfilMesuresId.ParameterName, assemblage.ProfilMesuresId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.ProduitId.ParameterName, assemblage.ProduitId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.EstRealise.ParameterName, assemblage.EstRealise));
                    command.ExecuteNonQuery();
                }

                // The origin details are updated only if the header update succeeded, and the
                // destination details only if every origin update succeeded.
                if (br.IsSuccess)
                {
                    //Modifier les MvtsDetail 
                    foreach (MvtDetail mvtDetail in assemblage.Origines)
                    {
                        ModifierMvtDetail(mvtDetail, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    //Modifier les MvtsDetail 
                    foreach (MvtDetail mvtDetail in assemblage.Destinations)
                    {
                        ModifierMvtDetail(mvtDetail, br);

                        if (!br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // Complete is reached with success only when the header and every origin and
                // destination update succeeded.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
       
        #endregion
    }
}
