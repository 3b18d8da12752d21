/*
 * Imports cellar reference data from batches of import-file rows: depots, buildings, container
 * groups with their dated container assignments, and inputs. Each public method opens a
 * GCDataAccessSession and loads the reference lists it matches against. It then walks the rows one
 * at a time, merging every check and save into one BusinessResult, and calls session.Complete only
 * when that result allows it. Rows are matched to depots, companies, groups and containers by
 * code, and depot codes can first be swapped through the depot correspondence list. Known-code
 * lists grow as rows are accepted, so later rows of a batch are checked against earlier ones, and
 * groups are imported before their movements because movements look up groups in the list the
 * group import returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.ObjectMapping;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service de l'import paramètre Cuverie
    /// </summary>
    public class ImportParametresService : ServiceBase, IImportParametresService
    {
        #region Imports Depot, Batiment et Cuvier

        /// <summary>
        /// Importe les Depots
        ///  - Distinction entrepot ou de point vente
        /// - Vérification que le dépot est différent
        /// parmis la liste de correespondance des dépots
        /// - Dépot de caisse appartient à un dépot de stock
        /// </summary>
        /// <param name="listeDepotsImportes">Liste des dépots à importées</param>
        /// <param name="estLogicielViticole">variable boolean indiquant si le logiciel est viticol ou pas</param>
        /// <param name="estCreationDepuisEntreprise">variable boolean indiquant si le depot est en creation depuis entreprise ou pas</param>
        public BusinessResult ImporterDepots(List<GestionCom.Parametres.Import.DepotImporte> listeDepotsImportes, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estCreationDepuisEntreprise)
        {
            // brResultat is passed to the session constructor and then collects every depot save,
            // so one result covers the whole batch.
            BusinessResult brResultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(brResultat, typeof(ImportParametresService)))
            {
                BusinessResult brServiceSauverDepot = new BusinessResult();
                
                // Appel au service permettant de sauver le dépot
                // Demande pour le journal de ne pas sauver le journal à cause de la contrainte des carnets
                foreach (GestionCom.Parametres.Import.DepotImporte depotImporte in listeDepotsImportes)
                {
                    // Every depot goes through the shared depot service with the caller's flags
                    // and a final true. A failed save does not stop the loop, so every depot is
                    // attempted and all errors are merged before the success check.
                    brServiceSauverDepot = SharedServiceProviderHelper<IDepotService>.Instance.SauverDepot(depotImporte, estLogicielViticole, lancerControleDetachementDepot, possedeOptionTPVActive, estCreationDepuisEntreprise, true);
                    brResultat.Merge(brServiceSauverDepot);
                }

                // The session is completed only when no save failed. On any failure the merged
                // result is still returned, through the return after the using block, without
                // completing.
                if (brResultat.IsSuccess)
                {
                    session.Complete();
                    return brResultat;
                }
            }

            return brResultat;
        }

        /// <summary>
        /// Import des bâtiments
        /// </summary>
        /// <param name="listeBatimentsImportesAEnregistrer">Liste des bâtiments importés à enregister</param>
        public BusinessResult ImporterBatiments(List<BatimentImporte> listeBatimentsImportesAEnregistrer)
        {
            BusinessResult brResultat = new BusinessResult();
            // Counts rows handed to the save call. When it stays zero, a "no entity imported"
            // warning is added after the session closes.
            int nombreBatimentEnregistre = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(brResultat, typeof(ImportParametresService)))
            {
                BusinessResult brService = new BusinessResult();

                // Depots and existing buildings are loaded first. If either load fails, the method
                // returns at once, before any row is read.
                List<Depot> listeDepots = SharedServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out brService);
                brResultat.Merge(brService);
                if (!brResultat.IsSuccess)
                {
                    return brResultat;
                }

                // The same BatimentService instance loads the existing buildings and saves each
                // imported one.
                BatimentService batimentService = new BatimentService();
                List<Batiment> listeBatimentEnBase = batimentService.ChargerBatiments(out brService);
                brResultat.Merge(brService);
                if (!brResultat.IsSuccess)
                {
                    return brResultat;
                }

                // Codes of buildings already in base, used by VerifierCodeExistant to detect
                // duplicates. Each saved building's code is appended, so a code repeated later in
                // the same file is checked against it too.
                List<string> listeCodesBatimentsExistants = new List<string>();
                foreach (Batiment batiment in listeBatimentEnBase)
                {
                    listeCodesBatimentsExistants.Add(batiment.Code);
                }

                foreach (BatimentImporte batimentImporte in listeBatimentsImportesAEnregistrer)
                {
                    // brBatimentImporte collects only this row's checks, so the skip decision
                    // below depends on this row alone, not on earlier rows.
                    BusinessResult brBatimentImporte = new BusinessResult();

                    ParamImportCorrespDepotsService paramImportCorrespDepotsService = new ParamImportCorrespDepotsService();

                    // The depot correspondence list is reloaded for every row before matching the
                    // row's depot code.
                    BusinessResult<List<Import.ParamImportCorrespDepots>> brListeParamImportCorrespDepots = paramImportCorrespDepotsService.ChargerListeCorrespondances();
                    brBatimentImporte.Merge(brListeParamImportCorrespDepots);
                    
                    // When VerifierCorrespondance returns a depot for the file's depot code, that
                    // depot's code and id replace the row's values, so RecupererLieuId below
                    // resolves the replacement code. Otherwise the original code is kept.
                    BusinessResult<Depot> brDepotImporte = Import.ImportDepotRules.VerifierCorrespondance(batimentImporte.LieuCode, brListeParamImportCorrespDepots.Value, listeDepots);
                    brBatimentImporte.Merge(brDepotImporte);

                    //si le dépot existe dans le nouveau logiciel alors remplacer le code et l'id du dépot
                    if(brDepotImporte.Value != null)
                    {
                        batimentImporte.LieuCode = brDepotImporte.Value.Code;
                        batimentImporte.LieuId = brDepotImporte.Value.Id;                        
                    }

                    // Détermination id du lieu
                    BusinessResult<Guid> brLieuIdImporte = ImportParametresRules.RecupererLieuId(listeDepots, batimentImporte.LieuCode, batimentImporte.NumeroLigne);
                    // The location id is taken from RecupererLieuId whatever its outcome,
                    // overwriting any id set from the correspondence. Messages from the lookup are
                    // merged into the row's result.
                    batimentImporte.LieuId = brLieuIdImporte.Value;
                    brBatimentImporte.Merge(brLieuIdImporte);

                    BusinessResult<string> brBatimentCode = ImportEntitesRules.VerifierCodeExistant(listeCodesBatimentsExistants, batimentImporte.Code, batimentImporte.NumeroLigne);
                    // The code returned in Value replaces the row's code, and it is this code that
                    // is saved and added to the known codes.
                    batimentImporte.Code = brBatimentCode.Value;
                    brBatimentImporte.Merge(brBatimentCode);

                    // Only missing-mandatory-property and already-existing-property violations
                    // make the row skipped. Other messages merged for this row do not prevent
                    // saving.
                    if (!brBatimentImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) &&
                        !brBatimentImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // A blank name falls back to the code. A name already used by a building
                        // in base, compared without case, is passed to RenommerLibelle with the
                        // code and the NOM_BATIMENT size, and the result becomes the name.
                        if (StringHelperGc.IsNullOrEmptyWithTrim(batimentImporte.Nom))
                        {
                            batimentImporte.Nom = batimentImporte.Code;
                        }
                        else
                        {
                            if (listeBatimentEnBase.Exists(x => string.Equals(x.Nom, batimentImporte.Nom, StringComparison.OrdinalIgnoreCase)))
                            {
                                batimentImporte.Nom = ImportEntitesRules.RenommerLibelle(batimentImporte.Nom,
                                                                                         batimentImporte.Code,
                                                                                         Cuverie.CuverieCst.TailleDonnees.NOM_BATIMENT);
                            }
                        }

                        // Each imported building gets a fresh Guid, so no id read from the file is
                        // kept.
                        batimentImporte.Id = Guid.NewGuid();

                        Batiment batimentAEnregistrer = batimentImporte;
                        // Each building is saved alone, with empty lists for the other two
                        // arguments. The save result is merged straight into brResultat, so the
                        // check at the end of the loop stops on its failure.
                        batimentService.SauverBatiments(new List<Batiment> { batimentAEnregistrer }, new List<Batiment>(), new List<Guid>(), out brService);
                        brResultat.Merge(brService);
                        nombreBatimentEnregistre++;

                        // Adding the saved building to both lists lets later rows in the batch
                        // meet its code in the duplicate check and its name in the renaming check.
                        listeCodesBatimentsExistants.Add(batimentAEnregistrer.Code);
                        listeBatimentEnBase.Add(batimentAEnregistrer);
                    }
                    else
                    {
                        // Afficher un warning pour indiquer que la ligne a été ignorée
                        brBatimentImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, batimentImporte.NumeroLigne);
                    }

                    // The row's result is merged before testing overall success, so the batch
                    // stops at the first row after which the overall result is no longer a
                    // success.
                    brResultat.Merge(brBatimentImporte);
                    if (!brResultat.IsSuccess)
                    {
                        break;
                    }
                }

                if (brResultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The zero-count check runs after the using block, so the warning is added whether or
            // not the session was completed.
            if (nombreBatimentEnregistre == 0)
            {
                //Aucun enregistrement importé !
                brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                      BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                      ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Batiment"));
            }

            return brResultat;
        }
        #endregion Imports Depot, Batiment et Cuvier

        #region Imports GroupeContenant

        /// <summary>
        /// Importere la liste des groupes contenant et la composition de chacun d'eux a une date donnée.
        /// </summary>
        public BusinessResult ImporterGroupeContenantEtComposition(List<Import.GroupeContenantsImporte> listeGroupeContenantsAImporter,
                                                                   List<Import.GroupeContenantsMvtImporte> listeGroupeContenantsMvtAImporter,
                                                                   out BusinessResult brServiceImporterGroupesContenantsMvt)
        {
            BusinessResult brResultat = new BusinessResult();
            // The out parameter is assigned at the start so it holds an empty result even when the
            // method returns early.
            brServiceImporterGroupesContenantsMvt = new BusinessResult();

            BusinessResult brLocal = new BusinessResult();
            BusinessResult brService = new BusinessResult();

            CuveService cuveService = new CuveService();
            // Containers, groups and companies are loaded outside the session. Their three results
            // are merged and tested together after the company load, so a failure in any of them
            // ends the method before depots are loaded.
            List<Cuve> listeCuvesExistantes = cuveService.ChargerCuves(out brService);
            brResultat.Merge(brService);

            BarriqueService barriqueService = new BarriqueService();
            List<Barrique> listeBarriquesExistantes = barriqueService.ChargerBarriques(out brService);
            brResultat.Merge(brService);

            Lanlavik.GC.Cuverie.Parametres.GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
            List<GroupeContenants> listeGroupeContenantEnBase = groupeContenantsService.ChargerGroupesContenants(out brService);
            brResultat.Merge(brService);

            // Détermination de la liste des sociétés
            BusinessResult<List<EntrepriseFacturante>> brListeSocietes = new EntrepriseFacturanteService().ChargerListeEntreprisesFacturantes();
            brResultat.Merge(brListeSocietes);
            if (!brResultat.IsSuccess)
            {
                return brResultat;
            }

            // Depots come from the shared depot service; a failure returns before the session is
            // opened.
            List<Depot> listeDepots = SharedServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out brLocal);
            brResultat.Merge(brLocal);
            if (!brResultat.IsSuccess)
            {
                return brResultat;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(brResultat, typeof(ImportParametresService)))
            {
                // Groups are imported first. The returned Value is the base group list extended
                // with the newly saved groups, which the movement import then searches by code.
                BusinessResult<List<GroupeContenants>> brListeGroupeContenants = ImporterGroupeContenants(listeGroupeContenantsAImporter, listeDepots, brListeSocietes, listeGroupeContenantEnBase);
                brResultat.Merge(brListeGroupeContenants);

                // The movement result goes back through the out parameter and is not merged into
                // brResultat, so the caller has to read both results to see every message.
                brServiceImporterGroupesContenantsMvt = ImporterGroupeContenantsMvt(listeGroupeContenantsMvtAImporter,
                                                                                listeBarriquesExistantes,
                                                                                listeCuvesExistantes,
                                                                                brListeGroupeContenants.Value);

                // Completion needs both results free of violations, tested with HasViolations
                // rather than the IsSuccess used by the other imports.
                if (!brResultat.HasViolations() && !brServiceImporterGroupesContenantsMvt.HasViolations())
                {
                    session.Complete();
                }
            }

            return brResultat;
        }

        /// <summary>
        /// Importer tous les groupes contenants
        /// </summary>
        /// <param name="listeGroupeContenantsAImporter">Liste des groupes contenants importés à enregistrer</param>
        private static BusinessResult<List<GroupeContenants>> ImporterGroupeContenants(List<Import.GroupeContenantsImporte> listeGroupeContenantsAImporter,
                                                                               List<Lanlavik.GC.GestionCom.Stock.Depot> listeDepots,
                                                                               BusinessResult<List<EntrepriseFacturante>> brListeSocietes,
                                                                               List<GroupeContenants> listeGroupeContenantsEnBase)
        {
            BusinessResult<List<GroupeContenants>> brResultat = new BusinessResult<List<GroupeContenants>>();
            // Value starts as an empty list, then is replaced by the full group list at the end.
            brResultat.Value = new List<GroupeContenants>();

            GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
            foreach (Import.GroupeContenantsImporte groupeContenantsAImporter in listeGroupeContenantsAImporter)
            {
                // Recuperer l'id de la société
                BusinessResult<Guid> brEntrepriseIdImporte = ImportEntitesRules.RecupererEntrepriseId(brListeSocietes.Value, groupeContenantsAImporter.CodeEntreprise, groupeContenantsAImporter.NumeroLigne);
                // The company id is stored whatever the lookup's outcome; messages from the lookup
                // are merged into the accumulated result.
                groupeContenantsAImporter.EntrepriseId = brEntrepriseIdImporte.Value;
                brResultat.Merge(brEntrepriseIdImporte);

                ParamImportCorrespDepotsService paramImportCorrespDepotsService = new ParamImportCorrespDepotsService();

                // The correspondence list is reloaded for each row, and its result is merged
                // before the substitution is attempted.
                BusinessResult<List<Import.ParamImportCorrespDepots>> brListeParamImportCorrespDepots = paramImportCorrespDepotsService.ChargerListeCorrespondances();

                // si on a trouvé la recherche de correspondance dans le fichier parametre
                brResultat.Merge(brListeParamImportCorrespDepots);

                //je remplace le code dépot v8 sélectionné dans l'import par le code dépot v13
                if (brResultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brListeParamImportCorrespDepots.Value))
                {
                    // Substitution runs only while the accumulated result is still a success and
                    // the list is not empty. Each entry whose old code matches the row's depot
                    // code, trimmed and without case, loads the mapped depot by id, so when
                    // several entries match, the last one whose depot loads wins.
                    foreach (Import.ParamImportCorrespDepots item in brListeParamImportCorrespDepots.Value)
                    {
                        if (string.Equals(groupeContenantsAImporter.CodeDepot.Trim(), item.CodeDepotV8.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            BusinessResult brDepotService = new BusinessResult();
                            Lanlavik.GC.GestionCom.Stock.Depot depot = SharedServiceProviderHelper<IDepotService>.Instance.ChargerParId(item.DepotV13Id, out brDepotService);
                            brResultat.Merge(brDepotService);

                            //couple d'affectation dépot et dépot de caisse existe dans la liste des params d'import
                            if (depot != null)
                            {
                                // Both code and id come from the loaded depot, so RecupererLieuId
                                // below resolves the substituted code.
                                groupeContenantsAImporter.CodeDepot = depot.Code;
                                groupeContenantsAImporter.LieuId = depot.Id;
                            }
                        }
                    }
                }

                // Détermination id du lieu
                BusinessResult<Guid> brLieuIdImporte = ImportParametresRules.RecupererLieuId(listeDepots, groupeContenantsAImporter.CodeDepot, groupeContenantsAImporter.NumeroLigne);
                // The id returned by RecupererLieuId overwrites any id set by the correspondence
                // step.
                groupeContenantsAImporter.LieuId = brLieuIdImporte.Value;
                brResultat.Merge(brLieuIdImporte);

                //Est-ce que le groupe contenant existe déjà en base a partir de son code
                if (listeGroupeContenantsEnBase.Exists(x => string.Equals(x.Code.Trim(), 
                                                                          groupeContenantsAImporter.Code.Trim(), 
                                                                          StringComparison.OrdinalIgnoreCase)))
                {
                    // A group whose trimmed code already exists, in base or earlier in this batch,
                    // gets a ProprieteDejaExistante warning. Whether it is saved is decided by the
                    // HasViolations check below.
                    brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante,
                                          BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante,
                                          groupeContenantsAImporter.Code, groupeContenantsAImporter.NumeroLigne);
                }

                // HasViolations is tested on the result accumulated over all rows. Once any row
                // has recorded a violation, this row and every later one are not saved.
                if (!brResultat.HasViolations())
                {
                    BusinessResult brSauverGpeContenant = new BusinessResult();
                    // The group is added to the in-memory list right after the save call. This
                    // lets later rows see its code as existing and lets the movement import find
                    // it.
                    groupeContenantsService.SauverGroupeContenants(groupeContenantsAImporter, brSauverGpeContenant);
                    listeGroupeContenantsEnBase.Add(groupeContenantsAImporter);
                    brResultat.Merge(brSauverGpeContenant);
                }
            }

            // The returned list is the same list the caller passed in, now extended with the saved
            // groups.
            brResultat.Value = listeGroupeContenantsEnBase;

            return brResultat;
        }

        /// <summary>
        /// Importer tous les groupes contenants mouvements
        /// </summary>
        /// <param name="listeGroupeContenantsMvtAImporter">Liste des groupes contenants mouvements à importer</param>
        private static BusinessResult ImporterGroupeContenantsMvt(List<Import.GroupeContenantsMvtImporte> listeGroupeContenantsMvtAImporter,
                                                                 List<Barrique> listeBarriquesEnBase,
                                                                 List<Cuve> listeCuvesEnBase,
                                                                 List<GroupeContenants> listeGroupeContenantEnBase)
        {
            BusinessResult brResultat = new BusinessResult();
            // Movements that pass are collected here and written in a single call at the end
            // rather than row by row.
            List<GroupeContenantsMvt> listeGroupeContenantsMvt = new List<GroupeContenantsMvt>();

            foreach (Import.GroupeContenantsMvtImporte mouvement in listeGroupeContenantsMvtAImporter)
            {
                GroupeContenants groupeExistantEnBase = new GroupeContenants();

                // Groups are matched by trimmed code without case; Find yields null when none
                // matches.
                groupeExistantEnBase = listeGroupeContenantEnBase.Find(x => string.Equals(x.Code.Trim(), mouvement.CodeGroupeContenant.Trim(), StringComparison.OrdinalIgnoreCase));

                if (groupeExistantEnBase != null)
                {
                    mouvement.GroupeContenantsId = groupeExistantEnBase.Id;
                    BusinessResult brChargerMouvement = new BusinessResult();
                    // Movements already in base for this group at the movement's date are loaded
                    // for the duplicate check below.
                    List<GroupeContenantsMvt> listeMvtEnBaseEnDate = DAL.GroupeContenantsDAL.ChargerMouvementsGroupeContenantsEnDate(groupeExistantEnBase.Id, mouvement.Dt, brChargerMouvement);
                    brResultat.Merge(brChargerMouvement);
                    // The group's container type picks which list is searched for the container
                    // code, barrels or vats, both matched by trimmed code without case. The found
                    // container, or null, goes to DeterminerIdGroupeMvt.
                    if (groupeExistantEnBase.TypeContenantId == TypeContenantEnum.Barrique)
                    {
                        Barrique barriqueExistanteEnBase = listeBarriquesEnBase.Find(x => string.Equals(x.Code.Trim(), mouvement.CodeContenant.Trim(), StringComparison.OrdinalIgnoreCase));

                        mouvement.ContenantId = DeterminerIdGroupeMvt(mouvement, barriqueExistanteEnBase);                        
                    }
                    else if (groupeExistantEnBase.TypeContenantId == TypeContenantEnum.Cuve)
                    {
                        Cuve cuveExistanteEnBase = listeCuvesEnBase.Find(x => string.Equals(x.Code.Trim(), mouvement.CodeContenant.Trim(), StringComparison.OrdinalIgnoreCase));

                        mouvement.ContenantId = DeterminerIdGroupeMvt(mouvement, cuveExistanteEnBase);
                    }
                    else //ne devrait jamais arriver
                    {
                        // A group of any other type records a missing-property warning naming the
                        // type value, and ContenantId keeps whatever the row already held.
                        brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                              BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                              ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeGpeContenant"),
                                              groupeExistantEnBase.TypeContenantId.ToString(),
                                              mouvement.NumeroLigne);
                    }

                    // Guid.Empty here means the container was not found, or was not in use at the
                    // movement's date, and the row is reported with its code and line number.
                    if (mouvement.ContenantId.Equals(Guid.Empty))
                    {
                        brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                              BusinessErrorResCommon.ErreursImport.ContenantNonExistantADateIndiquee,
                                              ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeContenant"),
                                              mouvement.CodeContenant,
                                              mouvement.NumeroLigne);
                    }

                    //En Base, Est-ce qu'il n'y a pas déjà le même "Groupe contenant" utilisant le même "Contenant" à la même date
                    if (listeMvtEnBaseEnDate.Exists(x => GuidHelper.IsEqual(x.GroupeContenantsId, mouvement.GroupeContenantsId)  &&
                                                         DateTime.Equals(x.Dt.Date, mouvement.Dt.Date) &&
                                                         GuidHelper.IsEqual(x.ContenantId, mouvement.ContenantId)))
                    {
                        // Duplicates are looked for only among movements in base, on group id,
                        // container id and calendar date. Two identical rows in the same file are
                        // not compared with each other.
                        brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.DoublonCodeMouvementContenants,
                                              BusinessErrorResCommon.ErreursImport.DoublonCodeMouvementContenants,
                                              mouvement.CodeContenant,
                                              mouvement.CodeGroupeContenant,
                                              mouvement.Dt.Date.ToString("dd/MM/yyyy", CultureInfo.CurrentCulture),
                                              mouvement.NumeroLigne);
                    }
                }
                else
                {
                    // A movement whose group code matches no group, in base or just imported, is
                    // reported, and its other checks are skipped.
                    brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                          BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                          ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.GroupeContenants"),
                                          mouvement.CodeGroupeContenant,
                                          mouvement.NumeroLigne);
                }

                // As in the group import, the test is on the result accumulated over all rows.
                // After the first violation, no later movement is collected.
                if (!brResultat.HasViolations())
                {
                    listeGroupeContenantsMvt.Add(mouvement);
                }
            }

            // The batch is written only when no movement raised a violation; otherwise no movement
            // at all is added.
            if (!brResultat.HasViolations())
            {
                BusinessResult brSauverGpeContenantMvt = new BusinessResult();
                // The add call is still made when the list is empty, for instance when the
                // movement rows are empty.
                DAL.GroupeContenantsDAL.AjouterGroupeContenantsMvts(listeGroupeContenantsMvt, brSauverGpeContenantMvt);
                brResultat.Merge(brSauverGpeContenantMvt);
            }

            return brResultat;
        }

        /// <summary>
        /// Permet de déterminer si le contenant est à la date placé dans le groupe en import.
        /// </summary>
        /// <param name="mouvement">Mouvment contenant les informations pour retrouver le contenant.</param>
        /// <param name="contenant">Le contenant qui à été trouvé par la recherche en base.</param>
        /// <returns>Retourne l'id du contenant si le contenant a été trouvé à la date, Guid.Empty sinon.</returns>
        private static Guid DeterminerIdGroupeMvt(Import.GroupeContenantsMvtImporte mouvement, IContenant contenant)
        {
            // A null container, or one whose id is null or empty, yields Guid.Empty.
            if (contenant != null && !GuidHelper.IsNullOrEmpty(contenant.Id))
            {
                // The movement date must be on or after first use and, when a reform date is set,
                // on or before it; both bounds are inclusive and compare full DateTime values,
                // time of day included. Example: with first use on day 10 and reform on day 20, a
                // movement on day 20 gets the id, while day 9 or day 21 gets Guid.Empty. With no
                // reform date, any day from 10 on gets the id.
                if (mouvement.Dt.CompareTo(contenant.DtPremUti) >= 0)
                {
                    if (contenant.DtReforme.HasValue)
                    {
                        if (mouvement.Dt.CompareTo(contenant.DtReforme) <= 0)
                        {
                            return contenant.Id;
                        }
                    }
                    else
                    {
                        return contenant.Id;
                    }
                }
            }

            return Guid.Empty;
        }

        #endregion        

        #region Import des intrants

        /// <summary>
        /// Importer des intrants cuverie
        /// </summary>
        /// <param name="listeFamillesArticlesExistantes">Liste des familles d'articles existantes (pour correspondre avec les codes de familles de la liste des intrants à importer)</param>
        /// <param name="listeCodesArticleExistants">Liste de codes des articles existants (pour éviter de créer des intrants déjà existants)</param>
        /// <param name="listeIntrantsImportesAControler">Liste des intrants à controler pour controler les codes/libellés avant l'import</param>
        public BusinessResult<List<Import.IntrantImporte>> ControlerIntrants(List<FamArt> listeFamillesArticlesExistantes,
                                                                             List<string> listeCodesArticleExistants,
                                                                             List<Import.IntrantImporte> listeIntrantsImportesAControler)
        {
            // Value starts empty and receives the accepted inputs only at the end, so on an early
            // return, or when none is accepted, the caller gets an empty list.
            BusinessResult<List<Import.IntrantImporte>> brResultat = new BusinessResult<List<Import.IntrantImporte>>();
            brResultat.Value = new List<Import.IntrantImporte>();
            // Holds accepted inputs. These inputs are not saved here, only returned with new ids,
            // while missing units and product types are created in base along the way.
            List<Import.IntrantImporte> listeIntrantsImportes = new List<Import.IntrantImporte>();
            BusinessResult brLocal = new BusinessResult();
            // Counts accepted rows; zero leads to the "no entity imported" warning after the
            // session closes.
            int nombreEntiteImportee = 0;

            // The session covers the creation of missing units and types. A failure in any of the
            // three loads returns before any row is processed.
            using (GCDataAccessSession session = new GCDataAccessSession(brResultat, typeof(ImportParametresService)))
            {
                UniteUtilPdtOenoService uniteUtilPdtOenoService = new UniteUtilPdtOenoService();
                List<UniteUtilPdtOeno> listeUnites = uniteUtilPdtOenoService.ChargerCodesLibelles(out brLocal);
                brResultat.Merge(brLocal);
                if (!brResultat.IsSuccess)
                {
                    return brResultat;
                }

                TypePdtOenoService typeProduitOenoService = new TypePdtOenoService();
                List<TypePdtOeno> listeTypesOeno = typeProduitOenoService.ChargerCodesLibelles(out brLocal);
                brResultat.Merge(brLocal);
                if (!brResultat.IsSuccess)
                {
                    return brResultat;
                }

                TypeProduitEntretienService typeProduitEntretienService = new TypeProduitEntretienService();
                List<TypeProduitEntretien> listeTypesProduitsEntretien = typeProduitEntretienService.ChargerCodesLibelles(out brLocal);
                brResultat.Merge(brLocal);
                if (!brResultat.IsSuccess)
                {
                    return brResultat;
                }

                foreach (Import.IntrantImporte intrantImporte in listeIntrantsImportesAControler)
                {
                    BusinessResult brIntrantImporte = new BusinessResult();

                    // The family is matched by code without case and without trimming. An unknown
                    // family adds a missing-property warning, which makes the row skipped further
                    // down.
                    FamArt familleDePdtOeno = listeFamillesArticlesExistantes.Find(x => string.Equals(x.Code, intrantImporte.CodeFamille, StringComparison.OrdinalIgnoreCase));
                    if (familleDePdtOeno != null)
                    {
                        intrantImporte.FamPdtId = familleDePdtOeno.Id;
                    }
                    else
                    {
                        brIntrantImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                              BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                              ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.FamArt"),
                                              intrantImporte.CodeFamille,
                                              intrantImporte.NumeroLigne);
                    }
                    // The exact, case-sensitive code "Q" resolves a usage unit and a product type.
                    // "I" with a non-blank type label resolves a maintenance product type. Any
                    // other code resolves neither.
                    if (string.Equals(intrantImporte.CodeTypeIntrant, "Q"))
                    {
                        if (!StringHelperGc.IsNullOrEmptyWithTrim(intrantImporte.UniteUtilPdtOenoLibelle))
                        {
                            // Units are matched by label without case. An unknown label creates a
                            // unit with a fresh id, saves it, and adds it to the in-memory list,
                            // so later rows with the same label reuse it instead of creating
                            // another.
                            UniteUtilPdtOeno uniteUtilisation = listeUnites.Find(x => string.Equals(x.Libelle, intrantImporte.UniteUtilPdtOenoLibelle, StringComparison.OrdinalIgnoreCase));
                            if (uniteUtilisation == null)
                            {
                                uniteUtilisation = new UniteUtilPdtOeno();
                                uniteUtilisation.Id = Guid.NewGuid();
                                uniteUtilisation.Libelle = intrantImporte.UniteUtilPdtOenoLibelle;

                                uniteUtilPdtOenoService.SauverCodesLibelles(new List<UniteUtilPdtOeno>() { uniteUtilisation }, new List<UniteUtilPdtOeno>(), new List<UniteUtilPdtOeno>(), out brLocal);
                                brResultat.Merge(brLocal);
                                if (!brResultat.IsSuccess)
                                {
                                    // A failed save leaves the whole foreach, not just this row,
                                    // so no later input is checked and the session is not
                                    // completed.
                                    break;
                                }

                                listeUnites.Add(uniteUtilisation);
                                intrantImporte.UniteUtilPdtOenoId = uniteUtilisation.Id;
                            }
                            else
                            {
                                intrantImporte.UniteUtilPdtOenoId = uniteUtilisation.Id;
                            }
                        }

                        if (!StringHelperGc.IsNullOrEmptyWithTrim(intrantImporte.TypeProduitLibelle))
                        {
                            // Product types follow the same find-or-create pattern as units,
                            // against the list loaded at the start.
                            TypePdtOeno typeProduit = listeTypesOeno.Find(x => string.Equals(x.Libelle, intrantImporte.TypeProduitLibelle, StringComparison.OrdinalIgnoreCase));
                            if (typeProduit == null)
                            {
                                typeProduit = new TypePdtOeno();
                                typeProduit.Id = Guid.NewGuid();
                                typeProduit.Libelle = intrantImporte.TypeProduitLibelle;

                                typeProduitOenoService.SauverCodesLibelles(new List<TypePdtOeno>() { typeProduit }, new List<TypePdtOeno>(), new List<TypePdtOeno>(), out brLocal);
                                brResultat.Merge(brLocal);
                                if (!brResultat.IsSuccess)
                                {
                                    // As for units, a failed save here ends the whole loop.
                                    break;
                                }

                                listeTypesOeno.Add(typeProduit);
                                intrantImporte.TypePdtOenoId = typeProduit.Id;
                            }
                            else
                            {
                                intrantImporte.TypePdtOenoId = typeProduit.Id;
                            }
                        }
                    }
                    else if (string.Equals(intrantImporte.CodeTypeIntrant, "I") &&
                             !StringHelperGc.IsNullOrEmptyWithTrim(intrantImporte.TypeProduitLibelle))
                    {
                        // Maintenance product types are found or created the same way, and the
                        // resulting id is assigned to TypePdtOenoId, the property set in the "Q"
                        // branch.
                        TypeProduitEntretien typeProduit = listeTypesProduitsEntretien.Find(x => string.Equals(x.Libelle, intrantImporte.TypeProduitLibelle, StringComparison.OrdinalIgnoreCase));
                        if (typeProduit == null)
                        {
                            typeProduit = new TypeProduitEntretien();
                            typeProduit.Id = Guid.NewGuid();
                            typeProduit.Libelle = intrantImporte.TypeProduitLibelle;

                            typeProduitEntretienService.SauverCodesLibelles(new List<TypeProduitEntretien>() { typeProduit }, new List<TypeProduitEntretien>(), new List<TypeProduitEntretien>(), out brLocal);
                            brResultat.Merge(brLocal);
                            if (!brResultat.IsSuccess)
                            {
                                // As above, a failed save ends the whole loop.
                                break;
                            }

                            listeTypesProduitsEntretien.Add(typeProduit);
                            intrantImporte.TypePdtOenoId = typeProduit.Id;
                        }
                        else
                        {
                            intrantImporte.TypePdtOenoId = typeProduit.Id;
                        }
                    }

                    // The code check runs against the caller's list of article codes, which is
                    // extended below, so the caller's list gains the accepted codes.
                    BusinessResult<string> brIntrantImporteCode = ImportEntitesRules.VerifierCodeExistant(listeCodesArticleExistants, intrantImporte.Code, intrantImporte.NumeroLigne);
                    intrantImporte.Code = brIntrantImporteCode.Value;
                    brIntrantImporte.Merge(brIntrantImporteCode);

                    // As for buildings, only missing-property and already-existing violations make
                    // the row skipped; an unknown family is one of these.
                    if (!(brIntrantImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) ||
                          brIntrantImporte.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)))
                    {

                        // A blank label takes the code as its label.
                        if (StringHelperGc.IsNullOrEmptyWithTrim(intrantImporte.Libelle))
                        {
                            intrantImporte.Libelle = intrantImporte.Code;
                        }

                        // Each accepted input gets a fresh id, returned to the caller in Value.
                        intrantImporte.Id = Guid.NewGuid();
                        nombreEntiteImportee++;

                        listeIntrantsImportes.Add(intrantImporte);

                        // Adding the code makes a code repeated later in the same file fail the
                        // existing-code check.
                        listeCodesArticleExistants.Add(intrantImporte.Code);
                    }
                    else
                    {
                        // Afficher un warning pour indiquer que la ligne a été ignorée
                        brIntrantImporte.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, intrantImporte.NumeroLigne);
                    }

                    // Each row's result, skip warning included, is merged. Unlike the building
                    // import, a skipped or failing row does not break the loop; only failed saves
                    // of units or types do.
                    brResultat.Merge(brIntrantImporte);
                }

                // Completion depends on the overall result, so a failure anywhere, including a
                // failed creation that broke the loop, leaves the session incomplete.
                if (brResultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Runs after the session closes. With no accepted row the warning is added; otherwise
            // the accepted inputs are appended to Value.
            if (nombreEntiteImportee == 0)
            {
                //Aucun enregistrement importé !
                brResultat.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                      BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                      ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Intrant"));
            }
            else
            {
                brResultat.Value.AddRange(listeIntrantsImportes);
            }

            return brResultat;
        }
        #endregion Imports des intrants
    }
}
