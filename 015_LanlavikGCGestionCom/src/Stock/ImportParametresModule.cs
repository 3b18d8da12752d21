// Missing from the first commit, written from its proxy (ImportParametresModuleProxy, which part 015's standard import interop
// manager runs), its sibling imports (the families', the inventories'), part 013's ImportParametresRules and the files' own rules,
// and the hosted import services of parts 006 and 014: the import of the cellar's standard settings (the CSV files of the dossier's
// settings import folder). The folder's files are checked (ImportParametresRules.VerifierListeFichiers), then imported one by one
// in the order of ImportParametresRules.DefinirPrioriteImportParametrage: each file's lines checked by its rule, those kept saved
// through its import service, with what the service needs loaded first. The families go through the families' import
// (ImportFamArtModule), the customers, suppliers and collaborators through the third-party import engine (ImportTiersRules). A
// file that no service saves (the preferences; the barrel models and the inputs, which their services check but no service
// creates) is reported as not imported. The report (one message a file) is written in the folder, as the inventories' are.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Import.Produits;
using Lanlavik.GC.GestionCom.Import.Tiers.Rules;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ImportParametres = Lanlavik.GC.Cuverie.CuverieCst.ImportParametres;

    /// <summary>
    /// Module d'import des paramètres standards de la cuverie
    /// </summary>
    public class ImportParametresModule : GestRapportImportModule, IModuleProxy
    {
        /// <summary>
        /// Les fournisseurs du dossier, chargés au premier fichier qui les demande (après le fichier des fournisseurs).
        /// </summary>
        List<Fournisseur> _listeFournisseurs;

        /// <summary>
        /// Les familles d'articles du dossier, chargées au premier fichier qui les demande (après le fichier des familles).
        /// </summary>
        List<FamArt> _listeFamilles;

        /// <summary>
        /// Les groupes de contenants lus, enregistrés avec leur composition.
        /// </summary>
        List<GroupeContenantsImporte> _listeGroupesContenants;

        /// <summary>
        /// Charger les fichiers de paramètres et les importer par ordre de priorité.
        /// </summary>
        public void ChargerFichiersParametres()
        {
            DirectoryInfo repertoire = DonnerRepertoireImport(CommonCst.DossierImport.NomDossierParam);

            // Comme pour les imports des inventaires : un répertoire absent est créé, sans rapport.
            if (repertoire.Exists == false)
            {
                repertoire.Create();
                return;
            }

            // Les fichiers refusés (nom ou extension) sont mis au rapport sous leur nom.
            BusinessResult<List<FileInfo>> brFichiers = ImportParametresRules.VerifierListeFichiers(repertoire.GetFiles());
            foreach (BusinessViolation bv in brFichiers.Violations)
            {
                string libelle = bv.Arguments != null && bv.Arguments.Length > 0 ? Convert.ToString(bv.Arguments[0], CultureInfo.CurrentCulture) : repertoire.Name;
                AjouterMessageErreurFichier(ListeMessagesErreurs, libelle, bv.Message);
            }

            List<FileInfo> fichiersAImporter = brFichiers.Value ?? new List<FileInfo>();
            if (fichiersAImporter.Any())
            {
                foreach (KeyValuePair<int, List<string>> priorite in ImportParametresRules.DefinirPrioriteImportParametrage().OrderBy(x => x.Key))
                {
                    foreach (string nomFichier in priorite.Value)
                    {
                        FileInfo fichier = fichiersAImporter.FirstOrDefault(x => string.Equals(x.Name, nomFichier, StringComparison.OrdinalIgnoreCase));
                        if (fichier == null)
                        {
                            continue;
                        }

                        TraiterFichierImportParametres(fichier, nomFichier);

                        // Un fichier sans message est importé sans erreur.
                        if (!ListeMessagesErreurs.Exists(x => string.Equals(x.Libelle, fichier.Name)))
                        {
                            ListeMessagesErreurs.Add(new MessageRapportErreurUI { Libelle = fichier.Name, StatutImport = StatutImportEnum.OK });
                            ListeMessagesErreurs.Last().ErreursFichier.Add(Lanlavik.ApplicationResources.Instance.GetString("Common.Import.RapportImport.SuccesImport"));
                        }
                    }
                }

                if (!CheckBusinessResult(ServiceProviderHelper<Cuverie.Import.IImportDonneesService>.Instance.EnregistrerStatutImportParam(true)))
                {
                    return;
                }

                string libelleJournal = Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ParamRepriseDonneesCuveForm.Succes");
                Lanlavik.Progiciel.Data.Treatment.TreatmentReport resultatJournal = JournalRules.CreerEvenementJournal(ContexteJournal, libelleJournal, CommonCst.GCTreatmentTypeEnum.Importation, true);
                if (!CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(resultatJournal, ContexteJournal, true)))
                {
                    return;
                }
            }
            else
            {
                AvertirAucunFichierAImporter();
            }

            RapportImportUIRules.CreerFichiersRapportImport(this.ListeMessagesErreurs, CommonCst.DossierImport.NomDossierParam, CommonCst.NomRapportImport.NomRapportImportParam);
        }

        /// <summary>
        /// Traiter un fichier de paramètres : ses lignes contrôlées par sa règle, puis enregistrées par son service.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        /// <param name="nomFichier">son nom parmi les fichiers de paramètres</param>
        void TraiterFichierImportParametres(FileInfo fichier, string nomFichier)
        {
            string libelle = fichier.Name;
            if (nomFichier == ImportParametres.NomFichierFamArt)
            {
                // Le fichier des familles est importé par l'import des familles, qui lit le même répertoire.
                MessageRapportErreurUI message = new ImportFamArtModule().ImporterFichierFamArt();
                if (message != null)
                {
                    ListeMessagesErreurs.Add(message);
                }
                _listeFamilles = null;
            }
            else if (nomFichier == ImportParametres.NomFichierClient)
            {
                TraiterFichierImportTiers(fichier, TypeTiersEnum.Client);
            }
            else if (nomFichier == ImportParametres.NomFichierFournisseur)
            {
                TraiterFichierImportTiers(fichier, TypeTiersEnum.Fournisseur);
                _listeFournisseurs = null;
            }
            else if (nomFichier == ImportParametres.NomFichierCollaborateurs)
            {
                TraiterFichierImportTiers(fichier, TypeTiersEnum.Collaborateur);
            }
            else if (nomFichier == ImportParametres.NomFichierCuvee)
            {
                List<CuveeImportee> liste = CreerEntitesImportees<CuveeImportee>(fichier, ImportCuveesRules.CreerEntiteCuveeImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportVinAlcoolService>.Instance.ImporterCuvee(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierProduitVinAlc)
            {
                TraiterFichierImportProduitsVinAlc(fichier);
            }
            else if (nomFichier == ImportParametres.NomFichierDepot)
            {
                TraiterFichierImportDepots(fichier);
            }
            else if (nomFichier == ImportParametres.NomFichierBatiment)
            {
                List<BatimentImporte> liste = CreerEntitesImportees<BatimentImporte>(fichier, ImportBatimentsRules.CreerEntiteBatimentImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportParametresService>.Instance.ImporterBatiments(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierModeleBarrique)
            {
                // Le service des modèles de barriques les contrôle sans les créer (ce sont des articles) : rien ne les enregistre.
                CreerEntitesImportees<ModeleBarriqueImporte>(fichier, ImportModelesBarriqueRules.CreerEntiteModeleBarriqueImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                SignalerFichierNonImporte(libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierParamTech)
            {
                List<ParamTechImporte> liste = CreerEntitesImportees<ParamTechImporte>(fichier, (champs, codes) => ImportParamsTechsRules.CreerEntiteParamTechImporte(champs), (x, n) => x.NumeroLigne = n, null);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportTravailCaveVendangesService>.Instance.ImporterParamsTechs(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierUnite)
            {
                List<UniteImportee> liste = CreerEntitesImportees<UniteImportee>(fichier, (champs, codes) => ImportUnitesRules.CreerEntiteUniteImportee(champs), (x, n) => x.NumeroLigne = n, null);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportTravailCaveVendangesService>.Instance.ImporterUnites(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierMateriel)
            {
                List<MaterielImporte> liste = CreerEntitesImportees<MaterielImporte>(fichier, ImportMaterielsRules.CreerEntiteMaterielImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                if (ChargerFournisseurs(libelle))
                {
                    TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportTravailCaveVendangesService>.Instance.ImporterMateriels(_listeFournisseurs, liste), libelle);
                }
            }
            else if (nomFichier == ImportParametres.NomFichierCritereAnalytique)
            {
                List<CritereAnaImporte> liste = CreerEntitesImportees<CritereAnaImporte>(fichier, ImportCriteresAnalytiquesRules.CreerEntiteCritereAnaImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportSuiviVinificationService>.Instance.ImporterCriteresAnalytiques(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierCriteresDegust)
            {
                List<CritereDegustationImporte> liste = CreerEntitesImportees<CritereDegustationImporte>(fichier, ImportCriteresDegustationRules.CreerEntiteCritereDegustationImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportSuiviVinificationService>.Instance.ImporterCriteresDegustation(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierStade)
            {
                List<StadeImporte> liste = CreerEntitesImportees<StadeImporte>(fichier, ImportStadesRules.CreerEntiteStadeImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportSuiviVinificationService>.Instance.ImporterStades(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierCepage)
            {
                List<CepageImporte> liste = CreerEntitesImportees<CepageImporte>(fichier, ImportCepagesRules.CreerEntiteCepageImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportTravailCaveVendangesService>.Instance.ImporterCepages(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierLotBouteilles)
            {
                TraiterFichierImportLotsBouteilles(fichier);
            }
            else if (nomFichier == ImportParametres.NomFichierCuve)
            {
                List<CuveImportee> liste = CreerEntitesImportees<CuveImportee>(fichier, ImportCuvesRules.CreerEntiteCuveImportee, (x, n) => x.NumeroLigne = n, x => x.Code);
                if (ChargerFournisseurs(libelle))
                {
                    TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportContenantsService>.Instance.ImporterCuves(_listeFournisseurs, liste), libelle);
                }
            }
            else if (nomFichier == ImportParametres.NomFichierBarrique)
            {
                List<BarriqueImportee> liste = CreerEntitesImportees<BarriqueImportee>(fichier, ImportBarriquesRules.CreerEntiteBarriqueImportee, (x, n) => x.NumeroLigne = n, x => x.Code);
                if (ChargerFournisseurs(libelle))
                {
                    TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportContenantsService>.Instance.ImporterBarriques(_listeFournisseurs, liste), libelle);
                }
            }
            else if (nomFichier == ImportParametres.NomFichierPileBarriques)
            {
                List<PileBarriquesImportee> liste = CreerEntitesImportees<PileBarriquesImportee>(fichier, ImportPilesBarriquesRules.CreerEntitePileBarriquesImportee, (x, n) => x.NumeroLigne = n, x => x.Code);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportContenantsService>.Instance.ImporterPilesBarriques(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierTypesGpeContenants)
            {
                // Les groupes sont enregistrés avec leur composition, le fichier qui suit ; sans ce fichier, seuls (chosen: the service
                // takes both).
                _listeGroupesContenants = CreerEntitesImportees<GroupeContenantsImporte>(fichier, ImportGroupeContenantsRules.CreerEntiteGroupeContenantsImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                if (!fichier.Directory.GetFiles().Any(x => string.Equals(x.Name, ImportParametres.NomFichierCompoGpeContenants, StringComparison.OrdinalIgnoreCase)))
                {
                    BusinessResult brMvt;
                    BusinessResult br = ServiceProviderHelper<IImportParametresService>.Instance.ImporterGroupeContenantEtComposition(_listeGroupesContenants, new List<GroupeContenantsMvtImporte>(), out brMvt);
                    TraitementErreursApresImport(ListeMessagesErreurs, br, libelle);
                }
            }
            else if (nomFichier == ImportParametres.NomFichierCompoGpeContenants)
            {
                TraiterFichierImportCompoGroupesContenants(fichier);
            }
            else if (nomFichier == ImportParametres.NomFichierParcelleEncepagement)
            {
                TraiterFichierImportParcelles(fichier);
            }
            else if (nomFichier == ImportParametres.NomFichierProfilAnalytique || nomFichier == ImportParametres.NomFichierProfilsDegust)
            {
                List<ProfilMesureImporte> liste = CreerEntitesImportees<ProfilMesureImporte>(fichier, (champs, codes) => ImportProfilsMesureRules.CreerEntiteProfilMesureImporte(champs), (x, n) => x.NumeroLigne = n, null);
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportSuiviVinificationService>.Instance.ImporterProfilsMesure(liste), libelle);
            }
            else if (nomFichier == ImportParametres.NomFichierIntrant)
            {
                // Le service des intrants les contrôle sans les créer (ce sont des articles) : rien ne les enregistre.
                CreerEntitesImportees<IntrantImporte>(fichier, ImportIntrantsRules.CreerEntiteIntrantImporte, (x, n) => x.NumeroLigne = n, x => x.Code);
                SignalerFichierNonImporte(libelle);
            }
            else
            {
                // Les préférences : aucune règle ni aucun service ne les importe.
                SignalerFichierNonImporte(libelle);
            }

        }

        /// <summary>
        /// Signale au rapport un fichier qu'aucune règle ou aucun service n'importe.
        /// </summary>
        /// <param name="libelleFichier">le nom du fichier</param>
        void SignalerFichierNonImporte(string libelleFichier)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(BusinessErrorKindsCommon.ErreursImport.FichierNonImporte, BusinessErrorResCommon.ErreursImport.FichierNonImporte, libelleFichier);
            TraitementErreursApresImport(ListeMessagesErreurs, br, libelleFichier);
        }

        /// <summary>
        /// Charger les fournisseurs du dossier, une fois ; une erreur va au rapport du fichier.
        /// </summary>
        /// <param name="libelleFichier">le fichier qui les demande</param>
        /// <returns>vrai s'ils sont chargés</returns>
        bool ChargerFournisseurs(string libelleFichier)
        {
            if (_listeFournisseurs == null)
            {
                BusinessResult br;
                List<Fournisseur> liste = TiersInteropServiceProxy.Instance.ChargerListeFournisseur(out br);
                if (!br.IsSuccess)
                {
                    TraitementErreursApresImport(ListeMessagesErreurs, br, libelleFichier);
                    return false;
                }
                _listeFournisseurs = liste ?? new List<Fournisseur>();
            }
            return true;
        }

        /// <summary>
        /// Charger les familles d'articles du dossier, une fois ; une erreur va au rapport du fichier.
        /// </summary>
        /// <param name="libelleFichier">le fichier qui les demande</param>
        /// <returns>vrai si elles sont chargées</returns>
        bool ChargerFamilles(string libelleFichier)
        {
            if (_listeFamilles == null)
            {
                BusinessResult br;
                List<FamArt> liste = ServiceProviderHelper<IFamArtService>.Instance.ChargerListe(out br);
                if (br != null && !br.IsSuccess)
                {
                    TraitementErreursApresImport(ListeMessagesErreurs, br, libelleFichier);
                    return false;
                }
                _listeFamilles = liste ?? new List<FamArt>();
            }
            return true;
        }

        /// <summary>
        /// Traiter le fichier des produits vin alcool : les cuvées et les vins alcools du dossier chargés d'abord.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        void TraiterFichierImportProduitsVinAlc(FileInfo fichier)
        {
            BusinessResult brCuvees;
            List<Cuvee> listeCuvees = ServiceProviderHelper<ICuveeService>.Instance.ChargerListeCuvee(out brCuvees);
            if (brCuvees != null && !brCuvees.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brCuvees, fichier.Name);
                return;
            }

            BusinessResult<IEnumerable<VinAlc>> brVinAlcs = InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerListe();
            if (!brVinAlcs.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brVinAlcs, fichier.Name);
                return;
            }

            List<VinAlc> listeVinAlcs = (brVinAlcs.Value ?? Enumerable.Empty<VinAlc>()).ToList();
            listeCuvees = listeCuvees ?? new List<Cuvee>();
            List<ProduitVinAlcImporte> liste = CreerEntitesImportees<ProduitVinAlcImporte>(
                fichier,
                (champs, codes) => ImportProduitVinAlcRules.CreerEntiteProduitVinAlcImporte(champs, codes, listeCuvees, listeVinAlcs),
                (x, n) => x.NumeroLigne = n,
                x => x.Code);
            TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportVinAlcoolService>.Instance.ImporterProduitVinAlc(liste, listeVinAlcs), fichier.Name);
        }

        /// <summary>
        /// Traiter le fichier des dépôts : chaque ligne contrôlée contre les dépôts du dossier et ceux déjà lus.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        void TraiterFichierImportDepots(FileInfo fichier)
        {
            BusinessResult<IEnumerable<Depot>> brDepots = InstanceFor<StockDataProvider>().DepotUIService.DonnerListe();
            if (!brDepots.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brDepots, fichier.Name);
                return;
            }

            List<Depot> listeDepots = (brDepots.Value ?? Enumerable.Empty<Depot>()).ToList();
            List<DepotImporte> liste = new List<DepotImporte>();
            foreach (DepotImporte depot in CreerEntitesImportees<DepotImporte>(
                fichier,
                (champs, codes) => ImportDepotRules.CreerEntiteDepotImporte(champs, listeDepots, liste, InfosDossierUIContext.DefaultContext.PaysSocieteCourante),
                (x, n) => x.NumeroLigne = n,
                null))
            {
                liste.Add(depot);
            }

            // Comme à la saisie des dépôts : le contrôle du détachement est fait, le dépôt n'est pas créé depuis une entreprise (no file
            // shows the import's values: chosen).
            BusinessResult br = ServiceProviderHelper<IImportParametresService>.Instance.ImporterDepots(
                liste, InfosAppliUIContext.DefaultContext.EstLogicielViticole, true, InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive, false);
            TraitementErreursApresImport(ListeMessagesErreurs, br, fichier.Name);
        }

        /// <summary>
        /// Traiter le fichier des lots de bouteilles : les lots et les conditionnements du dossier chargés d'abord.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        void TraiterFichierImportLotsBouteilles(FileInfo fichier)
        {
            List<LotBouteillesImporte> liste = CreerEntitesImportees<LotBouteillesImporte>(fichier, ImportLotsBouteillesRules.CreerEntiteLotBouteillesImporte, (x, n) => x.NumeroLigne = n, x => x.Code);

            BusinessResult<List<Lot>> brLots = ServiceProviderHelper<ILotService>.Instance.ChargerListeLots();
            if (!brLots.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brLots, fichier.Name);
                return;
            }

            BusinessResult brConditionnements;
            List<Conditionnement> listeConditionnements = ServiceProviderHelper<GestionCom.Produits.IProduitService>.Instance.ChargerListeConditionnement(out brConditionnements);
            if (brConditionnements != null && !brConditionnements.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brConditionnements, fichier.Name);
                return;
            }

            BusinessResult br = ServiceProviderHelper<IImportInventairesService>.Instance.ImporterLotsBouteilles(brLots.Value ?? new List<Lot>(), liste, listeConditionnements ?? new List<Conditionnement>());
            TraitementErreursApresImport(ListeMessagesErreurs, br, fichier.Name);
        }

        /// <summary>
        /// Traiter le fichier de composition des groupes de contenants : enregistrée avec les groupes lus avant.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        void TraiterFichierImportCompoGroupesContenants(FileInfo fichier)
        {
            List<GroupeContenantsMvtImporte> listeMvts = new List<GroupeContenantsMvtImporte>();
            foreach (GroupeContenantsMvtImporte mvt in CreerEntitesImportees<GroupeContenantsMvtImporte>(
                fichier,
                (champs, codes) => ImportGroupeContenantsMvtRules.CreerEntiteGroupeContenantsMvtImporte(champs, listeMvts),
                (x, n) => x.NumeroLigne = n,
                null))
            {
                listeMvts.Add(mvt);
            }

            BusinessResult brMvt;
            BusinessResult br = ServiceProviderHelper<IImportParametresService>.Instance.ImporterGroupeContenantEtComposition(
                _listeGroupesContenants ?? new List<GroupeContenantsImporte>(), listeMvts, out brMvt);

            // Les groupes vont au rapport de leur fichier, la composition au sien.
            string libelleGroupes = _listeGroupesContenants == null ? fichier.Name : ImportParametres.NomFichierTypesGpeContenants;
            TraitementErreursApresImport(ListeMessagesErreurs, br, libelleGroupes);
            TraitementErreursApresImport(ListeMessagesErreurs, brMvt, fichier.Name);
        }

        /// <summary>
        /// Traiter le fichier des parcelles et de leurs encépagements : une ligne "p" est une parcelle, une ligne "e" un encépagement
        /// de la parcelle de son code (no file shows how they are joined: chosen).
        /// </summary>
        /// <param name="fichier">le fichier</param>
        void TraiterFichierImportParcelles(FileInfo fichier)
        {
            List<ParcelleImportee> listeParcelles = new List<ParcelleImportee>();
            List<string> codesParcelles = new List<string>();
            ImportFichierCSVUIRules.LireLignes(ListeMessagesErreurs, fichier, (reader, numLigne) =>
            {
                string[] champs = reader.Fields;
                BusinessResult<ParcelleImportee> brParcelle = ImportParcellesRules.CreerEntiteParcelleImportee(champs, codesParcelles);
                AjouterViolationsLigne(fichier.Name, numLigne, brParcelle);
                if (brParcelle.Value != null)
                {
                    brParcelle.Value.NumeroLigne = numLigne;
                    codesParcelles.Add(brParcelle.Value.Code);
                    listeParcelles.Add(brParcelle.Value);
                    return;
                }

                BusinessResult<EncepagementImporte> brEncepagement = ImportEncepagementsRules.CreerEntiteEncepagementImporte(champs);
                AjouterViolationsLigne(fichier.Name, numLigne, brEncepagement);
                EncepagementImporte encepagement = brEncepagement.Value;
                if (encepagement != null)
                {
                    encepagement.NumeroLigne = numLigne;
                    ParcelleImportee parcelle = listeParcelles.LastOrDefault(x => string.Equals(x.Code, encepagement.ParcelleCode, StringComparison.OrdinalIgnoreCase));
                    if (parcelle != null)
                    {
                        parcelle.EncepagementsImportes.Add(encepagement);
                    }
                    else
                    {
                        AjouterMessageErreurLigne(ListeMessagesErreurs, fichier.Name, numLigne,
                            Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.ProprieteNonExistante,
                                Lanlavik.ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeParcelle"), encepagement.ParcelleCode, numLigne));
                    }
                }
            });

            if (ChargerFamilles(fichier.Name) && ChargerFournisseurs(fichier.Name))
            {
                TraitementErreursApresImport(ListeMessagesErreurs, ServiceProviderHelper<IImportTravailCaveVendangesService>.Instance.ImporterParcelles(_listeFamilles, _listeFournisseurs, listeParcelles), fichier.Name);
            }
        }

        /// <summary>
        /// Traiter un fichier de tiers (clients, fournisseurs, collaborateurs) par le moteur d'import des tiers, comme l'import des
        /// apporteurs : ses colonnes prises par leur nom, chaque ligne transformée par ImportTiersRules, un code déjà donné refusé,
        /// les données annexes puis les tiers enregistrés par le service d'import des tiers, chaque tiers enregistré envoyé au GC.
        /// </summary>
        /// <param name="fichier">le fichier</param>
        /// <param name="typeTiers">le type des tiers du fichier</param>
        void TraiterFichierImportTiers(FileInfo fichier, TypeTiersEnum typeTiers)
        {
            BusinessResult<ImportDonneesManager> brManager = ImportApporteursModule.AlimenterManagerImportApporteur(fichier);
            if (!brManager.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brManager, fichier.Name);
                return;
            }

            ImportTiersAnnexes annexes = new ImportTiersAnnexes();
            BusinessResult brAnnexes = ImportTiersUIRules.AlimentationImportTiersDonneesAnnexes(annexes, this, typeTiers);
            if (!brAnnexes.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brAnnexes, fichier.Name);
                return;
            }

            BusinessResult<List<string>> brCodes = ServiceProviderHelper<ITiersService>.Instance.ChargerListeCodeTiers();
            if (!brCodes.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brCodes, fichier.Name);
                return;
            }

            List<string> codesTiers = brCodes.Value ?? new List<string>();
            List<TiersAImporter> listeTiers = new List<TiersAImporter>();
            ImportFichierCSVUIRules.LireLignes(ListeMessagesErreurs, fichier, (reader, numLigne) =>
            {
                TiersAImporter tiers = ImportTiersRules.AppliquerTransformationLigneSource(reader, annexes, brManager.Value, InfosAppliUIContext.DefaultContext.PaysAppli, typeTiers, null, numLigne);
                tiers.NumeroLigne = numLigne;
                if (!string.IsNullOrEmpty(tiers.ErreurImport))
                {
                    AjouterMessageErreurLigne(ListeMessagesErreurs, fichier.Name, numLigne, tiers.ErreurImport);
                    return;
                }

                BusinessResult<string> brCode = ImportEntitesRules.VerifierCodeExistant(codesTiers, tiers.Code, numLigne);
                if (brCode.HasViolations())
                {
                    AjouterViolationsLigne(fichier.Name, numLigne, brCode);
                    return;
                }

                codesTiers.Add(tiers.Code);
                listeTiers.Add(tiers);
            });

            if (!listeTiers.Any())
            {
                return;
            }

            BusinessResult brSauverAnnexes = ServiceProviderHelper<IImportTiersService>.Instance.SauverDonneesAnnexes(annexes);
            if (!brSauverAnnexes.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brSauverAnnexes, fichier.Name);
                return;
            }

            if (typeTiers == TypeTiersEnum.Client)
            {
                BusinessResult<List<BusinessResult<ClientSaisie>>> brClients = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeClientAvecContacts(
                    listeTiers.Select(x => ImportTiersTransformation.ClientAImporterVersClientSaisie((ClientAImporter)x)).ToList(), annexes.ListeContactsTiersGC);
                TraiterTiersEnregistres(fichier.Name, listeTiers, brClients, brClients.Value, x => x.Id, TiersInteropServiceProxy.Instance.SauverClient);
            }
            else if (typeTiers == TypeTiersEnum.Fournisseur)
            {
                BusinessResult<List<BusinessResult<FournisseurSaisie>>> brFournisseurs = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeFournisseurAvecContacts(
                    listeTiers.Select(x => ImportTiersTransformation.FournisseurAImporterVersFournisseurSaisie((FournisseurAImporter)x)).ToList(), annexes.ListeContactsTiersGC);
                TraiterTiersEnregistres(fichier.Name, listeTiers, brFournisseurs, brFournisseurs.Value, x => x.Id, TiersInteropServiceProxy.Instance.SauverFournisseur);
            }
            else
            {
                List<BusinessResult<CollaborateurGC>> collaborateursEnErreur = ServiceProviderHelper<IImportTiersService>.Instance.SauverListeCollaborateurs(
                    listeTiers.Select(ImportTiersTransformation.CollaborateurAImporterVersCollaborateurGC).ToList());
                TraiterTiersEnregistres(fichier.Name, listeTiers, new BusinessResult(), collaborateursEnErreur, x => x.Id, TiersInteropServiceProxy.Instance.SauverCollaborateur);
            }
        }

        /// <summary>
        /// Met au rapport les tiers que le service n'a pas enregistrés (sur leur ligne) et envoie au GC ceux qu'il a enregistrés.
        /// </summary>
        /// <typeparam name="T">le tiers enregistré</typeparam>
        /// <param name="libelleFichier">le fichier</param>
        /// <param name="listeTiers">les tiers lus</param>
        /// <param name="brSauvegarde">le résultat de l'enregistrement</param>
        /// <param name="tiersEnErreur">les tiers non enregistrés, chacun avec ses erreurs</param>
        /// <param name="donnerId">l'identifiant d'un tiers</param>
        /// <param name="envoyerAuGC">l'envoi d'un tiers enregistré au GC</param>
        void TraiterTiersEnregistres<T>(string libelleFichier, List<TiersAImporter> listeTiers, BusinessResult brSauvegarde, List<BusinessResult<T>> tiersEnErreur, Func<T, Guid> donnerId, Action<Guid> envoyerAuGC)
        {
            if (!brSauvegarde.IsSuccess)
            {
                TraitementErreursApresImport(ListeMessagesErreurs, brSauvegarde, libelleFichier);
                return;
            }

            List<Guid> idsEnErreur = new List<Guid>();
            foreach (BusinessResult<T> brTiers in tiersEnErreur ?? new List<BusinessResult<T>>())
            {
                Guid id = donnerId(brTiers.Value);
                idsEnErreur.Add(id);
                TiersAImporter tiers = listeTiers.FirstOrDefault(x => x.Id == id);
                int numLigne = tiers == null ? 0 : tiers.NumeroLigne;
                AjouterViolationsLigne(libelleFichier, numLigne, brTiers);
                AjouterMessageErreurLigne(ListeMessagesErreurs, libelleFichier, numLigne, Lanlavik.ApplicationResources.Instance.GetString("Common.Import.ErreursImport.ImportLigneErreur"));
            }

            foreach (TiersAImporter tiers in listeTiers.Where(x => !idsEnErreur.Contains(x.Id)))
            {
                envoyerAuGC(tiers.Id);
            }
        }

        /// <summary>
        /// Créer les entités importées d'un fichier par la règle de sa ligne, les erreurs de chaque ligne dans le rapport.
        /// </summary>
        /// <typeparam name="T">l'entité importée</typeparam>
        /// <param name="fichierInfo">le fichier</param>
        /// <param name="creerEntite">la règle d'une ligne (ses champs, les codes déjà lus)</param>
        /// <param name="affecterNumeroLigne">donne son numéro de ligne à l'entité</param>
        /// <param name="donnerCode">le code de l'entité, ajouté aux codes déjà lus (null : la règle ne les demande pas)</param>
        /// <returns>les entités retenues</returns>
        List<T> CreerEntitesImportees<T>(FileInfo fichierInfo, Func<string[], List<string>, BusinessResult<T>> creerEntite, Action<T, int> affecterNumeroLigne, Func<T, string> donnerCode)
            where T : class
        {
            List<T> liste = new List<T>();
            List<string> codes = new List<string>();
            ImportFichierCSVUIRules.LireLignes(ListeMessagesErreurs, fichierInfo, (reader, numLigne) =>
            {
                BusinessResult<T> brEntite = creerEntite(reader.Fields, codes);
                T entite = brEntite.Value;
                if (entite != null)
                {
                    affecterNumeroLigne(entite, numLigne);
                    if (donnerCode != null)
                    {
                        codes.Add(donnerCode(entite));
                    }
                    liste.Add(entite);
                }

                AjouterViolationsLigne(fichierInfo.Name, numLigne, brEntite);
            });

            return liste;
        }

        /// <summary>
        /// Met les violations d'une ligne dans le rapport.
        /// </summary>
        void AjouterViolationsLigne(string libelleFichier, int numLigne, BusinessResult br)
        {
            foreach (BusinessViolation bv in br.Violations)
            {
                AjouterMessageErreurLigne(ListeMessagesErreurs, libelleFichier, numLigne, bv.Message);
            }
        }

        #region Méthodes implémentant IModuleProxy

        /// <summary>
        /// Lance l'import des paramètres standards de la cuverie
        /// </summary>
        /// <param name="param">non utilisé</param>
        /// <returns>null</returns>
        public object Execute(object param)
        {
            ChargerFichiersParametres();
            return null;
        }

        #endregion
    }
}
