/*
 * Turns import-file rows into barrel models, barrels, vats and barrel stacks by resolving each
 * row's codes and labels to the Ids of reference data loaded up front. Each public method opens a
 * GCDataAccessSession tied to its result, loads its lists and returns at the first load failure,
 * then walks the rows, merging the lookup messages into a per-row result. A row is kept only if
 * that result has no missing-property or already-existing violation, and its code is then appended
 * to the shared code list that later rows are checked against. The session is completed only on
 * overall success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Has no fields: every method builds its own services and lists. Nothing carries over between
    /// calls except through what the caller passes in, and the methods change that in place: the
    /// import rows get Ids, codes and labels written back, and the caller's list of existing
    /// article codes grows during the model check.
    /// </summary>
    public class ImportContenantsService : ServiceBase, IImportContenantsService
    {
        /// <summary>
        /// Controle des modeles des barriques importés
        /// </summary>
        /// <param name="listeCodesArticleExistants">Liste des codes articles déjà utilisés</param>
        /// <param name="listeFournisseursExistants">Liste des fournisseurs déjà identifiés</param>
        /// <param name="listeModelesBarriqueImportesAControler">listeModelesBarriqueImportesAControler</param>
        /// <returns>Liste des modeles de barriques enregistrés + BusinessResult</returns>
        public BusinessResult<List<ModeleBarrique>> ControlerModelesBarriqueImportes(List<string> listeCodesArticleExistants, List<Fournisseur> listeFournisseursExistants, List<ModeleBarriqueImporte> listeModelesBarriqueImportesAControler)
        {
            // Value starts as an empty list and receives the accepted models only at the very end,
            // and only when at least one row passed, so a caller with zero accepted rows gets an
            // empty list plus a no-entity warning. The models are not saved by this method, only
            // returned. What it does save are missing TypeBois, OrigineBois, TypeGrain and
            // TypeChauffe labels.
            BusinessResult<List<ModeleBarrique>> result = new BusinessResult<List<ModeleBarrique>> { Value = new List<ModeleBarrique>() };
            // Accepted models collect here instead of going straight into result.Value, so the
            // value is filled only when the count below is non-zero.
            List<ModeleBarrique> resultListeModelesBarrique = new List<ModeleBarrique>();
            // Reused as the out target of every load and save call below. Each call overwrites it,
            // and it is merged into result right after, so it only ever holds the latest call's
            // messages.
            BusinessResult resultService = new BusinessResult();
            int nbModelesBarriqueImportes = 0;

            // The session is given result, so it shares the outcome that loads and saves report
            // into. The early returns inside this block dispose the session without reaching
            // Complete.
            using (GCDataAccessSession dataAccess = new GCDataAccessSession(result, typeof(ImportContenantsService)))
            {
                #region Chargement

                TypeBoisService serviceTypeBois = new TypeBoisService();
                // Loading the four label lists before the loop lets every row be matched in
                // memory. A failed load returns at once, before any row is looked at, and Value is
                // still the empty list set above.
                List<TypeBois> listeTypesBois = serviceTypeBois.ChargerCodesLibelles(out resultService);
                result.Merge(resultService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                OrigineBoisService serviceOrigineBois = new OrigineBoisService();
                List<OrigineBois> listeOriginesBois = serviceOrigineBois.ChargerCodesLibelles(out resultService);
                result.Merge(resultService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                TypeGrainService serviceTypeGrain = new TypeGrainService();
                List<TypeGrain> listeTypesGrain = serviceTypeGrain.ChargerCodesLibelles(out resultService);
                result.Merge(resultService);
                if (!result.IsSuccess)
                {
                    return result;
                }

                TypeChauffeService serviceTypeChauffe = new TypeChauffeService();
                List<TypeChauffe> listeTypesChauffe = serviceTypeChauffe.ChargerCodesLibelles(out resultService);
                result.Merge(resultService);
                if (!result.IsSuccess)
                {
                    return result;
                }
                #endregion

                #region controle/enregistrement
                // Rows are handled in file order. A problem in one row's checks does not stop the
                // loop; only a failed label save leaves it, through the break statements below,
                // and that break happens before the row's own resultEnregistrement is merged into
                // result.
                foreach (ModeleBarriqueImporte _modeleBarriqueImporte in listeModelesBarriqueImportesAControler)
                {
                    // Holds only this row's supplier and code-check messages, so the accept test
                    // below looks at this row alone and not at violations left in result by
                    // earlier rows.
                    BusinessResult resultEnregistrement = new BusinessResult();

                    #region Fournisseur
                    // The returned Id, which may be null, is written onto the row whatever the
                    // outcome. Whether an unknown supplier rejects the row depends only on the
                    // violation kind this call merges.
                    BusinessResult<Guid?> resultFournisseurId =
                        ImportParametresRules.RecupererFournisseurId(listeFournisseursExistants,
                                                                    _modeleBarriqueImporte.FournisseurCode, _modeleBarriqueImporte.NumeroLigne);
                    _modeleBarriqueImporte.FournisseurId = resultFournisseurId.Value;
                    resultEnregistrement.Merge(resultFournisseurId);
                    #endregion

                    #region TypeBois
                    // Labels match ignoring case: a row label 'ABC' finds a stored 'abc' and
                    // reuses its Id. A label with no match is saved as a new TypeBois with a fresh
                    // Guid.
                    TypeBois resultat = listeTypesBois.Find(x => string.Equals(x.Libelle, _modeleBarriqueImporte.TypeBoisLibelle, StringComparison.OrdinalIgnoreCase));
                    if (resultat == null)
                    {
                        //Enregistrement du type de bois
                        resultat = new TypeBois { Id = Guid.NewGuid(), Libelle = _modeleBarriqueImporte.TypeBoisLibelle };
                        // Only the first list argument holds the new label; the other two lists
                        // passed are empty.
                        serviceTypeBois.SauverCodesLibelles(new List<TypeBois> { resultat }, new List<TypeBois>(), new List<TypeBois>(), out resultService);
                        result.Merge(resultService);
                        // This tests result, which also holds the messages merged from earlier
                        // rows, so the break depends on the whole batch so far and not only on
                        // this save.
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                        // Adding the new label to the in-memory list lets a later row with the
                        // same label, in any letter case, find it and reuse this Id. Example: rows
                        // 4 and 9 both say 'Abc' and nothing stored matches; row 4 saves it and
                        // appends it here, row 9 finds it and no second record is saved.
                        listeTypesBois.Add(resultat);
                        _modeleBarriqueImporte.TypeBoisId = resultat.Id;
                    }
                    else
                    {
                        _modeleBarriqueImporte.TypeBoisId = resultat.Id;
                    }
                    #endregion

                    #region OrigineBois
                    // Same find-or-create rule as TypeBois. string.Equals treats two nulls as
                    // equal, so a null row label matches a stored entry whose Libelle is null;
                    // with no such entry, one with a null Libelle is created.
                    OrigineBois resultatOrigineBois = listeOriginesBois.Find(x => string.Equals(x.Libelle, _modeleBarriqueImporte.OrigineBoisLibelle, StringComparison.OrdinalIgnoreCase));
                    if (resultatOrigineBois == null)
                    {
                        //Enregistrement de l'origine de bois
                        resultatOrigineBois = new OrigineBois
                                                          {
                                                              Id = Guid.NewGuid(),
                                                              Libelle = _modeleBarriqueImporte.OrigineBoisLibelle
                                                          };
                        serviceOrigineBois.SauverCodesLibelles(new List<OrigineBois> { resultatOrigineBois }, new List<OrigineBois>(), new List<OrigineBois>(), out resultService);
                        result.Merge(resultService);
                        // As above, a break here skips the remaining labels, the code check and
                        // the merge of this row's result.
                        if (result.IsSuccess == false)
                        {
                            break;
                        }
                        listeOriginesBois.Add(resultatOrigineBois);
                        _modeleBarriqueImporte.OrigineBoisId = resultatOrigineBois.Id;
                    }
                    else
                    {
                        _modeleBarriqueImporte.OrigineBoisId = resultatOrigineBois.Id;
                    }
                    #endregion

                    #region TypeGrain
                    // Same find-or-create rule, applied to the grain label, with the new entry
                    // cached for later rows.
                    TypeGrain resultatTypeGrain = listeTypesGrain.Find(x => string.Equals(x.Libelle, _modeleBarriqueImporte.TypeGrainLibelle, StringComparison.OrdinalIgnoreCase));
                    if (resultatTypeGrain == null)
                    {
                        //Enregistrement du type de grain
                        resultatTypeGrain = new TypeGrain
                                                {
                                                    Id = Guid.NewGuid(),
                                                    Libelle = _modeleBarriqueImporte.TypeGrainLibelle
                                                };
                        serviceTypeGrain.SauverCodesLibelles(new List<TypeGrain> { resultatTypeGrain }, new List<TypeGrain>(), new List<TypeGrain>(), out resultService);
                        result.Merge(resultService);
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                        listeTypesGrain.Add(resultatTypeGrain);
                        _modeleBarriqueImporte.TypeGrainId = resultatTypeGrain.Id;
                    }
                    else
                    {
                        _modeleBarriqueImporte.TypeGrainId = resultatTypeGrain.Id;
                    }
                    #endregion

                    #region TypeChauffe
                    // Same find-or-create rule for the TypeChauffe label; it is the last label
                    // resolved before the code check.
                    TypeChauffe typeChauffe = listeTypesChauffe.Find(x => string.Equals(x.Libelle, _modeleBarriqueImporte.TypeChauffeLibelle, StringComparison.OrdinalIgnoreCase));
                    if (typeChauffe == null)
                    {
                        //Enregistrement du type de chauffe
                        typeChauffe = new TypeChauffe
                                          {
                                              Id = Guid.NewGuid(),
                                              Libelle = _modeleBarriqueImporte.TypeChauffeLibelle
                                          };
                        serviceTypeChauffe.SauverCodesLibelles(new List<TypeChauffe> { typeChauffe }, new List<TypeChauffe>(), new List<TypeChauffe>(), out resultService);
                        result.Merge(resultService);
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                        listeTypesChauffe.Add(typeChauffe);
                        _modeleBarriqueImporte.TypeChauffeId = typeChauffe.Id;
                    }
                    else
                    {
                        _modeleBarriqueImporte.TypeChauffeId = typeChauffe.Id;
                    }
                    #endregion

                    #region Code
                    // The code check runs after all four label lookups, so labels named by a row
                    // that is then rejected for its code have already been saved. The value
                    // returned replaces the row's code, and that value is what goes into the model
                    // and into the shared code list.
                    BusinessResult<string> resultCode = ImportEntitesRules.VerifierCodeExistant(listeCodesArticleExistants,
                                                                                                _modeleBarriqueImporte.Code, _modeleBarriqueImporte.NumeroLigne);
                    _modeleBarriqueImporte.Code = resultCode.Value;
                    resultEnregistrement.Merge(resultCode);
                    #endregion

                    // A row is accepted only when its own result holds neither a missing-property
                    // nor an already-existing violation. Any other message kind merged for the row
                    // does not block it.
                    if (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                        && (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)))
                    {
                        #region Designation
                        // Runs after the code check, so the fallback uses the code as returned by
                        // VerifierCodeExistant. Example: a Designation of '   ' with code 'B225'
                        // becomes 'B225'.
                        if (_modeleBarriqueImporte.Designation.IsNullOrEmptyWithTrim())
                        {
                            _modeleBarriqueImporte.Designation = _modeleBarriqueImporte.Code;
                        }
                        #endregion

                        // The new Guid is also written back onto the import row, so each accepted
                        // row and its returned model share the same Id.
                        _modeleBarriqueImporte.Id = Guid.NewGuid();

                        ModeleBarrique modele = new ModeleBarrique
                        {
                            Id = _modeleBarriqueImporte.Id,
                            Code = _modeleBarriqueImporte.Code,
                            Capacite = _modeleBarriqueImporte.Capacite,
                            Designation = _modeleBarriqueImporte.Designation,
                            FondBrule = _modeleBarriqueImporte.FondBrule,
                            FournisseurId = _modeleBarriqueImporte.FournisseurId,
                            Observations = _modeleBarriqueImporte.Observations,
                            OrigineBoisId = _modeleBarriqueImporte.OrigineBoisId,
                            TypeBoisId = _modeleBarriqueImporte.TypeBoisId,
                            TypeChauffeId = _modeleBarriqueImporte.TypeChauffeId,
                            TypeGrainId = _modeleBarriqueImporte.TypeGrainId
                        };

                        // Counting, adding to the result list and recording the code happen
                        // together, so the count always equals the number of models returned.
                        // listeCodesArticleExistants is the caller's list; adding the code to it
                        // means a later row with the same code is checked against this one.
                        nbModelesBarriqueImportes++;
                        resultListeModelesBarrique.Add(modele);
                        listeCodesArticleExistants.Add(modele.Code);
                    }
                    else
                    {
                        // A rejected row keeps the violations already merged for it and gets one
                        // extra line-error warning carrying its row number.
                        resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, _modeleBarriqueImporte.NumeroLigne);
                    }
                    // Merged with no break, so a rejected row does not end the loop.
                    result.Merge(resultEnregistrement);
                }
                #endregion

                // Complete is reached only when no load, label save or row message left result
                // unsuccessful; which messages count against success is decided inside
                // BusinessResult.
                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            // Checked after the using block, so the warning is added even when a failed label save
            // ended the loop; the early load-failure returns never reach it. Example: 5 rows all
            // rejected give a count of 0, an empty Value and the warning; 5 rows with 2 accepted
            // give a Value of 2 models and no warning.
            if (nbModelesBarriqueImportes == 0)
            {
                result.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                   BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                   Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"));
            }
            else
            {
                result.Value.AddRange(resultListeModelesBarrique);
            }

            return result;
        }



        /// <summary>
        /// Assigne les Ids nécessaires correspondant aux codes saisis dans le fichier d'import a l'objet métier a enregistrer pour l'import de barriques.
        /// </summary>
        /// <returns>Resultat metier</returns>
        /// <param name="listeFournisseursExistants">listeFournisseursExistants</param>
        /// <param name="listeBarriquesImporteesAEnregistrer">listeBarriquesImporteesAEnregistrer</param>
        public BusinessResult ImporterBarriques(List<Fournisseur> listeFournisseursExistants, List<BarriqueImportee> listeBarriquesImporteesAEnregistrer)
        {
            // Unlike the model check, this method saves each accepted barrel inside the loop and
            // stops at the first row after which resultFinal is no longer successful. resultFinal
            // is both the returned result and the one the session is tied to.
            BusinessResult resultFinal = new BusinessResult();
            BusinessResult resultService = new BusinessResult();
            int nbBarriquesImportees = 0;

            using (GCDataAccessSession dataAccess = new GCDataAccessSession(resultFinal, typeof(ImportContenantsService)))
            {
                #region Chargements
                EntrepriseFacturanteService serviceEntreprise = new EntrepriseFacturanteService();
                // The company list stays inside its BusinessResult and is read through
                // resultEntreprise.Value for every row.
                BusinessResult<List<EntrepriseFacturante>> resultEntreprise = serviceEntreprise.ChargerListeEntreprisesFacturantes();
                resultFinal.Merge(resultEntreprise);
                if (!resultFinal.IsSuccess)
                {
                    resultFinal.Merge(resultService);
                    return resultFinal;
                }

                // Depots come from the shared IDepotService provider instead of a locally created
                // service; this list serves both the depot correspondence check and the LieuId
                // lookup.
                List<Depot> listeDepots = SharedServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out resultService);
                resultFinal.Merge(resultService);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                BatimentService serviceBatiment = new BatimentService();
                List<Batiment> listeBatiments = serviceBatiment.ChargerBatiments(out resultService);
                resultFinal.Merge(resultService);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ModeleBarriqueService serviceModeleBarrique = new ModeleBarriqueService();
                List<ModeleBarrique> listeModelesBarrique = serviceModeleBarrique.ChargerModelesBarriques(out resultService);
                resultFinal.Merge(resultService);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                BarriqueService BarriqueService = new BarriqueService();
                // Only the load status of the existing barrels is kept: a failed load returns
                // before any row is handled. The same service instance saves each new barrel
                // later.
                BarriqueService.ChargerBarriques(out resultService);
                resultFinal.Merge(resultService);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ContenantService contenantService = new ContenantService();
                // Holds the codes of existing containers. Accepted rows append their code to it,
                // so a later row reusing a code is checked against earlier rows of the batch as
                // well as the loaded codes.
                List<string> listeCodesContenant = contenantService.ChargerCodesContenants(out resultService);
                resultFinal.Merge(resultService);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }
                #endregion

                #region validation
                // Each row runs its steps in a fixed order: company, depot correspondence, depot,
                // building, supplier, model, then code. The depot lookup has to follow the
                // correspondence step because it uses the LieuCode that step may rewrite.
                foreach (BarriqueImportee _barriqueImportee in listeBarriquesImporteesAEnregistrer)
                {
                    BusinessResult resultEnregistrement = new BusinessResult();

                    #region EntrepriseId
                    BusinessResult<Guid> resultEntrepriseId =
                        ImportEntitesRules.RecupererEntrepriseId(resultEntreprise.Value,
                                                                 _barriqueImportee.EntrepriseCode, _barriqueImportee.NumeroLigne);
                    _barriqueImportee.EntrepriseId = resultEntrepriseId.Value;
                    resultEnregistrement.Merge(resultEntrepriseId);
                    #endregion


                    #region LieuId PB11417

                    // The correspondence table is loaded on every pass of the loop, and its
                    // messages go into this row's result, so they count in this row's accept test
                    // and in the success check after the row is merged.
                    ParamImportCorrespDepotsService serviceCorrespDepots = new ParamImportCorrespDepotsService();
                    var resultParamImportCorrespDepots = serviceCorrespDepots.ChargerListeCorrespondances();
                    resultEnregistrement.Merge(resultParamImportCorrespDepots);

                    // When the file's depot code has a correspondence, VerifierCorrespondance
                    // yields the target depot and the row's LieuCode is rewritten to that depot's
                    // Code. Example: file code 'A1' mapped to a depot coded 'D01' makes the lookup
                    // below search for 'D01'.
                    var resultVerifCorrespondanceDepot = ImportDepotRules.VerifierCorrespondance(
                        _barriqueImportee.LieuCode, resultParamImportCorrespDepots.Value, listeDepots);

                    resultEnregistrement.Merge(resultVerifCorrespondanceDepot);
                    if (resultVerifCorrespondanceDepot.Value != null)
                    {
                        // The LieuId set here is overwritten by RecupererLieuId below; what
                        // carries forward from this step is the rewritten LieuCode.
                        _barriqueImportee.LieuCode = resultVerifCorrespondanceDepot.Value.Code;
                        _barriqueImportee.LieuId = resultVerifCorrespondanceDepot.Value.Id;
                    }
                    #endregion

                    #region LieuId
                    BusinessResult<Guid> resultLieuId =
                        ImportParametresRules.RecupererLieuId(listeDepots,
                                                              _barriqueImportee.LieuCode, _barriqueImportee.NumeroLigne);
                    // The Guid returned is stored even when the lookup reports a problem; whether
                    // the row is then rejected depends on the violation kind merged.
                    _barriqueImportee.LieuId = resultLieuId.Value;
                    resultEnregistrement.Merge(resultLieuId);
                    #endregion

                    #region BatimentId
                    // Building and supplier lookups return a nullable Guid, unlike company and
                    // depot, so a row can carry on with no building or supplier Id.
                    BusinessResult<Guid?> resultBatimentId =
                        ImportParametresRules.RecupererBatimentId(listeBatiments,
                                                                  _barriqueImportee.BatimentCode, _barriqueImportee.NumeroLigne);
                    _barriqueImportee.BatimentId = resultBatimentId.Value;
                    resultEnregistrement.Merge(resultBatimentId);
                    #endregion

                    #region FournisseurId
                    BusinessResult<Guid?> resultFournisseurId =
                        ImportParametresRules.RecupererFournisseurId(listeFournisseursExistants,
                                                                    _barriqueImportee.FournisseurCode, _barriqueImportee.NumeroLigne);
                    _barriqueImportee.FournisseurId = resultFournisseurId.Value;
                    resultEnregistrement.Merge(resultFournisseurId);
                    #endregion

                    #region ModeleBarrique
                    ModeleBarrique modeleBarrique;
                    // A blank model code, meaning empty or whitespace only, falls back to the
                    // first model in the order ChargerModelesBarriques returned them. Only when no
                    // model exists at all does the row get a missing-property violation, which
                    // rejects it.
                    if (_barriqueImportee.ModeleBarriqueCode.IsNullOrEmptyWithTrim())
                    {
                        //Il faut prendre le 1er modeleBarrique si celui-ci existe sinon on rejette la barrique
                        if (listeModelesBarrique.Count > 0)
                        {
                            // The row's Capacite is overwritten with the model's capacity,
                            // whatever value it held before.
                            modeleBarrique = listeModelesBarrique.First();
                            _barriqueImportee.ModeleBarriqueId = modeleBarrique.Id;
                            _barriqueImportee.Capacite = modeleBarrique.Capacite;
                        }
                        else
                        {
                            resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                                BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"),
                                                _barriqueImportee.ModeleBarriqueCode,
                                                _barriqueImportee.NumeroLigne);
                        }

                    }
                    else
                    {
                        // With a code given, the model is matched on Code ignoring case. No model
                        // is ever created here for an unknown code, so such a row gets the
                        // missing-property violation below.
                        modeleBarrique = listeModelesBarrique.Find(x => string.Equals(x.Code, _barriqueImportee.ModeleBarriqueCode, StringComparison.OrdinalIgnoreCase));

                        if (modeleBarrique == null)
                        {
                            // The missing-property kind added here is one of the two kinds the
                            // accept test looks for, so this row will not be saved.
                            resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                                BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"),
                                                _barriqueImportee.ModeleBarriqueCode,
                                                _barriqueImportee.NumeroLigne);
                        }
                        else
                        {
                            _barriqueImportee.ModeleBarriqueId = modeleBarrique.Id;
                            _barriqueImportee.Capacite = modeleBarrique.Capacite;
                        }
                    }
                    #endregion

                    // The code check runs after every lookup, and the returned code replaces the
                    // row's code before it is saved and recorded.
                    BusinessResult<string> resultCode =
                        ImportEntitesRules.VerifierCodeExistant(listeCodesContenant, _barriqueImportee.Code, _barriqueImportee.NumeroLigne);
                    _barriqueImportee.Code = resultCode.Value;
                    resultEnregistrement.Merge(resultCode);

                    // Every row gets a new Guid here, rejected ones included, before the accept
                    // test.
                    _barriqueImportee.Id = Guid.NewGuid();

                    // Same accept rule as the model check: only missing-property and
                    // already-existing violations in this row's result block the save.
                    if (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                        && (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)))
                    {

                        // The Barrique is built property by property from the import row, so only
                        // the values listed here reach SauverBarrique.
                        Barrique BarriqueAEnregistrer = new Barrique
                        {
                            BatimentId = _barriqueImportee.BatimentId,
                            Capacite = _barriqueImportee.Capacite,
                            Code = _barriqueImportee.Code,
                            DtAchat = _barriqueImportee.DtAchat,
                            DtFabrication = _barriqueImportee.DtFabrication,
                            DtPremUti = _barriqueImportee.DtPremUti,
                            DtReforme = _barriqueImportee.DtReforme,
                            EntrepriseId = _barriqueImportee.EntrepriseId,
                            EtatOrigineId = _barriqueImportee.EtatOrigineId,
                            FournisseurId = _barriqueImportee.FournisseurId,
                            Id = _barriqueImportee.Id,
                            LieuId = _barriqueImportee.LieuId,
                            ModeleBarriqueId = _barriqueImportee.ModeleBarriqueId,
                            NbPassagesVins = _barriqueImportee.NbPassagesVins,
                            Observations = _barriqueImportee.Observations,
                            Stockage = _barriqueImportee.Stockage,
                            Vinification = _barriqueImportee.Vinification
                        };

                        // The save's messages go into this row's result, so a failed save shows up
                        // in the success check after the row is merged.
                        BarriqueService.SauverBarrique(BarriqueAEnregistrer, out resultService);
                        resultEnregistrement.Merge(resultService);
                        nbBarriquesImportees++;

                        // Recording the code lets a later row of this batch with the same code be
                        // checked against it.
                        listeCodesContenant.Add(BarriqueAEnregistrer.Code);
                    }
                    else
                    {
                        // A rejected row gets one line-error warning with its row number, on top
                        // of the violations already merged for it.
                        resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, _barriqueImportee.NumeroLigne);
                    }

                    resultFinal.Merge(resultEnregistrement);
                    // The loop stops at the first row whose merged messages leave resultFinal
                    // unsuccessful; rows after it are not processed at all.
                    if (!resultFinal.IsSuccess)
                    {
                        break;
                    }
                }
                #endregion

                // Complete only runs when loads, lookups and every save left resultFinal
                // successful.
                if (resultFinal.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            // Example: 10 rows all rejected leave the count at 0 and add the no-entity warning,
            // while any counted row skips it. Returns from the loading block leave before this
            // check.
            if (nbBarriquesImportees == 0)
            {
                resultFinal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                   BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                   Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Barrique"));
            }

            return resultFinal;
        }

        /// <summary>
        /// Assigne les Ids nécessaires correspondant aux codes saisis dans le fichier d'import a l'objet métier a enregistrer pour l'import de cuves.
        /// </summary>
        /// <returns>Resultat metier</returns>
        /// <param name="listeFournisseursExistants">listeFournisseursExistants</param>
        /// <param name="listeCuvesImporteesAEnregistrer">listeCuvesImporteesAEnregistrer</param>
        public BusinessResult ImporterCuves(List<Fournisseur> listeFournisseursExistants, List<CuveImportee> listeCuvesImporteesAEnregistrer)
        {
            // Loads the reference lists here, then hands the row loop to EnregistrementCuves. The
            // counter travels by ref, so the number of saved vats is known here for the final
            // warning.
            BusinessResult resultFinal = new BusinessResult();
            BusinessResult resultChargement = new BusinessResult();
            int nbCuvesImportees = 0;

            using (GCDataAccessSession dataAccess = new GCDataAccessSession(resultFinal, typeof(ImportContenantsService)))
            {
                #region Chargements
                EntrepriseFacturanteService societeService = new EntrepriseFacturanteService();
                BusinessResult<List<EntrepriseFacturante>> resultSociete = societeService.ChargerListeEntreprisesFacturantes();
                resultFinal.Merge(resultSociete);

                if (!resultFinal.IsSuccess)
                {
                    resultFinal.Merge(resultChargement);
                    return resultFinal;
                }

                // Depots come from the shared IDepotService provider and serve both the
                // correspondence check and the LieuId lookup in the helper.
                List<Depot> listeDepots = SharedServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                BatimentService serviceBatiment = new BatimentService();
                List<Batiment> listeBatiments = serviceBatiment.ChargerBatiments(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ModeleCuveService serviceModeleCuve = new ModeleCuveService();
                // Vat models, cold types and vat types are loaded as label lists because rows name
                // them by label, and any label not found is created during the loop.
                List<ModeleCuve> listeModelesCuve = serviceModeleCuve.ChargerCodesLibelles(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                TypeFroidService serviceTypeFroid = new TypeFroidService();
                List<TypeFroid> listeTypesFroid = serviceTypeFroid.ChargerCodesLibelles(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                TypeCuveService serviceTypeCuve = new TypeCuveService();
                List<TypeCuve> listeTypesCuve = serviceTypeCuve.ChargerCodesLibelles(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                CuveService cuveService = new CuveService();
                // Only the load status of the existing vats is kept; cuveService itself is passed
                // on and used to save each new vat.
                cuveService.ChargerCuves(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ContenantService contenantService = new ContenantService();
                // Codes of existing containers; the helper appends each saved vat's code so later
                // rows are checked against it.
                List<string> listeCodesContenant = contenantService.ChargerCodesContenants(out resultChargement);
                resultFinal.Merge(resultChargement);

                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }
                #endregion
                // The helper's combined result is merged as a whole. The helper already stops at
                // its first failure, so resultFinal reflects it before the completion test.
                resultFinal.Merge(EnregistrementCuves(listeCuvesImporteesAEnregistrer, listeFournisseursExistants, ref nbCuvesImportees,
                                   resultSociete.Value, listeDepots, listeBatiments, serviceModeleCuve,
                                   listeModelesCuve, serviceTypeFroid, listeTypesFroid, serviceTypeCuve,
                                   listeTypesCuve, cuveService, listeCodesContenant));

                // Complete runs only when the loads, the label saves and every vat save left
                // resultFinal successful.
                if (resultFinal.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            // Example: a file whose vat rows are all rejected leaves nbCuvesImportees at 0, so the
            // no-entity warning is added after the session is disposed.
            if (nbCuvesImportees == 0)
            {
                resultFinal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                   BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                   Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Cuve"));
            }

            return resultFinal;
        }


        /// <summary>
        /// Enregistrementdes cuves importées
        /// </summary>
        /// <param name="listeCuvesImporteesAEnregistrer">listeCuves</param>
        /// <param name="listeSocietes">listeSocietes</param>
        /// <param name="nbCuvesImportees">nbCuvesImportees</param>
        /// <param name="listeDepots">listeDepots</param>
        /// <param name="listeBatiments">listeBatiments</param>
        /// <param name="serviceModeleCuve">serviceModeleCuve</param>
        /// <param name="listeModelesCuve">listeModelesCuve</param>
        /// <param name="serviceTypeFroid">serviceTypeFroid</param>
        /// <param name="listeTypesFroid">listeTypesFroid</param>
        /// <param name="serviceTypeCuve">serviceTypeCuve</param>
        /// <param name="listeTypesCuve">listeTypesCuve</param>
        /// <param name="cuveService">cuveService</param>
        /// <param name="listeCodesContenant">listeCodesContenant</param>
        /// <param name="listeFournisseursExistants">listeFournisseursExistants</param>
        /// <returns>Resultat metier</returns>
        private static BusinessResult EnregistrementCuves(List<CuveImportee> listeCuvesImporteesAEnregistrer, List<Fournisseur> listeFournisseursExistants,
                                                          ref int nbCuvesImportees, List<EntrepriseFacturante> listeSocietes, List<Depot> listeDepots,
                                                          List<Batiment> listeBatiments, ModeleCuveService serviceModeleCuve, List<ModeleCuve> listeModelesCuve,
                                                          TypeFroidService serviceTypeFroid, List<TypeFroid> listeTypesFroid, TypeCuveService serviceTypeCuve,
                                                          List<TypeCuve> listeTypesCuve, CuveService cuveService, List<string> listeCodesContenant)
        {
            // resultEnregistrement accumulates the whole batch: the correspondence load, every
            // label and vat save and each row's messages. It is what ImporterCuves merges, while
            // resultCuve holds one row's messages for the accept test.
            BusinessResult resultEnregistrement = new BusinessResult();
            // Out target for every label and vat save; each call overwrites it and it is merged
            // right after.
            BusinessResult resultSauvegarde = new BusinessResult();
            BusinessResult<List<ParamImportCorrespDepots>> resultParamImportCorrespDepots = new BusinessResult<List<ParamImportCorrespDepots>> { Value = new List<ParamImportCorrespDepots>() };
            ParamImportCorrespDepotsService serviceCorrespDepots = new ParamImportCorrespDepotsService();
            // The correspondence table is loaded once for all rows here, replacing the empty-list
            // value set just above.
            resultParamImportCorrespDepots = serviceCorrespDepots.ChargerListeCorrespondances();
            // Merged into the batch result rather than a row result, so a problem in this load is
            // reported once and counts in the success check after every row.
            resultEnregistrement.Merge(resultParamImportCorrespDepots);

            // Order per row: company, depot correspondence, depot, building, supplier, vat model,
            // cold type, vat type, then code.
            foreach (CuveImportee _cuveImportee in listeCuvesImporteesAEnregistrer)
            {
                BusinessResult resultCuve = new BusinessResult();

                #region EntrepriseId
                BusinessResult<Guid> resultEntrepriseId =
                    ImportEntitesRules.RecupererEntrepriseId(listeSocietes, _cuveImportee.EntrepriseCode,
                                                             _cuveImportee.NumeroLigne);
                _cuveImportee.EntrepriseId = resultEntrepriseId.Value;
                resultCuve.Merge(resultEntrepriseId);
                #endregion

                #region LieuId v7 : PB11417
                // A found correspondence rewrites the row's LieuCode to the target depot's Code,
                // which the depot lookup below then searches for.
                var resultVerifCorrespondanceDepot = ImportDepotRules.VerifierCorrespondance(
                        _cuveImportee.LieuCode, resultParamImportCorrespDepots.Value, listeDepots);

                resultCuve.Merge(resultVerifCorrespondanceDepot);
                if (resultVerifCorrespondanceDepot.Value != null)
                {
                    _cuveImportee.LieuCode = resultVerifCorrespondanceDepot.Value.Code;
                    _cuveImportee.LieuId = resultVerifCorrespondanceDepot.Value.Id;
                }
                #endregion

                #region LieuId
                // Searches by the LieuCode the correspondence step may have rewritten, and its
                // Guid replaces any LieuId set there.
                BusinessResult<Guid> resultLieuId =
                    ImportParametresRules.RecupererLieuId(listeDepots,
                                                          _cuveImportee.LieuCode, _cuveImportee.NumeroLigne);
                _cuveImportee.LieuId = resultLieuId.Value;
                resultCuve.Merge(resultLieuId);
                #endregion

                #region BatimentId
                BusinessResult<Guid?> resultBatimentId =
                    ImportParametresRules.RecupererBatimentId(listeBatiments,
                                                              _cuveImportee.BatimentCode, _cuveImportee.NumeroLigne);
                _cuveImportee.BatimentId = resultBatimentId.Value;
                resultCuve.Merge(resultBatimentId);
                #endregion

                #region FournisseurId
                BusinessResult<Guid?> resultFournisseurId =
                    ImportParametresRules.RecupererFournisseurId(listeFournisseursExistants,
                                                                _cuveImportee.FournisseurCode, _cuveImportee.NumeroLigne);
                _cuveImportee.FournisseurId = resultFournisseurId.Value;
                resultCuve.Merge(resultFournisseurId);
                #endregion

                #region ModeleCuve
                // Vat models are matched by Libelle ignoring case and created when missing, so an
                // unknown model never rejects a vat row, unlike barrel models, which are matched
                // by Code.
                ModeleCuve resultat = listeModelesCuve.Find(x => string.Equals(x.Libelle, _cuveImportee.ModeleCuveLibelle, StringComparison.OrdinalIgnoreCase));
                if (resultat == null)
                {
                    //Enregistrement du model
                    resultat = new ModeleCuve { Id = Guid.NewGuid(), Libelle = _cuveImportee.ModeleCuveLibelle };
                    serviceModeleCuve.SauverCodesLibelles(new List<ModeleCuve> { resultat }, new List<ModeleCuve>(), new List<ModeleCuve>(), out resultSauvegarde);
                    resultEnregistrement.Merge(resultSauvegarde);
                    // A failed save breaks out before this row's resultCuve is merged;
                    // resultEnregistrement carries the failure back to ImporterCuves.
                    if (!resultEnregistrement.IsSuccess)
                    {
                        break;
                    }
                    // Caching the new model lets later rows with the same label, in any letter
                    // case, reuse it instead of saving another.
                    listeModelesCuve.Add(resultat);
                    _cuveImportee.ModeleCuveId = resultat.Id;
                }
                else
                {
                    _cuveImportee.ModeleCuveId = resultat.Id;
                }
                #endregion

                #region TypeFroid
                // Same find-or-create rule for the cold type label, cached for later rows.
                TypeFroid resultatTypeFroid = listeTypesFroid.Find(x => string.Equals(x.Libelle, _cuveImportee.TypeFroidLibelle, StringComparison.OrdinalIgnoreCase));
                if (resultatTypeFroid == null)
                {
                    //Enregistrement du type de froid
                    resultatTypeFroid = new TypeFroid { Id = Guid.NewGuid(), Libelle = _cuveImportee.TypeFroidLibelle };
                    serviceTypeFroid.SauverCodesLibelles(new List<TypeFroid> { resultatTypeFroid }, new List<TypeFroid>(), new List<TypeFroid>(), out resultSauvegarde);
                    resultEnregistrement.Merge(resultSauvegarde);
                    if (!resultEnregistrement.IsSuccess)
                    {
                        break;
                    }
                    listeTypesFroid.Add(resultatTypeFroid);
                    _cuveImportee.TypeFroidId = resultatTypeFroid.Id;
                }
                else
                {
                    _cuveImportee.TypeFroidId = resultatTypeFroid.Id;
                }
                #endregion

                #region TypeCuve
                // Same find-or-create rule for the vat type label, the last one resolved before
                // the code check.
                TypeCuve resultatTypeCuve = listeTypesCuve.Find(x => string.Equals(x.Libelle, _cuveImportee.TypeCuveLibelle, StringComparison.OrdinalIgnoreCase));
                if (resultatTypeCuve == null)
                {
                    //Enregistrement du type de cuve
                    resultatTypeCuve = new TypeCuve { Id = Guid.NewGuid(), Libelle = _cuveImportee.TypeCuveLibelle };
                    serviceTypeCuve.SauverCodesLibelles(new List<TypeCuve> { resultatTypeCuve }, new List<TypeCuve>(), new List<TypeCuve>(), out resultSauvegarde);
                    resultEnregistrement.Merge(resultSauvegarde);
                    if (!resultEnregistrement.IsSuccess)
                    {
                        break;
                    }
                    listeTypesCuve.Add(resultatTypeCuve);
                    _cuveImportee.TypeCuveId = resultatTypeCuve.Id;
                }
                else
                {
                    _cuveImportee.TypeCuveId = resultatTypeCuve.Id;
                }
                #endregion

                // The code check runs last; the returned code replaces the row's code and is what
                // gets saved and recorded.
                BusinessResult<string> resultCode =
                    ImportEntitesRules.VerifierCodeExistant(listeCodesContenant, _cuveImportee.Code, _cuveImportee.NumeroLigne);
                _cuveImportee.Code = resultCode.Value;
                resultCuve.Merge(resultCode);

                // Same accept rule as the other imports: only missing-property and
                // already-existing violations in this row's result block the save.
                if (!resultCuve.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                    && (!resultCuve.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)))
                {
                    // Unlike barrels, only accepted vats get a new Id.
                    _cuveImportee.Id = Guid.NewGuid();

                    // The import row object itself is saved; the as cast gives a non-null Cuve
                    // only when that object is a Cuve.
                    Cuve cuveAEnregistrer = _cuveImportee as Cuve;

                    cuveService.SauverCuve(cuveAEnregistrer, out resultSauvegarde);
                    resultEnregistrement.Merge(resultSauvegarde);
                    nbCuvesImportees++;

                    // Recording the code lets later rows of this batch be checked against it.
                    listeCodesContenant.Add(cuveAEnregistrer.Code);
                }
                else
                {
                    // The line-error warning goes into resultCuve, which is merged just below.
                    resultCuve.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, _cuveImportee.NumeroLigne);
                }

                resultEnregistrement.Merge(resultCuve);
                // The batch stops at the first row after which resultEnregistrement is no longer
                // successful.
                if (!resultEnregistrement.IsSuccess)
                {
                    break;
                }
            }

            // After a break, the remaining rows are left untouched and nbCuvesImportees holds the
            // vats counted so far.
            return resultEnregistrement;
        }



        /// <summary>
        /// Assigne les Ids nécessaires correspondant aux codes saisis dans le fichier d'import a l'objet métier a enregistrer pour l'import des piles de barriques.
        /// </summary>
        /// <returns>Resultat metier</returns>
        /// <param name="listePilesBarriquesImporteesAEnregistrer">listePilesBarriquesImporteesAEnregistrer</param>
        public BusinessResult ImporterPilesBarriques(List<PileBarriquesImportee> listePilesBarriquesImporteesAEnregistrer)
        {
            // Follows the same load-then-loop shape as the barrel import, without the supplier or
            // depot correspondence steps; a stack's capacity is computed from its model's capacity
            // instead of copied.
            BusinessResult resultFinal = new BusinessResult();
            BusinessResult resultChargement = new BusinessResult();
            int nbPilesImportees = 0;

            using (GCDataAccessSession dataAccess = new GCDataAccessSession(resultFinal, typeof(ImportContenantsService)))
            {
                #region Chargements
                EntrepriseFacturanteService serviceEntreprise = new EntrepriseFacturanteService();
                BusinessResult<List<EntrepriseFacturante>> resultEntreprise = serviceEntreprise.ChargerListeEntreprisesFacturantes();
                resultFinal.Merge(resultEntreprise);
                if (!resultFinal.IsSuccess)
                {
                    resultFinal.Merge(resultChargement);
                    return resultFinal;
                }

                List<Depot> listeDepots = SharedServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out resultChargement);
                resultFinal.Merge(resultChargement);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                BatimentService serviceBatiment = new BatimentService();
                List<Batiment> listeBatiments = serviceBatiment.ChargerBatiments(out resultChargement);
                resultFinal.Merge(resultChargement);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ModeleBarriqueService serviceModele = new ModeleBarriqueService();
                List<ModeleBarrique> listeModelesBarriques = serviceModele.ChargerModelesBarriques(out resultChargement);
                resultFinal.Merge(resultChargement);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                PileBarriquesService PileBarriquesService = new PileBarriquesService();
                // The existing stacks are loaded only for their status; this same service instance
                // saves each new stack.
                BusinessResult<List<PileBarriques>> resultListePiles = PileBarriquesService.ChargerPilesBarriques();
                resultFinal.Merge(resultListePiles);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                ContenantService serviceContenant = new ContenantService();
                List<string> listeCodesContenant = serviceContenant.ChargerCodesContenants(out resultChargement);
                resultFinal.Merge(resultChargement);
                if (!resultFinal.IsSuccess)
                {
                    return resultFinal;
                }

                #endregion

                #region validation
                // Per row: company, depot, building, model, then code, with the accept test and
                // save after them.
                foreach (PileBarriquesImportee _pileBarriquesImportee in listePilesBarriquesImporteesAEnregistrer)
                {
                    BusinessResult resultEnregistrement = new BusinessResult();

                    #region EntrepriseId
                    BusinessResult<Guid> resultEntrepriseId =
                        ImportEntitesRules.RecupererEntrepriseId(resultEntreprise.Value,
                                                                 _pileBarriquesImportee.EntrepriseCode, _pileBarriquesImportee.NumeroLigne);
                    _pileBarriquesImportee.EntrepriseId = resultEntrepriseId.Value;
                    resultEnregistrement.Merge(resultEntrepriseId);
                    #endregion

                    #region LieuId

                    BusinessResult<Guid> resultLieuId =
                        ImportParametresRules.RecupererLieuId(listeDepots,
                                                              _pileBarriquesImportee.LieuCode, _pileBarriquesImportee.NumeroLigne);
                    _pileBarriquesImportee.LieuId = resultLieuId.Value;
                    resultEnregistrement.Merge(resultLieuId);
                    #endregion

                    #region BatimentId
                    BusinessResult<Guid?> resultBatimentId =
                        ImportParametresRules.RecupererBatimentId(listeBatiments,
                                                                  _pileBarriquesImportee.BatimentCode, _pileBarriquesImportee.NumeroLigne);
                    _pileBarriquesImportee.BatimentId = resultBatimentId.Value;
                    resultEnregistrement.Merge(resultBatimentId);
                    #endregion

                    #region ModeleBarrique
                    // The capacity stays 0 unless a model is found by its code or the default
                    // first model is used.
                    decimal capaciteModele = 0;
                    // With no model code, the first loaded model's Id and capacity are used.
                    if (_pileBarriquesImportee.ModeleBarriqueCode.IsNullOrEmptyWithTrim())
                    {
                        //Il faut prendre le 1er ModeleBarrique si celui-ci existe sinon on rejette la barrique
                        if (listeModelesBarriques.Count > 0)
                        {
                            // The first loaded model supplies both the Id and the capacity passed
                            // to the volume calculation.
                            _pileBarriquesImportee.ModeleBarriqueId = listeModelesBarriques.First().Id;
                            capaciteModele = listeModelesBarriques.First().Capacite;
                        }
                        else
                        {
                            resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                                BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"),
                                                _pileBarriquesImportee.ModeleBarriqueCode,
                                                _pileBarriquesImportee.NumeroLigne);
                        }

                    }
                    else
                    {
                        // With a code given, the model is matched on Code ignoring case; an
                        // unknown code rejects the row and creates nothing.
                        ModeleBarrique MB = listeModelesBarriques.Find(x => string.Equals(x.Code, _pileBarriquesImportee.ModeleBarriqueCode, StringComparison.OrdinalIgnoreCase));

                        if (MB == null)
                        {
                            resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante,
                                                BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"),
                                                _pileBarriquesImportee.ModeleBarriqueCode,
                                                _pileBarriquesImportee.NumeroLigne);
                        }
                        else
                        {
                            _pileBarriquesImportee.ModeleBarriqueId = MB.Id;
                            capaciteModele = MB.Capacite;
                        }
                    }
                    #endregion

                    BusinessResult<string> resultCode =
                        ImportEntitesRules.VerifierCodeExistant(listeCodesContenant, _pileBarriquesImportee.Code, _pileBarriquesImportee.NumeroLigne);
                    _pileBarriquesImportee.Code = resultCode.Value;
                    resultEnregistrement.Merge(resultCode);


                    // Only missing-property and already-existing violations in this row's result
                    // block the save.
                    if (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                        && (!resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante)))
                    {
                        _pileBarriquesImportee.Id = Guid.NewGuid();

                        // The import row object itself is saved; the as cast gives a non-null
                        // PileBarriques only when that object is one.
                        PileBarriques _pileBarriquesAEnregistrer = _pileBarriquesImportee as PileBarriques;
                        // A row that gets this far always has a resolved model, since both
                        // no-model branches add a blocking violation, so capaciteModele holds that
                        // model's capacity. PileBarriquesRules.DonnerVolumeTotal combines it with
                        // the stack to produce Capacite.
                        _pileBarriquesAEnregistrer.Capacite = PileBarriquesRules.DonnerVolumeTotal(_pileBarriquesAEnregistrer, capaciteModele);

                        // SauverPileBarriques returns its result directly instead of through an
                        // out parameter, and that result is merged into the row's.
                        resultEnregistrement.Merge(PileBarriquesService.SauverPileBarriques(_pileBarriquesAEnregistrer));
                        nbPilesImportees++;

                        listeCodesContenant.Add(_pileBarriquesAEnregistrer.Code);
                    }
                    else
                    {
                        // Here the line-error warning is added only when a missing-property
                        // violation is present; a row rejected only for an already-existing code
                        // keeps just the messages from the code check.
                        if (resultEnregistrement.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante))
                            resultEnregistrement.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, _pileBarriquesImportee.NumeroLigne);
                    }

                    resultFinal.Merge(resultEnregistrement);
                    // The loop stops at the first row whose merged messages leave resultFinal
                    // unsuccessful.
                    if (!resultFinal.IsSuccess)
                    {
                        break;
                    }
                }
                #endregion

                if (resultFinal.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            // Example: when every stack row is rejected, the count stays 0 and the no-entity
            // warning is added after the session is disposed.
            if (nbPilesImportees == 0)
            {
                resultFinal.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee,
                                   BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                                   Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.PileBarriques"));
            }

            return resultFinal;
        }
    }
}
