/*
 * Persists two kinds of cellar intervention, chaptalisation and degorgement, and removes
 * assemblages. Each is stored as a header row keyed by DomaineId and MvtId, together with linked
 * movement details, additive-product lots and, for degorgement, supplies. Every method opens a
 * GCDataAccessSession built with its BusinessResult and runs its steps in a fixed order. It merges
 * each helper's result into that BusinessResult and returns at the first failure, so Complete is
 * reached only when every step succeeded. Inserts write the header row before its children,
 * deletes remove the children first and the movement last, and loads read the header row, then
 * each movement detail by type, then the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    internal static partial class InterventionDAL
    {
        /// <summary>
        /// Removes an assemblage whose id is also its movement id: its details first, then the
        /// Cuverie.Assemblage row, then the movement. Steps are chained on br.IsSuccess rather than
        /// by early returns, so a failure skips every later step and Complete, and the caller that
        /// owns br sees the merged errors.
        /// </summary>
        private static void SupprimerAssemblageParId(Guid assemblageId, BusinessResult br)
        {
            // The session is built with br, so the br.IsSuccess checks below can see a failed
            // command even though no result is merged after ExecuteNonQuery.
            using (GC.Common.GCDataAccessSession gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //Règle 6. On supprime les mouvements associés à l'assemblage
                br.Merge(SupprimerMvtDetailsParMouvementId(assemblageId));
                // The assemblage row is deleted only once its details are gone, so details never
                // outlive the row they belong to.
                if (br.IsSuccess)
                {
                    //Règle 5. On supprime l'assemblage
                    string requete = "DELETE FROM Cuverie.Assemblage WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ";
                    using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete))
                    {

                        // The DELETE runs inside a GCDataAccessSessionDelete scope that is given
                        // the session, the command, the Cuverie schema, the Assemblage table and
                        // the id. The parameters are added and the command is executed before that
                        // scope is disposed.
                        using (new GC.Common.GCDataAccessSessionDelete(gcbd, cmd, GC.Common.CommonCst.SchemaBDDGC.Cuverie, GC.Common.CommonCst.TablesGC.Cuverie.Assemblage, assemblageId))
                        {
                            // Parameters here are built with SqlParameterHelper instead of
                            // SetParam. Their names come from the shared parameter definitions and
                            // have to match @DOMAINEID and @MVTID in the query.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Assemblage.MvtId.ParameterName, assemblageId));
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                //Règle 7.Le mouvement est supprimé
                if (br.IsSuccess)
                {
                    // The movement is removed last, because the details and the assemblage row are
                    // keyed by the same id.
                    br.Merge(SupprimerMouvementParId(assemblageId));
                }
                //On valide avec le commit com ce code est appelé en dehors
                if (br.IsSuccess)
                {
                    // Skipped when any earlier step failed, which leaves this session uncommitted.
                    gcbd.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts a chaptalisation in a fixed order: the Cuverie.Chaptalisation row keyed by
        /// chaptalisation.Id, the base wine detail, the resulting wine detail, the liqueur detail
        /// when it applies, then each additive-product lot. Each step's result is merged into br,
        /// and the method returns at the first failure without calling Complete.
        /// </summary>
        public static BusinessResult AjouterChaptalisation(Chaptalisation chaptalisation)
        {
            BusinessResult br = new BusinessResult();
            string requete;
            // TAVAvantChapta and TAVApresChapta are read back as plain decimals.
            // VolumeGenereFonteSucre and TeneurEnSucre are read back as nullable decimals, so they
            // may be stored as NULL.
            requete = @"INSERT INTO Cuverie.Chaptalisation (DomaineId, MvtId, ProduitId, TAVAvantChapta, TAVApresChapta, ProduitReferenceChaptalisationId, VolumeGenereFonteSucre, TeneurEnSucre) " +
                      @" VALUES (@DomaineId, @MvtId, @ProduitId, @TAVAvantChapta, @TAVApresChapta, @ProduitReferenceChaptalisationId, @VolumeGenereFonteSucre, @TeneurEnSucre)";

            using (GC.Common.GCDataAccessSession gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("MvtId", chaptalisation.Id);
                    cmd.SetParam("ProduitId", chaptalisation.ProduitCommercialisableOrigId);
                    cmd.SetParam("TAVAvantChapta", chaptalisation.TavAvantChapta);
                    cmd.SetParam("TAVApresChapta", chaptalisation.TavApresChapta);
                    cmd.SetParam("ProduitReferenceChaptalisationId", chaptalisation.ProduitReferenceChaptalisationId);
                    cmd.SetParam("VolumeGenereFonteSucre", chaptalisation.VolumeGenereFonteSucre);
                    cmd.SetParam("TeneurEnSucre", chaptalisation.TeneurEnSucre);
                    cmd.ExecuteNonQuery();
                }
                // A failed insert shows up here through br, which the session was built with.
                // Returning now skips every child insert and Complete.
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetail vin de base
                BusinessResult brAjout = new BusinessResult();
                // Both wine details are written unconditionally, so VinBase and VinObtenu have to
                // be set. Each call fills a fresh BusinessResult that is then merged into br.
                AjouterMvtDetail(chaptalisation.VinBase, chaptalisation.Id, brAjout);
                br.Merge(brAjout);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetail vin obtenu
                brAjout = new BusinessResult();
                AjouterMvtDetail(chaptalisation.VinObtenu, chaptalisation.Id, brAjout);
                br.Merge(brAjout);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetail avec liqueur
                if (chaptalisation.Liqueur != null && (!Lanlavik.GuidHelper.IsNullOrEmpty(chaptalisation.Liqueur.ContenuAvantMvtId)) && (!Lanlavik.GuidHelper.IsNullOrEmpty(chaptalisation.Liqueur.ContenuApresMvtId)))
                {
                    AjouterMvtDetail(chaptalisation.Liqueur, chaptalisation.Id, brAjout);
                    br.Merge(brAjout);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                //Insertion du lot De Pdt Additionnel
                foreach (var lot in chaptalisation.LotsPdtAdditionnel)
                {
                    // Each lot is inserted with the chaptalisation id as its movement id. An empty
                    // LotsPdtAdditionnel list inserts nothing and still reaches Complete.
                    var ret = AjouterMvtLotPdtAdditionnel(lot, chaptalisation.Id);
                    br.Merge(ret);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Updates only the three movement details, in the order base wine, liqueur, resulting
        /// wine. The Cuverie.Chaptalisation columns and the additive-product lots are left as
        /// stored. When the object comes from ChargerChaptalisationParId, Liqueur is never null,
        /// because a default detail stands in for a missing one.
        /// </summary>
        public static BusinessResult ModifierChaptalisation(Chaptalisation chaptalisation)
        {
            BusinessResult br = new BusinessResult();

            using (GC.Common.GCDataAccessSession gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                BusinessResult brModification;

                //Mise à jour du mouvementDetailLot vin de base
                brModification = new BusinessResult();
                ModifierMvtDetail(chaptalisation.VinBase, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Mise à jour du mouvementDetail Liqueur
                brModification = new BusinessResult();
                ModifierMvtDetail(chaptalisation.Liqueur, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On met à jour le mouvementDetailLot obtenu
                brModification = new BusinessResult();
                ModifierMvtDetail(chaptalisation.VinObtenu, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Every failure has already returned, so this holds here. Complete therefore
                // covers all three updates together.
                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Builds a Chaptalisation from its Cuverie.Chaptalisation row and its linked details and
        /// lots. br.Value is created up front with the requested id. If no row matches, the method
        /// still succeeds and returns an object that carries that id, default header fields and
        /// whatever details and lots exist.
        /// </summary>
        static BusinessResult<Chaptalisation> ChargerChaptalisationParId(Guid chaptalisationId)
        {
            BusinessResult<Chaptalisation> br = new BusinessResult<Chaptalisation>();
            br.Value = new Chaptalisation { Id = chaptalisationId };
            string requete = "SELECT ProduitId, TAVAvantChapta, TAVApresChapta, ProduitReferenceChaptalisationId, VolumeGenereFonteSucre, TeneurEnSucre " +
                             "FROM Cuverie.Chaptalisation " +
                             "WHERE DomaineId = @DomaineId " +
                             "AND MvtId = @MvtId";

            using (var gcbd = new Lanlavik.GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete))
                {
                    cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("MvtId", chaptalisationId);
                    using (var rd = cmd.ExecuteReader())
                    {
                        // Only the first row read is used, even if several rows match the domain
                        // and movement id.
                        if (rd.Read())
                        {
                            br.Value.Id = chaptalisationId;
                            br.Value.ProduitCommercialisableOrigId = DataReaderHelper.GetGuidValue(rd, "ProduitId");
                            br.Value.TavAvantChapta = DataReaderHelper.GetValue<decimal>(rd, "TAVAvantChapta");
                            br.Value.TavApresChapta = DataReaderHelper.GetValue<decimal>(rd, "TAVApresChapta");
                            br.Value.ProduitReferenceChaptalisationId = DataReaderHelper.GetStringValue(rd, "ProduitReferenceChaptalisationId");

                            //Chargemennt du volumeGenere
                            br.Value.VolumeGenereFonteSucre = DataReaderHelper.GetNullableValue<decimal>(rd, "VolumeGenereFonteSucre");

                            // Both sugar columns can be NULL and then stay null on the object,
                            // unlike the two TAV values.
                            br.Value.TeneurEnSucre = DataReaderHelper.GetNullableValue<decimal>(rd, "TeneurEnSucre");
                        }
                    }
                }
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Charge le vin de base
                BusinessResult loadResult = new BusinessResult();
                // Details are fetched by movement id and type. The same loadResult is passed to
                // each of the three calls and merged into br after each one.
                IList<MvtDetail> listeDetails = ChargerListeMvtDetailsParMouvementId(chaptalisationId, TypeMvtDetailEnum.VinBase, loadResult);
                br.Merge(loadResult);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // FirstOrDefault leaves VinBase null when no base-wine detail is stored, and keeps
                // only the first when several are.
                br.Value.VinBase = listeDetails.FirstOrDefault();

                //Charge la liqueur
                MvtDetail mvtDetailDefautLiqueur = new MvtDetail();
                // A default liqueur is prepared through MvtDetailRules.Initialiser before the
                // query, so it can stand in when no liqueur detail is stored.
                MvtDetailRules.Initialiser(mvtDetailDefautLiqueur);
                listeDetails = ChargerListeMvtDetailsParMouvementId(chaptalisationId, TypeMvtDetailEnum.Liqueur, loadResult);
                br.Merge(loadResult);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // DefaultIfEmpty keeps Liqueur non-null. Zero rows give the initialised default,
                // and one or more rows give the first stored detail.
                br.Value.Liqueur = listeDetails.DefaultIfEmpty(mvtDetailDefautLiqueur).First();

                //Charge le vin obtenu
                listeDetails = ChargerListeMvtDetailsParMouvementId(chaptalisationId, TypeMvtDetailEnum.VinObtenu, loadResult);
                br.Merge(loadResult);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // Unlike the liqueur, VinObtenu is left null when no detail is found.
                br.Value.VinObtenu = listeDetails.FirstOrDefault();

                //Charge la liste des lots de produit additionnel
                var listeSourceLPA = ChargerListeMvtLotPdtAdditionnelParMvtId(br.Value.Id);
                br.Merge(listeSourceLPA);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // The lots are appended to the list already held by the new Chaptalisation, so
                // LotsPdtAdditionnel has to be non-null on a fresh instance.
                br.Value.LotsPdtAdditionnel.AddRange(listeSourceLPA.Value);

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Deletes a chaptalisation children first: additive-product lots, movement details, the
        /// Cuverie.Chaptalisation row, then the movement with the same id. Any failure returns
        /// before the later deletions and before Complete, so this session commits none of them.
        /// </summary>
        public static BusinessResult SupprimerChaptalisation(Guid chaptalisationId)
        {
            BusinessResult br = new BusinessResult();
            using (Lanlavik.GC.Common.GCDataAccessSession gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //On supprime les mouvementsLotPdtAdditionnel
                br.Merge(SupprimerMvtLotPdtAdditionnelParMvtId(chaptalisationId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On supprime les mouvementsDetails
                br.Merge(SupprimerMvtDetailsParMouvementId(chaptalisationId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On supprime la chaptalisation
                string requete = "DELETE FROM Cuverie.Chaptalisation WHERE DomaineId = @DomaineId AND MvtId = @MvtId";
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete))
                {
                    // As in SupprimerAssemblageParId, the DELETE executes inside a
                    // GCDataAccessSessionDelete scope given the schema, the table and the id of
                    // the row removed.
                    using (new GC.Common.GCDataAccessSessionDelete(gcbd, cmd, GC.Common.CommonCst.SchemaBDDGC.Cuverie, GC.Common.CommonCst.TablesGC.Cuverie.Chaptalisation, chaptalisationId))
                    {
                        cmd.SetParam("DomaineId", CVInfos.RenvoyerDomaineId());
                        cmd.SetParam("MvtId", chaptalisationId);
                        cmd.ExecuteNonQuery();
                    }
                }

                //Suppression du mouvement associé
                if (br.IsSuccess)
                {
                    // Runs only if the row delete left br successful. The movement goes last,
                    // since the lots, the details and the row all use its id.
                    br.Merge(SupprimerMouvementParId(chaptalisationId));
                }
                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Inserts a degorgement: the Cuverie.Degorgement row, the origin and obtained lot details,
        /// the optional Liqueur, BVD and RetourDoseuse details, each additive-product lot, then the
        /// supplies when there are any. Liqueur, BVD and RetourDoseuse are dereferenced without a
        /// null check, so all three have to be provided even when unused. ChargerDegorgementParId
        /// always fills them with initialised defaults.
        /// </summary>
        internal static BusinessResult AjouterDegorgement(Degorgement degorgement)
        {
            BusinessResult br = new BusinessResult();

            // The placeholders are upper-case except the two location ones. Each SetParam name
            // below matches its placeholder's spelling exactly.
            var requete = new StringBuilder();
            requete.Append("INSERT INTO Cuverie.Degorgement(DomaineId, MvtId, ");
            requete.Append("DepotOrigId, DepotDestId, ProduitCommercialisableDestId, ProduitCommercialisableOrigId,EmplacementGCOrigId,EmplacementGCDestId) ");
            requete.Append("VALUES (@DOMAINEID, @MVTID, ");
            requete.Append("@DEPOTORIGID, @DEPOTDESTID, @PRODUITCOMMERCIALISABLEDESTID, @PRODUITCOMMERCIALISABLEORIGID,@EmplacementGCOrigId,@EmplacementGCDestId) ");

            using (var gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("MVTID", degorgement.Id);
                    cmd.SetParam("DEPOTORIGID", degorgement.DepotGCOrigId);
                    cmd.SetParam("DEPOTDESTID", degorgement.DepotGCDestId);
                    cmd.SetParam("PRODUITCOMMERCIALISABLEDESTID", degorgement.ProduitCommercialisableDestId);
                    cmd.SetParam("PRODUITCOMMERCIALISABLEORIGID", degorgement.ProduitCommercialisableOrigId);
                    // The location ids are read back as nullable Guids, so these two can be
                    // absent.
                    cmd.SetParam("EmplacementGCOrigId", degorgement.EmplacementGCOrigId);
                    cmd.SetParam("EmplacementGCDestId", degorgement.EmplacementGCDestId);
                    cmd.ExecuteNonQuery();
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetailLot d'origine
                var brAjout = new BusinessResult();
                // The origin and obtained lot details are always written. Only the three details
                // that follow depend on their content ids.
                AjouterMvtDetail(degorgement.LotOrigine, degorgement.Id, brAjout);
                br.Merge(brAjout);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetailLot de destination
                brAjout = new BusinessResult();
                AjouterMvtDetail(degorgement.LotObtenu, degorgement.Id, brAjout);
                br.Merge(brAjout);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Création du MvtDetail Liqueur si il y a eu retour de sol
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.Liqueur.ContenuAvantMvtId)) && (!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.Liqueur.ContenuApresMvtId)))
                {
                    // Reached only when both content ids of Liqueur are non-empty. A liqueur with
                    // neither id set is simply skipped and does not fail the insert.
                    brAjout = new BusinessResult();
                    AjouterMvtDetail(degorgement.Liqueur, degorgement.Id, brAjout);
                    br.Merge(brAjout);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                //Création du MvtDetail BVD si il y a eu des BVD
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.BVD.ContenuAvantMvtId)) && (!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.BVD.ContenuApresMvtId)))
                {
                    // The same rule as for the liqueur applies here. For example, a BVD with
                    // ContenuAvantMvtId set but an empty ContenuApresMvtId writes no BVD detail.
                    brAjout = new BusinessResult();
                    AjouterMvtDetail(degorgement.BVD, degorgement.Id, brAjout);
                    br.Merge(brAjout);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                //Création du MvtDetail RetourDoseuse si il y a eu du retour doseuse
                if ((!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.RetourDoseuse.ContenuAvantMvtId)) && (!Lanlavik.GuidHelper.IsNullOrEmpty(degorgement.RetourDoseuse.ContenuApresMvtId)))
                {
                    // RetourDoseuse follows the same both-ids rule. Each optional detail gets a
                    // fresh BusinessResult before it is merged.
                    brAjout = new BusinessResult();
                    AjouterMvtDetail(degorgement.RetourDoseuse, degorgement.Id, brAjout);
                    br.Merge(brAjout);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                //Insertion du mouvementLotPdtAdditionnel
                foreach (var lot in degorgement.LotsPdtAdditionnel)
                {
                    // Lots are inserted one by one, and the loop returns at the first failing lot.
                    // Complete is then never called for the lots already inserted.
                    var ret = AjouterMvtLotPdtAdditionnel(lot, degorgement.Id);
                    br.Merge(ret);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                }

                //Insertion des fournitures
                if (degorgement.Fournitures.Any())
                {
                    // Supplies are saved only when the list is non-empty, whereas
                    // ModifierDegorgement calls SauverDegorgementFourniture unconditionally.
                    BusinessResult retour = SauverDegorgementFourniture(degorgement);
                    br.Merge(retour);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Rebuilds a Degorgement from its row, its loss, its five movement details by type, its
        /// additive-product lots and its supplies. As for chaptalisations, br.Value starts with
        /// only the id, so a missing row still yields an object, and the rest is loaded regardless.
        /// </summary>
        static BusinessResult<Degorgement> ChargerDegorgementParId(Guid degorgementId)
        {
            BusinessResult<Degorgement> br = new BusinessResult<Degorgement> { Value = new Degorgement { Id = degorgementId } };

            var requete = new StringBuilder();
            requete.Append("SELECT DepotOrigId, DepotDestId, ProduitCommercialisableDestId, ProduitCommercialisableOrigId,EmplacementGCOrigId,EmplacementGCDestId ");
            requete.Append("FROM Cuverie.Degorgement ");
            requete.Append("WHERE DomaineId = @DOMAINEID AND MvtId = @MVTID");

            using (var gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("MVTID", degorgementId);

                    using (var rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            br.Value.Id = degorgementId;
                            br.Value.DepotGCOrigId = DataReaderHelper.GetGuidValue(rd, "DepotOrigId");
                            br.Value.DepotGCDestId = DataReaderHelper.GetGuidValue(rd, "DepotDestId");
                            br.Value.ProduitCommercialisableOrigId = DataReaderHelper.GetGuidValue(rd, "ProduitCommercialisableOrigId");
                            br.Value.ProduitCommercialisableDestId = DataReaderHelper.GetGuidValue(rd, "ProduitCommercialisableDestId");
                            // The location ids may be NULL in the table and are kept as nullable
                            // Guids, whereas the depot and product ids are read as plain Guids.
                            br.Value.EmplacementGCOrigId = DataReaderHelper.GetNullableValue<Guid>(rd, "EmplacementGCOrigId");
                            br.Value.EmplacementGCDestId = DataReaderHelper.GetNullableValue<Guid>(rd, "EmplacementGCDestId");
                        }
                    }
                }
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Charge la perte
                var perteResult = ChargerPertesIssuesDeDegorgement(degorgementId);
                br.Merge(perteResult);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Récupération de la quantité de perte
                if (perteResult.Value != null)
                {
                    // perteResult.Value is null when no loss references this degorgement, which
                    // leaves QuantitePerte at its default. Otherwise the quantity of the first
                    // origin is taken, so a loaded loss needs at least one origin or First throws.
                    br.Value.QuantitePerte = perteResult.Value.Perte.Origines.First().Quantite;
                }
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Recupère MvtLotOrigine
                BusinessResult brListeDetails = new BusinessResult();
                // Each detail type is fetched with the same brListeDetails, which is merged into
                // br after every call.
                IList<MvtDetail> listeDetails = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum.LotOrigine, brListeDetails);
                br.Merge(brListeDetails);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // LotOrigine and LotObtenu stay null when missing, while Liqueur, BVD and
                // RetourDoseuse fall back to initialised defaults and so are never null.
                br.Value.LotOrigine = listeDetails.FirstOrDefault();

                //Recupère liqueur
                MvtDetail mvtDetailDefaut = new MvtDetail();
                // Each optional detail gets its own default instance, so the three fallbacks never
                // share one object.
                MvtDetailRules.Initialiser(mvtDetailDefaut);
                listeDetails = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum.Liqueur, brListeDetails);
                br.Merge(brListeDetails);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.Liqueur = listeDetails.DefaultIfEmpty(mvtDetailDefaut).First();

                //Recupère le mvtLotObtenu
                listeDetails = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum.LotObtenu, brListeDetails);
                br.Merge(brListeDetails);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.LotObtenu = listeDetails.FirstOrDefault();

                //Recupère le mvtBVD
                MvtDetail mvtDetailDefautBVD = new MvtDetail();
                MvtDetailRules.Initialiser(mvtDetailDefautBVD);
                listeDetails = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum.BVD, brListeDetails);
                br.Merge(brListeDetails);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.BVD = listeDetails.DefaultIfEmpty(mvtDetailDefautBVD).First();

                //Recupère le mvtDetail retour doseuse
                MvtDetail mvtDetailDefautRetour = new MvtDetail();
                MvtDetailRules.Initialiser(mvtDetailDefautRetour);
                listeDetails = ChargerListeMvtDetailsParMouvementId(degorgementId, TypeMvtDetailEnum.RetourDoseuse, brListeDetails);
                br.Merge(brListeDetails);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.RetourDoseuse = listeDetails.DefaultIfEmpty(mvtDetailDefautRetour).First();

                //Chargement des lots de produits additionnels
                var listeSourceLPA = ChargerListeMvtLotPdtAdditionnelParMvtId(br.Value.Id);
                br.Merge(listeSourceLPA);
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Value.LotsPdtAdditionnel.AddRange(listeSourceLPA.Value);

                //Chargement des fournitures
                BusinessResult<List<DegorgementFourniture>> listeFournitures = ChargerDegorgementFourniture(br.Value.Id);
                br.Merge(listeFournitures);
                if (!br.IsSuccess)
                {
                    return br;
                }
                // Lots and supplies are appended to lists the new Degorgement already holds, after
                // their loads succeeded.
                br.Value.Fournitures.AddRange(listeFournitures.Value);

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Finds the loss intervention linked to a degorgement through the DegorgementId column of
        /// Cuverie.Perte and loads it with only its origin information. When there is no loss row,
        /// or its MvtId is empty, br.Value stays null and the result is still successful.
        /// ChargerDegorgementParId relies on that null to skip the loss quantity.
        /// </summary>
        internal static BusinessResult<Intervention> ChargerPertesIssuesDeDegorgement(Guid degorgementId)
        {
            var br = new BusinessResult<Intervention>();
            var mouvementId = default(Guid?);

            var requete = new StringBuilder();
            requete.Append("SELECT MvtId ");
            requete.Append("FROM Cuverie.Perte ");
            requete.Append("WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID ");

            using (var gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete.ToString()))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("DEGORGEMENTID", degorgementId);

                    using (var rd = cmd.ExecuteReader())
                    {
                        // Only the first matching loss row is used. mouvementId stays null when no
                        // row matches.
                        if (rd.Read())
                        {
                            mouvementId = DataReaderHelper.GetGuidValue(rd, "MvtId");
                        }
                    }
                }
                if (!br.IsSuccess)
                {
                    return br;
                }

                //Charge la perte
                if (!GuidHelper.IsNullOrEmpty(mouvementId))
                {
                    // GuidHelper.IsNullOrEmpty takes the nullable id, so both a missing row and an
                    // empty MvtId skip this load.
                    var brIntervention = new BusinessResult();
                    Intervention intervention = ChargerInterventionParMouvementId(mouvementId.Value, InterventionInfosAChargerEnum.Origine, brIntervention);
                    br.Merge(brIntervention);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                    br.Value = intervention;
                }

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Updates the five movement details in the order origin lot, liqueur, obtained lot, BVD,
        /// RetourDoseuse, then saves the supplies. The Cuverie.Degorgement row and the
        /// additive-product lots are not touched. Unlike AjouterDegorgement, the optional details
        /// are passed whether or not their content ids are set.
        /// </summary>
        internal static BusinessResult ModifierDegorgement(Degorgement degorgement)
        {
            BusinessResult br = new BusinessResult();
            using (var gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                BusinessResult brModification;

                //Mise à jour du MvtDetail de l'origine
                brModification = new BusinessResult();
                ModifierMvtDetail(degorgement.LotOrigine, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On met à jour le mouvement Liqueur
                brModification = new BusinessResult();
                ModifierMvtDetail(degorgement.Liqueur, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On met à jour le mouvement du Lot obtenu
                brModification = new BusinessResult();
                ModifierMvtDetail(degorgement.LotObtenu, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On met à jour le mouvement BVD
                brModification = new BusinessResult();
                ModifierMvtDetail(degorgement.BVD, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On met à jour le mouvement RetourDoseuse
                brModification = new BusinessResult();
                ModifierMvtDetail(degorgement.RetourDoseuse, brModification);
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Mise à jour des fournitures
                brModification = SauverDegorgementFourniture(degorgement);
                // SauverDegorgementFourniture returns its own BusinessResult, which replaces
                // brModification and is merged here. It runs even when Fournitures is empty.
                br.Merge(brModification);
                if (!br.IsSuccess)
                {
                    return br;
                }

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Deletes a degorgement children first: additive-product lots, supplies, movement details,
        /// the Cuverie.Degorgement row, then the movement that shares its id. The first failure
        /// returns before any later deletion and without Complete.
        /// </summary>
        internal static BusinessResult SupprimerDegorgement(Guid degorgementId)
        {
            BusinessResult br = new BusinessResult();
            using (var gcbd = new GC.Common.GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                //On supprime les mouvementsLotPdtAdditionnel
                var ret = SupprimerMvtLotPdtAdditionnelParMvtId(degorgementId);
                br.Merge(ret);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Suppression des fournitures
                var retFournitures = SupprimerDegorgementFourniture(degorgementId);
                br.Merge(retFournitures);
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On supprime les mouvementsDetails
                br.Merge(SupprimerMvtDetailsParMouvementId(degorgementId));
                if (!br.IsSuccess)
                {
                    return br;
                }

                //On supprime le degorgement
                string requete = "DELETE FROM Cuverie.Degorgement WHERE DomaineID = @DOMAINEID AND MvtId = @MVTID";
                using (DataAccessCommand cmd = gcbd.CreateSqlCommand(requete))
                {
                    // Like the other deletes in this class, the row delete runs inside a
                    // GCDataAccessSessionDelete scope given the Degorgement table and the id.
                    using (new GC.Common.GCDataAccessSessionDelete(gcbd, cmd, GC.Common.CommonCst.SchemaBDDGC.Cuverie, GC.Common.CommonCst.TablesGC.Cuverie.Degorgement, degorgementId))
                    {
                        cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                        cmd.SetParam("MVTID", degorgementId);
                        cmd.ExecuteNonQuery();
                    }
                }

                //Suppression du mouvement associé
                if (br.IsSuccess)
                {
                    // The movement is removed only after every row keyed by degorgementId has been
                    // deleted.
                    br.Merge(SupprimerMouvementParId(degorgementId));
                }

                if (br.IsSuccess)
                {
                    gcbd.Complete();
                }
            }
            return br;
        }
    }
}
