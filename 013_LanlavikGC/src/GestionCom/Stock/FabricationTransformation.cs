using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de transformation d'une fabrication en mouvement de stock.
    /// </summary>
    public class FabricationTransformation : MvtMetierTransformationBase
    {
        #region Méthodes Statiques

        /// <summary>
        /// Transforme une fabrication en mouvement de stock.
        /// </summary>
        /// <param name="mvtStockARenvoyer">Mvt de stock destination.</param>
        /// <param name="mvtComptaMatId">Id du mouvement de comptabilité matière associé.</param>
        /// <param name="entiteATransformer">Entité fabrication à transformer.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données permettant de récupérer les entités externes nécessaires à la transformation.</param>
        /// <param name="businessResult">Rapport de transformation (erreurs, etc...).</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, Fabrication entiteATransformer,
            FournisseurFabricationMvtComptaMat fournisseurDonnees, Data.BusinessResult businessResult)
        {
            // Both checks run before the out parameter is assigned, so a null argument throws
            // without producing a movement.
            Requires.NotNull(entiteATransformer, nameof(entiteATransformer));
            Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));

            // The out parameter is assigned before any other work, so the caller always receives
            // an instance, even when the rules later report errors.
            mvtStockARenvoyer = new MvtStock();

            VersMvtStock(mvtStockARenvoyer, entiteATransformer);

            // Mise à jour du nom du mouvement dans tous les cas
            // Et de l'id du mouvement de comptabilitée matière
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.Fabrication;
            // These are set after the base mapping so that they always override whatever the base
            // copied onto the header.
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;

            //Récupération d'un id pour le mouvement de stock
            var idMvt = Guid.NewGuid();

            //Création de la ligne correspondant à la fabrication
            var mvtStockDetPere = new MvtStockDetail
            {
                Id = idMvt,
                CondiId = entiteATransformer.ProduitFabrique.CondiId,
                DepotId = entiteATransformer.DepotId,
                SocieteId = entiteATransformer.SocieteId,
                EmplacementId = entiteATransformer.EmplacementId,
                ProduitId = entiteATransformer.ProduitFabrique.Id,
                UniteStockId = entiteATransformer.ProduitFabrique.UniteStockId,
                MvtStockSensId = StockCst.MvtStockSensCode.Entree,
                LotId = entiteATransformer.ProduitFabrique.LotId,
                DetentionDroitId = entiteATransformer.ProduitFabrique.DetentionDroitId,
                Dt = entiteATransformer.Dt,
                DtSysteme = entiteATransformer.DtSysteme,
                EtatFiscalLogeId = entiteATransformer.ProduitFabrique.EtatFiscalId,
                MillesimeId = entiteATransformer.ProduitFabrique.MillesimeId,
                Volume = entiteATransformer.VolFabrique,
                PrixUnitaire = entiteATransformer.PuFabrique,
                Degre = entiteATransformer.ProduitFabrique.Degre
            };

            // The incoming volume is stored net of losses. For example, with VolFabrique 100 and
            // Pertes 2, the line carries 98. Quantite below is computed from VolFabrique, not from
            // this net volume.
            mvtStockDetPere.Volume -= entiteATransformer.Pertes;

            // CondiUtilise may return null. In that case Centilisation stays at its default, which
            // blocks the volume-based quantity calculation.
            var conditionnement = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitFabrique.CondiId);
            if (conditionnement != null)
                mvtStockDetPere.Centilisation = conditionnement.Volume;

            var produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitFabrique.Id);
            // L'état de la fabrication est Nsync si le produit est un sortiFab et qu'il est loge en barrique
            if (conditionnement != null && produit != null && conditionnement.Loge && !produit.IndicationLot)
            {
                mvtStockDetPere.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
            }
            else
            {
                mvtStockDetPere.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
            }

            //La quantité utilisée est transmise, on l'utilise
            if (entiteATransformer.QtFabriquee != 0)
            {
                // A non-zero entered quantity wins over any value derived from volume and
                // centilisation.
                mvtStockDetPere.Quantite = Convert.ToDouble(entiteATransformer.QtFabriquee);
            }
            else
            {
                //S'il n'y a pas de quantité calcul il faut la calculer à partir du volume et de la centilisation
                if (mvtStockDetPere.Centilisation != 0)
                {
                    // This runs only when no quantity was entered and the centilisation is known.
                    // For example, VolFabrique 150, Centilisation 0.75 and Pertes 2 give 200 - 2 =
                    // 198. With a zero centilisation, Quantite keeps its default.
                    mvtStockDetPere.Quantite = Convert.ToDouble(entiteATransformer.VolFabrique / mvtStockDetPere.Centilisation) -
                                               (double) entiteATransformer.Pertes;
                }
            }

            // The parent is added before the children, so it is always the first detail of the
            // movement.
            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetPere);

            //Parcours des fourniture pour créer les lignes fille
            foreach (var fourn in entiteATransformer.Fourniture)
            {
                var mvtStockDetFils = new MvtStockDetail
                {
                    ParentMvtStockDetailId = idMvt,
                    DepotId = fourn.DepotId,
                    SocieteId = entiteATransformer.SocieteId,
                    EmplacementId = fourn.EmplacementId,
                    FournisseurTiersId = fourn.FournisseurId,
                    Dt = entiteATransformer.Dt,
                    DtSysteme = entiteATransformer.DtSysteme,
                    MvtStockSensId = StockCst.MvtStockSensCode.Sortie,
                    ProduitId = fourn.ProduitId,
                    Degre = fourn.Degre,
                    CondiId = fourn.CondiId,
                    CuveeId = fourn.CuveeId,
                    DetentionDroitId = fourn.DetentionDroitId,
                    Volume = Convert.ToDecimal(fourn.VolUtilise, CultureInfo.InvariantCulture),
                    MillesimeId = fourn.MillesimeId,
                    UniteStockId = fourn.UniteStockId,
                    LotId = fourn.LotId,
                    EtatFiscalLogeId = fourn.EtatFiscalLogeId,
                    NomenclatureId = entiteATransformer.NomenclatureId
                };

                var conditionnementFourn = fournisseurDonnees.CondiUtilise(fourn.CondiId);
                if (conditionnementFourn != null)
                    mvtStockDetFils.Centilisation = conditionnementFourn.Volume;

                var produitFourn = fournisseurDonnees.ProduitUtilise(fourn.ProduitId);

                // L'état de la fabrication est Nsync si le produit est un sortiFab et qu'il est loge en barrique
                if (conditionnementFourn != null && produitFourn != null && conditionnementFourn.Loge && !produitFourn.IndicationLot)
                {
                    mvtStockDetFils.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                }
                else
                {
                    mvtStockDetFils.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                }

                // Same rule as the parent: an entered quantity wins, otherwise it is VolUtilise
                // divided by the centilisation. Losses are not subtracted for components.
                if (fourn.QtUtilisee != 0)
                {
                    mvtStockDetFils.Quantite = Convert.ToDouble(fourn.QtUtilisee, CultureInfo.InvariantCulture);
                }
                else
                {
                    if (mvtStockDetFils.Centilisation != 0)
                        mvtStockDetFils.Quantite = Convert.ToDouble(fourn.VolUtilise / mvtStockDetFils.Centilisation,
                            CultureInfo.InvariantCulture);
                }

                // Components are valued at their Pmpa, not at a price taken from the fabrication.
                mvtStockDetFils.PrixUnitaire = fourn.Pmpa;

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetFils);
            } //fin foreach Fourniture

            // Contrôle de l'intégrité du mouvement de stock créé
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }
        #endregion

        #region Mvt de Compta Mat

        /// <summary>
        /// Génère un mouvement de comptabilité/matière à partir d'une fabrication.
        /// On crée systématiquement les lignes de fabrication. Si une perte a été saisie, on récupère le comportement des pertes :
        /// si on ne doit pas inscrire les pertes, alors rien n'est fait, sinon on crée une ligne supplémentaire d'entrée.
        /// Pour les composants,il faut vérifier que l'on puisse correctement définir une ligne de MvtComptaMat : il faut que le
        /// composant soit une eau-de-vie.
        /// </summary>
        /// <param name="fabricationATransformer">La fabrication à transformer en mouvement de comptabilité matière.</param>
        /// <param name="fournisseurFabricationMvtComptaMat">Service de fourniture des données.</param>
        /// <param name="gestionErreurs">Récupère les erreurs à fournir à la couche supérieure.</param>
        /// <returns>Le mouvement de comptabilité matière.</returns>
        public static ComptaMat.Declarations.MvtComptaMat VersMvtComptaMat(Fabrication fabricationATransformer,
            FournisseurFabricationMvtComptaMat fournisseurFabricationMvtComptaMat, out Data.BusinessResult gestionErreurs)
        {
            Requires.NotNull(fournisseurFabricationMvtComptaMat, nameof(fournisseurFabricationMvtComptaMat));
            Requires.NotNull(fabricationATransformer, nameof(fabricationATransformer));

            // Annoncer un rapport de génération.
            gestionErreurs = new Data.BusinessResult();

            // Créer un mouvement vide.
            var mvtComptaMat = new ComptaMat.Declarations.MvtComptaMat();

            // La classe abstraite pour les informations communes entre détails d'une entrée.
            ComptaMat.Declarations.MvtComptaMatDetail mvtComptaMatDetail;

            // Récupérer les infos sur le produit fabriqué.
            var produit = fournisseurFabricationMvtComptaMat.ProduitUtilise(fabricationATransformer.ProduitFabrique.Id);
            // produit and fam are dereferenced without null checks, so the provider must resolve
            // the product and its family. vinAlc and the others may be null and are tested further
            // down.
            var fam = fournisseurFabricationMvtComptaMat.FamArtUtilise(produit.FamPdtId);
            var vinAlc = fournisseurFabricationMvtComptaMat.VinAlcUtilise(fam.VinAlcId);
            var conditionnement = fournisseurFabricationMvtComptaMat.CondiUtilise(fabricationATransformer.ProduitFabrique.CondiId);
            // The lot is fetched even when LotId is empty. It is only read when the product has a
            // LotId.
            var lot = fournisseurFabricationMvtComptaMat.LotUtilise(fabricationATransformer.ProduitFabrique.LotId);

            // Opération réservée aux produits concernés par la comptabilité matière qui sont ceux dont
            // c'est les OBLIGATIONS du service d'enregistrer dans un registre la trace.

            // Ce filtre fonctionne pour les fams d'articles qui ne sont plus historiées dans la BDD. 
            // Si pour certains art il y a un pb de changement de fam après une longue période d'utilisation des registres,
            // Il faudra repasser par une démarche utilisateur initiale : recherche historique des dates de changement de fam, fam avant/après changement...
            // et s'il faut changer les fam d'articles dans les MvtComptaMat. Les tables qui historisent : Lot et PdtHist

            // Cette opération n'est pas nécessaire pour passer une écriture avec la division dans les remids, il faut les alimenter pour enregistrer les
            // les mouvements internes vin effervescent du sterk vers les conditionnements.
            // NOTE : la division ne peut être utilisée qu'avec des produits gérés dans la comptabilité matière car sa ligne source implique une unité de volume, cas des
            // mélanges et des bouteillages internes.

            // fuite ou pertes opérations internes n'utilisent pas les divisions.

            // En sachant qu'il manque les pertes.
            if (vinAlc == null || conditionnement == null || !conditionnement.Loge) // sauf si la boisson du produit final est à suivre en comptabilité matière et contenue en barrique!
            {
                // Packaging may be missing. Conversions then receive a QtColis of 0 and a null
                // packaging code.
                var emballageDurep = fournisseurFabricationMvtComptaMat.EmballageUtilise(produit.EmballageId);

                // Déterminer s'il s'agit d'entrées comptabilisées.
                bool entreeComptabilisee;

                // S'il y a une boisson pour ce produit réservée comptabilité matière
                // or la boisson de BARR peut être vide!
                if (vinAlc != null)
                {
                    // Analyser les attributs du produit fabriqué, pré-requis : fam et boisson non nulle.
                    entreeComptabilisee = false;

                    // This branch reads conditionnement.Volume and conditionnement.Loge without
                    // testing them, so it relies on a conditioning being found whenever a beverage
                    // is.
                    mvtComptaMatDetail = new ComptaMat.Declarations.MvtComptaMatDetail();
                    mvtComptaMat.Details.Add(mvtComptaMatDetail);
                    mvtComptaMatDetail.Id = Guid.NewGuid();
                    // Récupérer l'entrepôt fiscal correspondant au dépôt qui réalise l'opération de détail et non du receptacle source ou cible!
                    // Dans les boissons sans alcool (les produits non gérés en comptabilité matière), les exports en sont le seul cas.
                    // Il faudra s'interroger sur les cas avec des tiers.
                    var entrepotDetail = fournisseurFabricationMvtComptaMat.GetEntrepotFiscal(fabricationATransformer.DepotId, fabricationATransformer.SocieteId);
                    if (entrepotDetail != null)
                        mvtComptaMatDetail.EntrFiscId = entrepotDetail.Id;
                    // Faire le lien avec la campagne.
                    var campagneCorrespondante = fournisseurFabricationMvtComptaMat.GetCampagneCorrespondante(fabricationATransformer.DepotId, fabricationATransformer.SocieteId, fabricationATransformer.Dt);
                    if (campagneCorrespondante != null)
                        mvtComptaMatDetail.CampagneId = campagneCorrespondante.Id;
                    mvtComptaMatDetail.Dt = fabricationATransformer.Dt;
                    mvtComptaMatDetail.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.RegistrePrincipal.GetDataValue();
                    // The manufactured product is always recorded under suspended duty, whatever
                    // its own DetentionDroitId. Components, by contrast, take the holding from
                    // their supply line.
                    mvtComptaMatDetail.DetentionDroitId = ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                    mvtComptaMatDetail.EtatFiscalLogeId = fabricationATransformer.ProduitFabrique.EtatFiscalId;

                    mvtComptaMatDetail.TypeMvtId = ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Fabrication.GetDataValue();
                    mvtComptaMatDetail.MvtComptaMatNatureId = ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.FabricationBoissonRecomposee.GetDataValue();

                    mvtComptaMatDetail.VinAlcId = vinAlc.Id;

                    mvtComptaMatDetail.ProduitId = produit.Id;

                    // Les produits internes ont une clé ANA !!!! Il faudrait mouv le nr du produit ajouté dans la réfance? PAs demandé.
                    mvtComptaMatDetail.Reference = produit.Code;

                    // Prendre la centilisation du conditionnement qui alimente le registre.
                    mvtComptaMatDetail.Centilisation = conditionnement.Volume;

                    // Same priority as the stock line: an entered quantity wins, otherwise volume
                    // divided by centilisation, without subtracting losses.
                    if (fabricationATransformer.QtFabriquee != 0)
                    {
                        mvtComptaMatDetail.Quantite = Convert.ToDouble(fabricationATransformer.QtFabriquee);
                    }
                    else
                    {
                        if (mvtComptaMatDetail.Centilisation != 0)
                            mvtComptaMatDetail.Quantite = Convert.ToDouble(fabricationATransformer.VolFabrique / mvtComptaMatDetail.Centilisation);
                    }

                    Data.BusinessResult resultatConversion;
                    // The volume is derived from the stock quantity using the stock unit, the
                    // conditioning and the packaging. Any conversion error is merged into the
                    // report returned to the caller.
                    mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite,
                        fabricationATransformer.ProduitFabrique.UniteStockId, conditionnement.Volume, conditionnement.Code,
                                    emballageDurep?.QtColis ?? 0d,
                                    emballageDurep?.Code, out resultatConversion);  //pr ttes les conversions, doit remplacer l'usage du verrou Unique 0
                    gestionErreurs.Merge(resultatConversion);

                    // IsSuccess covers every error merged so far. An earlier failure therefore
                    // also skips this quantity recalculation and the later ones. It runs only when
                    // the stock unit is not already Quantite.
                    if (gestionErreurs.IsSuccess && !string.Equals(fabricationATransformer.ProduitFabrique.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                    {
                        // Si la sortie de stock elle-même se fait avec une conversion depuis le volume
                        // Recalcul pour le point de compta matière de u.c. (car en cave le stock est défini uniquement en volumes!)
                        mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite,
                                        conditionnement.Volume, conditionnement.Code, emballageDurep?.QtColis ?? 0d, emballageDurep?.Code,
                                        out resultatConversion);
                        gestionErreurs.Merge(resultatConversion);
                    }

                    mvtComptaMatDetail.MvtComptaMatSensId = ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                    // Les info variant selon l'entrée.
                    if (fabricationATransformer.ProduitFabrique.Degre.HasValue)
                        mvtComptaMatDetail.Degre = fabricationATransformer.ProduitFabrique.Degre.Value;
                    if (!fabricationATransformer.ProduitFabrique.MillesimeId.IsNullOrEmpty())
                        mvtComptaMatDetail.MillesimeId = fabricationATransformer.ProduitFabrique.MillesimeId.Value;
                    mvtComptaMatDetail.TypeContenantId = conditionnement.Loge ? ComptaMat.Parametre.ParametreCst.TypeContenant.CONTENANT.GetDataValue() : ComptaMat.Parametre.ParametreCst.TypeContenant.Unite.GetDataValue();
                    // Il y a forcément un type ici?
                    mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(conditionnement);

                    // la fab se fait dans un mm lot en ss lot!
                    if (!fabricationATransformer.ProduitFabrique.LotId.IsNullOrEmpty())
                    {
                        // NrLot is read only when LotId is set, which is the only case where the
                        // lot fetched above is needed.
                        mvtComptaMatDetail.NrLot = lot.NrLot;
                    }

                    // Duplication de chaque mouvement avec un sens opposé.
                    var mvtComptaMatContrePartie = mvtComptaMatDetail.DeepCopy();
                    // The register is changed before the copy is added, so both entries never
                    // share the same register.
                    mvtComptaMatContrePartie.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.Fractionnement.GetDataValue();
                    // A fresh Id is required because DeepCopy carries over the original's Id.
                    mvtComptaMatContrePartie.Id = Guid.NewGuid();
                    mvtComptaMat.Details.Add(mvtComptaMatContrePartie);

                }
                else
                {
                    // Sinon pas de pois!

                    // pas d'entrée comptabilisée! même dans le pertes!
                    entreeComptabilisee = true;

                }

                // Il pouurait y avoir une perte sur des opérations intrrnes!!!
                if (fabricationATransformer.Pertes > 0 && ComptaMat.Parametre.EntrFiscRules.InscriptionPertesComptaMat(fournisseurFabricationMvtComptaMat.EntrepotFiscal,
                        fournisseurFabricationMvtComptaMat.ParamRegion) == ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum.Imputables)
                {
                    // A loss line is written only for positive losses when the fiscal warehouse
                    // rule says losses are chargeable. It reads vinAlc.Id and conditionnement, and
                    // takes the warehouse and campaign from the provider rather than from the
                    // depot lookup.
                    mvtComptaMatDetail = new ComptaMat.Declarations.MvtComptaMatDetail();
                    mvtComptaMat.Details.Add(mvtComptaMatDetail);
                    mvtComptaMatDetail.Id = Guid.NewGuid();
                    mvtComptaMatDetail.EntrFiscId = fournisseurFabricationMvtComptaMat.EntrepotFiscal.Id;
                    mvtComptaMatDetail.CampagneId = fournisseurFabricationMvtComptaMat.CampagneCorrespondante.Id;
                    mvtComptaMatDetail.Dt = fabricationATransformer.Dt;
                    mvtComptaMatDetail.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.RegistrePrincipal.GetDataValue();
                    mvtComptaMatDetail.DetentionDroitId = ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                    mvtComptaMatDetail.EtatFiscalLogeId = fabricationATransformer.ProduitFabrique.EtatFiscalId;

                    mvtComptaMatDetail.TypeMvtId = ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Fabrication.GetDataValue();
                    mvtComptaMatDetail.MvtComptaMatNatureId = ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.Perte.GetDataValue();

                    mvtComptaMatDetail.VinAlcId = vinAlc.Id;

                    mvtComptaMatDetail.ProduitId = produit.Id;

                    mvtComptaMatDetail.Reference = produit.Code;

                    // Les pertes se calculent en volume.
                    // On suppose que les pertes sont concernées par le registre principal
                    // donc on récupère pour ce registre la centilisation.
                    mvtComptaMatDetail.Quantite = Convert.ToDouble(fabricationATransformer.Pertes);

                    mvtComptaMatDetail.Centilisation = conditionnement.Volume;

                    Data.BusinessResult resultatConversion;
                    mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite,
                                fabricationATransformer.ProduitFabrique.UniteStockId, conditionnement.Volume, conditionnement.Code,
                                emballageDurep?.QtColis ?? 0d,
                                emballageDurep?.Code, out resultatConversion);  //pr ttes les conversions, doit remplacer l'usage du verrou Unique 0
                    gestionErreurs.Merge(resultatConversion);

                    if (gestionErreurs.IsSuccess && !string.Equals(fabricationATransformer.ProduitFabrique.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                    {
                        // Si la sortie de stock elle-même se fait avec une conversion depuis le volume
                        // Recalcul pour le point de compta matière de u.c. (car en cave le stock est défini uniquement en volumes!)
                        mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite,
                                        conditionnement.Volume, conditionnement.Code, emballageDurep?.QtColis ?? 0d, emballageDurep?.Code,
                                        out resultatConversion);
                        gestionErreurs.Merge(resultatConversion);
                    }

                    // The loss is recorded as an outgoing movement, unlike the product line, which
                    // is incoming.
                    mvtComptaMatDetail.MvtComptaMatSensId = ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                    if (fabricationATransformer.ProduitFabrique.Degre.HasValue)
                        mvtComptaMatDetail.Degre = fabricationATransformer.ProduitFabrique.Degre.Value;
                    if (!fabricationATransformer.ProduitFabrique.MillesimeId.IsNullOrEmpty())
                        mvtComptaMatDetail.MillesimeId = fabricationATransformer.ProduitFabrique.MillesimeId.Value;
                    mvtComptaMatDetail.TypeContenantId = conditionnement.Loge ? ComptaMat.Parametre.ParametreCst.TypeContenant.CONTENANT.GetDataValue() : ComptaMat.Parametre.ParametreCst.TypeContenant.Unite.GetDataValue();
                    // Il y a forcément un type ici?
                    mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(conditionnement);
                    // this.NrLot de mouv est le mm que EntFab
                    if (!fabricationATransformer.ProduitFabrique.LotId.IsNullOrEmpty())
                    {
                        mvtComptaMatDetail.NrLot = lot.NrLot;
                    }

                    // Duplication de chaque mouvement avec un sens opposé.
                    var mvtComptaMatContrePartie = mvtComptaMatDetail.DeepCopy();
                    // The loss is duplicated into the fractionnement register with the same rule
                    // as the product line.
                    mvtComptaMatContrePartie.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.Fractionnement.GetDataValue();
                    mvtComptaMatContrePartie.Id = Guid.NewGuid();
                    mvtComptaMat.Details.Add(mvtComptaMatContrePartie);
                    
                }

                // Il pourrait y avoir pas de boisson pour le produit contenu en barrique ex trb ana qui n'ait aucune pertes
                // Plusieurs cas : clé avec boisson ou clé sans boisson mais composants avec boissons et l'inverse des 2 simultanément.

                Emballage emballageDuRep;
                Produit produitDupRep;
                FamArt famArtDupRep;
                ComptaMat.Parametre.VinAlc vinAlcDupRep;
                Conditionnement condiFournie;
                Lot lotDupRep;

                foreach (var ligneFournieurService in fabricationATransformer.Fourniture)
                {
                    // Supply lines without a product produce no excise entry at all.
                    if (!ligneFournieurService.ProduitId.IsNullOrEmpty())
                    {
                        produitDupRep = fournisseurFabricationMvtComptaMat.ProduitUtilise(ligneFournieurService.ProduitId);
                        famArtDupRep = fournisseurFabricationMvtComptaMat.FamArtUtilise(produitDupRep.FamPdtId);
                        vinAlcDupRep = fournisseurFabricationMvtComptaMat.VinAlcUtilise(famArtDupRep.VinAlcId);
                        condiFournie = fournisseurFabricationMvtComptaMat.CondiUtilise(ligneFournieurService.CondiId);
                        emballageDuRep = fournisseurFabricationMvtComptaMat.EmballageUtilise(produitDupRep.EmballageId);
                        lotDupRep = fournisseurFabricationMvtComptaMat.LotUtilise(ligneFournieurService.LotId);

                        // A component whose family has no beverage is skipped silently and
                        // produces no error.
                        if (vinAlcDupRep != null) // Si la boisson n'est pas à suivre en comptabilité matière
                        {
                            // Si le type de boisson n'est pas utilisé par la comptabilité matière (boissons sans alcool), on ne prend pas en compte ce mouvement.
                            // Si une boissson n'est pas référencée dans le paramétrage des boissons alors les opération sur ses ouvrages ou les calculs de degré ne fonctionnent plus! MĉC
                            if (vinAlcDupRep.TypeVinAlcId.HasValue)
                            {
                                // On a à faire à du stock de fabrication qui est composé d'en tête, eauxDeVie ou du vin, on créé le détail correspondant.
                                // Le mouvement est un mouvement de sortie.
                                mvtComptaMatDetail = new ComptaMat.Declarations.MvtComptaMatDetail();
                                mvtComptaMat.Details.Add(mvtComptaMatDetail);
                                mvtComptaMatDetail.Id = Guid.NewGuid();
                                // Récupérer l'entrepôt fiscal correspondant au dépôt qui réalise l'opération de détail et non du receptacle source ou cible!
                                // Dans les boissons sans alcool (les produits non gérés en comptabilité matière), les exports en sont le seul cas.
                                // Il faudra s'interroger sur les cas avec des tiers.
                                var entrepotDetail = fournisseurFabricationMvtComptaMat.GetEntrepotFiscal(ligneFournieurService.DepotId, fabricationATransformer.SocieteId);
                                if (entrepotDetail != null)
                                    mvtComptaMatDetail.EntrFiscId = entrepotDetail.Id;
                                // Faire le lien avec la campagne.
                                var campagneCorrespondante = fournisseurFabricationMvtComptaMat.GetCampagneCorrespondante(ligneFournieurService.DepotId, fabricationATransformer.SocieteId,
                                    fabricationATransformer.Dt);
                                if (campagneCorrespondante != null)
                                    mvtComptaMatDetail.CampagneId = campagneCorrespondante.Id;
                                mvtComptaMatDetail.Dt = fabricationATransformer.Dt;
                                mvtComptaMatDetail.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.RegistrePrincipal.GetDataValue();
                                // Unlike the product line, the component keeps its own duty
                                // holding and fiscal state.
                                mvtComptaMatDetail.DetentionDroitId = ligneFournieurService.DetentionDroitId;
                                mvtComptaMatDetail.EtatFiscalLogeId = ligneFournieurService.EtatFiscalLogeId;

                                mvtComptaMatDetail.TypeMvtId = ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Fabrication.GetDataValue();
                                // The nature depends on whether the product entry was skipped, as
                                // decided above.
                                mvtComptaMatDetail.MvtComptaMatNatureId = entreeComptabilisee
                                    ? ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.FabricationSortieFab.GetDataValue()
                                    : ComptaMat.Parametre.ParametreCst.MvtComptaMatNature.FabricationBoissonRecomposee.GetDataValue();

                                mvtComptaMatDetail.VinAlcId = vinAlcDupRep.Id;

                                mvtComptaMatDetail.ProduitId = produitDupRep.Id;

                                mvtComptaMatDetail.Reference = produitDupRep.Code;

                                // Prendre la centilisation du conditionnement qui alimente le registre.
                                mvtComptaMatDetail.Centilisation = condiFournie.Volume;

                                if (ligneFournieurService.QtUtilisee != 0)
                                {
                                    // Même cas que pour l'entrée
                                    mvtComptaMatDetail.Quantite = Convert.ToDouble(ligneFournieurService.QtUtilisee,
                                        CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    if (mvtComptaMatDetail.Centilisation != 0)
                                        mvtComptaMatDetail.Quantite = Convert.ToDouble(ligneFournieurService.VolUtilise / mvtComptaMatDetail.Centilisation,
                                            CultureInfo.InvariantCulture);
                                }

                                Data.BusinessResult resultatConversion;
                                // The conversion uses the component's own stock unit and
                                // packaging, not those of the manufactured product.
                                mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite, ligneFournieurService.UniteStockId,
                                                condiFournie.Volume, condiFournie.Code,
                                                emballageDuRep?.QtColis ?? 0d,
                                                emballageDuRep?.Code, out resultatConversion);   // pr ttes les source du 1ier if seule l'uc
                                gestionErreurs.Merge(resultatConversion);

                                if (gestionErreurs.IsSuccess && !string.Equals(ligneFournieurService.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Si la sortie de stock elle-même se fait avec une conversion depuis le volume
                                    // Recalcul pour le point de compta matière de u.c. (car en cave le stock est défini uniquement en volumes!)
                                    mvtComptaMatDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume, StockCst.UniteStockCode.Quantite,
                                                    condiFournie.Volume,
                                                    condiFournie.Code, emballageDuRep?.QtColis ?? 0d, emballageDuRep?.Code,
                                                    out resultatConversion);
                                    gestionErreurs.Merge(resultatConversion);
                                }

                                // Le mouvement est un mouvement de sortie.
                                mvtComptaMatDetail.MvtComptaMatSensId = ComptaMat.Parametre.ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                                if (ligneFournieurService.Degre.HasValue)
                                    mvtComptaMatDetail.Degre = ligneFournieurService.Degre.Value;
                                if (!ligneFournieurService.MillesimeId.IsNullOrEmpty())
                                    mvtComptaMatDetail.MillesimeId = ligneFournieurService.MillesimeId.Value;
                                mvtComptaMatDetail.TypeContenantId = condiFournie.Loge ? ComptaMat.Parametre.ParametreCst.TypeContenant.CONTENANT.GetDataValue() : ComptaMat.Parametre.ParametreCst.TypeContenant.Unite.GetDataValue();
                                // Il y a forcément un type ici?
                                mvtComptaMatDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiFournie);

                                // le comp est le mm lot que fab
                                if (!ligneFournieurService.LotId.IsNullOrEmpty())
                                {
                                    // NrLot is read only when the component has a LotId.
                                    mvtComptaMatDetail.NrLot = lotDupRep.NrLot;
                                }

                                // Duplication de chaque mouvement avec un sens opposé.
                                var mvtComptaMatContrePartie = mvtComptaMatDetail.DeepCopy();
                                // Each component is duplicated into the fractionnement register,
                                // like the product and loss lines.
                                mvtComptaMatContrePartie.RegistreId = ComptaMat.Parametre.ParametreCst.Registre.Fractionnement.GetDataValue();
                                mvtComptaMatContrePartie.Id = Guid.NewGuid();
                                mvtComptaMat.Details.Add(mvtComptaMatContrePartie);
                            }
                            // Si le type de la boisson n'est pas défini alors elle n'est pas gérée en comptabilité matière.
                        }
                    }
                }
            }

            //Si aucun détail n'a été créé, on ne retourne pas un mouvement de CptMat vide
            if (mvtComptaMat.Details.Count != 0)
            {
                // The header is filled and checked only when at least one detail exists. Otherwise
                // the empty movement is returned without an Id or any checks.
                mvtComptaMat.Id = Guid.NewGuid();
                mvtComptaMat.DtReference = fabricationATransformer.Dt;
                // The piece reference comes from the provider, not from the fabrication.
                mvtComptaMat.PieceReference = fournisseurFabricationMvtComptaMat.PieceReference;

                // Checks are run against the campaign of the fabrication depot, even though
                // component lines may carry a campaign from another depot.
                ComptaMat.Declarations.MvtComptaMatRules.Controler(mvtComptaMat,
                    fournisseurFabricationMvtComptaMat.GetCampagneCorrespondante(fabricationATransformer.DepotId, fabricationATransformer.SocieteId, fabricationATransformer.Dt), fournisseurFabricationMvtComptaMat.DicoVinAlc,
                    fournisseurFabricationMvtComptaMat.ListeLibelleFiscal, fournisseurFabricationMvtComptaMat.DictionnaireMoisClotureDematDRM, fournisseurFabricationMvtComptaMat.EstConcerneRegistreDeCave,
                    fournisseurFabricationMvtComptaMat.DicoStatutDeclarant, fournisseurFabricationMvtComptaMat.EntrepotFiscal,
                    fournisseurFabricationMvtComptaMat.GetParamEntrFisc(fournisseurFabricationMvtComptaMat.EntrepotFiscal.Id), gestionErreurs);
            }

            // Le retourner à la procédure appelante.
            return mvtComptaMat;
        }
        #endregion
    }
}
