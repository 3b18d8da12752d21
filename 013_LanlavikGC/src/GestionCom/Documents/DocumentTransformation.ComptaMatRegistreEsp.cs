namespace Lanlavik.GC.GestionCom.Documents
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Produits;

    public partial class DocumentTransformation
    {
        /// <summary>
        /// Méthode de création d'un mouvementfiscalskeleton avec contenant à partir d'un document
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer"> L'objet metier mouvement comptable à renvoyer </param>
        /// <param name="vinAlcProduit"> Vin Spiritueux du produit </param>
        /// <param name="produit"> le produit pour lequel on crée un mouvement </param>
        /// <param name="unEntrFisc">L'entrepot fiscal du mouvement</param>
        /// <param name="uneCampagne">La campagne du mouvement</param>
        /// <param name="sensMvtComptaMat">Le sens du mouvement</param>
        /// <param name="parentMvtComptaMatDetailId">I identifiant d'un Mvtcomptamatdetail</param>
        /// <param name="docATransformer">le future mouvement</param>
        /// <param name="docDetailATransformer">le detail du futur mouvement</param>
        /// <param name="estPourReintegration">Si c'est une réintégration , true sinon false </param>
        /// <param name="fournisseurDonnees"> le métier fonctionnel pour récupérer les données </param>
        /// <param name="gestionErreur"> la variable de retour des infos </param>
        private static void CreerMvtComptaMatDetailVinAlcRegistreEsp(MvtComptaMat mvtComptaMatARenvoyer, VinAlc vinAlcProduit, Produit produit, EntrFisc unEntrFisc, Campagne uneCampagne, ParametreCst.MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId, Document docATransformer, DocDetail docDetailATransformer, bool estPourReintegration, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // on crée l'objet mouvement compta mat a renvoyer
            MvtComptaMatDetail mvtComptaMatDetailRegAgriES = new MvtComptaMatDetail();

            // On remplit les infos communes aux mouvementscomptamatdetail
            RenseignerMvtComptaMatDetailCommun(
                mvtComptaMatDetailRegAgriES,
                sensMvtComptaMat,
                parentMvtComptaMatDetailId,
                docATransformer,
                docDetailATransformer,
                unEntrFisc.Id,
                uneCampagne?.Id,
                estPourReintegration,
                fournisseurDonnees,
                gestionErreur);

            // InitRegAgri
            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.EntreeSortie.GetDataValue();
            }
            else
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.Reintegration.GetDataValue();
            }

            mvtComptaMatDetailRegAgriES.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetailRegAgriES.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            // si c'est une entrée , on met l'id du MouvementComptaMatTypeCode , MVT_NORMAL
            mvtComptaMatDetailRegAgriES.TypeMvtId = ParametreCst.MvtComptaMatType.Normal.GetDataValue();

            // infos propres à la ligne de détail
            mvtComptaMatDetailRegAgriES.VinAlcId = vinAlcProduit.Id;

            // récupération des infos produits, conditionnements en local
            Conditionnement dbCondi;

            // A product with a stock unit is moved as itself with its own packaging; a product
            // without one is moved only if it is set to leave as bulk, otherwise no product,
            // quantity, volume or container is set here.
            if (!produit.UniteStockId.IsNullOrEmpty())
            {
                mvtComptaMatDetailRegAgriES.ProduitId = produit.Id;
                mvtComptaMatDetailRegAgriES.Reference = produit.Code;
                mvtComptaMatDetailRegAgriES.MillesimeId = produit.MillesimeId;
                // The packaging comes from the document line's product, not from the produit
                // argument.
                dbCondi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);

                // When the packaging is not found, quantity, volume, centilisation and container
                // type stay unset, and the container test below then takes the sac branch.
                if (dbCondi != null)
                {
                    mvtComptaMatDetailRegAgriES.Centilisation = dbCondi.Volume;

                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    {
                        // Inverse document types store quantity and volume negated, so a return of
                        // 12 units is written as -12.
                        mvtComptaMatDetailRegAgriES.Quantite = -docDetailATransformer.Quantite.Value;
                    }
                    else
                    {
                        mvtComptaMatDetailRegAgriES.Quantite = docDetailATransformer.Quantite.Value;
                    }

                    // Volume is copied only when the line has one; quantity is always copied in
                    // this branch and throws if the line quantity is null.
                    if (docDetailATransformer.Volume != null)
                    {
                        if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                        {
                            mvtComptaMatDetailRegAgriES.Volume = -docDetailATransformer.Volume.Value;
                        }
                        else
                        {
                            mvtComptaMatDetailRegAgriES.Volume = docDetailATransformer.Volume.Value;
                        }
                    }

                    // on regarde pour savoir si c'est une loge ou un sac
                    if (dbCondi.Loge)
                    {
                        mvtComptaMatDetailRegAgriES.TypeContenantId = ParametreCst.TypeContenant.Loge.GetDataValue();
                    }
                    else
                    {
                        mvtComptaMatDetailRegAgriES.TypeContenantId = ParametreCst.TypeContenant.Sac.GetDataValue();
                    }

                    mvtComptaMatDetailRegAgriES.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(dbCondi);
                }
            }
            else if (produit.SortirVracAuto)
            {
                // The bulk product replaces the bottled product as the moved item, but the
                // packaging looked up is the bottled product's own reference packaging.
                var produitVrac = fournisseurDonnees.ProduitVracUtilise(produit.Id);
                var condiRef = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);

                mvtComptaMatDetailRegAgriES.ProduitId = produitVrac.Id;
                mvtComptaMatDetailRegAgriES.Reference = produitVrac.Code;

                // The vintage is copied only when the wine or spirit is vintage-managed.
                if (vinAlcProduit.Millesime)
                {
                    mvtComptaMatDetailRegAgriES.MillesimeId = produit.MillesimeId;
                }

                // Bulk moves are counted by volume, so centilisation is 1 and quantity equals
                // volume, for example 225.5 in volume gives quantity 225.5.
                mvtComptaMatDetailRegAgriES.Centilisation = 1;

                // Without a volume on the line, a bulk move carries neither quantity nor volume.
                if (docDetailATransformer.Volume != null)
                {
                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    {
                        mvtComptaMatDetailRegAgriES.Volume = -docDetailATransformer.Volume.Value;
                        mvtComptaMatDetailRegAgriES.Quantite = -Convert.ToDouble(docDetailATransformer.Volume.Value);
                    }
                    else
                    {
                        mvtComptaMatDetailRegAgriES.Volume = docDetailATransformer.Volume.Value;
                        mvtComptaMatDetailRegAgriES.Quantite = Convert.ToDouble(docDetailATransformer.Volume.Value);
                    }
                }

                mvtComptaMatDetailRegAgriES.TypeContenantId = ParametreCst.TypeContenant.Sac.GetDataValue();

                // When no reference packaging is found, the conditioning type falls back to bulk.
                if (condiRef != null)
                {
                    mvtComptaMatDetailRegAgriES.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiRef);
                }
                else
                {
                    mvtComptaMatDetailRegAgriES.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                }
            }

            // récupération d'infos dans la table lot
            var dbLot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);

            if (dbLot != null)
            {
                mvtComptaMatDetailRegAgriES.NrLot = dbLot.NrLot;
            }

            mvtComptaMatDetailRegAgriES.MvtComptaMatSensId = sensMvtComptaMat.GetDataValue();

            if (docDetailATransformer.Degre.HasValue)
            {
                mvtComptaMatDetailRegAgriES.Degre = docDetailATransformer.Degre.Value;
            }

            // si c'est un type document de cession
            if (DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Cession;
            }

            // si c'est un type document de reception
            else if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Entree;
            }
            else if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Sortie;
            }

            mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegAgriES);

            // Si c'est une loge, on ajoute une ligne immédiatement après
            if (mvtComptaMatDetailRegAgriES.TypeContenantId == ParametreCst.TypeContenant.Loge.GetDataValue())
            {
                MvtComptaMatDetail mvtComptaMatDetailRegAgriReintegrationES = new MvtComptaMatDetail();
                // The copy carries every field of the primary line, including the negated quantity
                // and volume for inverse document types; only the id and register differ
                // afterwards.
                Lanlavik.Data.CloneableManager.DeepCopy(mvtComptaMatDetailRegAgriES, mvtComptaMatDetailRegAgriReintegrationES);

                // The loge copy is added to Details right after the primary line, so readers that
                // pair lines by position see the primary first and its litigation line second.
                mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegAgriReintegrationES);

                // A fresh id keeps the copy from being treated as the same row as the primary
                // line; without it both detail lines share one key.
                mvtComptaMatDetailRegAgriReintegrationES.Id = Guid.NewGuid();

                if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
                {
                    mvtComptaMatDetailRegAgriReintegrationES.RegistreId = ParametreCst.Registre.ESLitige.GetDataValue();
                }
                else
                {
                    mvtComptaMatDetailRegAgriReintegrationES.RegistreId = ParametreCst.Registre.ReintegrationLitige.GetDataValue();
                }
            }
            else
            {
                // Si c'est un sac, on ajoute une ligne reg RE ou S (sauf si reintégration on fait S puis RE pour match CM1)
                MvtComptaMatDetail mvtComptaMatDetailRegAgriFilsES = new MvtComptaMatDetail();
                // The secondary line starts as a full copy of the primary, so sign, lot, degree
                // and movement type match; only containers, id, register and, for purchases, the
                // register movement type are changed below.
                Lanlavik.Data.CloneableManager.DeepCopy(mvtComptaMatDetailRegAgriES, mvtComptaMatDetailRegAgriFilsES);

                // The secondary line is added right after the primary line, keeping the primary
                // then E or S order in Details.
                mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegAgriFilsES);

                // Pour éviter que Linq to Sql considère les deux objets comme un seul
                mvtComptaMatDetailRegAgriFilsES.Id = Guid.NewGuid();

                // Les infos contenants sont remplies dans la méthode où l'on récupère les infos contenants et supérieur
                // Remplir les registres
                RenseignerListeContenant(docDetailATransformer.Produit.ListeContenantId, mvtComptaMatDetailRegAgriFilsES, fournisseurDonnees);

                // La porteuse des registres sera le ES, la porté le S
                if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
                {
                    mvtComptaMatDetailRegAgriFilsES.RegistreId = ParametreCst.Registre.E.GetDataValue();
                }
                else
                {
                    mvtComptaMatDetailRegAgriFilsES.RegistreId = ParametreCst.Registre.S.GetDataValue();
                }

                // Only purchase documents override the copied movement type; sales and depot
                // transfers keep the value set on the primary line.
                if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
                {
                    mvtComptaMatDetailRegAgriFilsES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Achat;
                }
            }
        }

        /// <summary>
        /// Méthode pour remplir les infos contenants et superieurs
        /// </summary>
        /// <param name="listeContenantId">La liste des id contenants</param>
        /// <param name="mvtComptaMatDetailRegAgriES">Le mouvementcomptamatdetail à remplir</param>
        /// <param name="fournisseurDonnees">le métier fonctionnel pour récupérer les données </param>
        private static void RenseignerListeContenant(List<Guid> listeContenantId, MvtComptaMatDetail mvtComptaMatDetailRegAgriES, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // An empty list leaves InfoContenants unchanged; a null list throws.
            foreach (var contenantId in listeContenantId)
            {
                // A separator is added before every code except when InfoContenants is still
                // empty, so three found codes give "A;B;C".
                if (!string.IsNullOrEmpty(mvtComptaMatDetailRegAgriES.InfoContenants))
                {
                    mvtComptaMatDetailRegAgriES.InfoContenants += ";";
                }

                // An id missing from ListeCodeContenant adds no code, yet the separator was
                // already added when the field was non-empty, so an unknown id between two found
                // codes gives "A;;B".
                if (fournisseurDonnees.ListeCodeContenant.TryGetValue(contenantId, out var codeContenant))
                {
                    mvtComptaMatDetailRegAgriES.InfoContenants += codeContenant;
                }
            }
        }

        /// <summary>
        /// Méthode de création d'un mouvementcomptamatdetail produit Oeno (exemple PDT ACHETE, PDT VENDU) avec contenant à partir d'un document
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer"> L'objet metier mouvement comptable à renvoyer </param>
        /// <param name="produit"> le produit pour lequel on crée un mouvement </param>
        /// <param name="unEntrFisc">L'entrepot fiscal du mouvement</param>
        /// <param name="uneCampagne">La campagne du mouvement</param>
        /// <param name="sensMvtComptaMat">Le sens du mouvement</param>
        /// <param name="parentMvtComptaMatDetailId">I identifiant d'un Mvtcomptamatdetail</param>
        /// <param name="docATransformer">le future mouvement</param>
        /// <param name="docDetailATransformer">le detail du futur mouvement</param>
        /// <param name="estPourReintegration">Si c'est une réintégration , true sinon false </param>
        /// <param name="fournisseurDonnees"> le métier fonctionnel pour récupérer les données </param>
        /// <param name="gestionErreur"> la variable de retour des infos </param>
        private static void CreerMvtComptaMatDetailProduitOenoRegistreEsp(MvtComptaMat mvtComptaMatARenvoyer, Produit produit, EntrFisc unEntrFisc, Campagne uneCampagne, ParametreCst.MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId, Document docATransformer, DocDetail docDetailATransformer, bool estPourReintegration, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // on crée l'objet mouvement compta mat a renvoyer
            MvtComptaMatDetail mvtComptaMatDetailRegAgriES = new MvtComptaMatDetail();

            // On remplit les infos communes aux mouvementscomptamatdetail
            RenseignerMvtComptaMatDetailCommun(
                mvtComptaMatDetailRegAgriES,
                sensMvtComptaMat,
                parentMvtComptaMatDetailId,
                docATransformer,
                docDetailATransformer,
                unEntrFisc.Id,
                uneCampagne?.Id,
                estPourReintegration,
                fournisseurDonnees,
                gestionErreur);

            // Only a sold oenological product invoice is an exit; every other document type,
            // including returns, is recorded as an entry.
            if (docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.Facture)
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Sortie;
            }
            else
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Entree;
            }

            // InitRegAgri
            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.Produit.GetDataValue();
            }
            else
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.ProduitInverse.GetDataValue();
            }

            mvtComptaMatDetailRegAgriES.TypeMvtId = ParametreCst.MvtComptaMatType.General.GetDataValue();

            // Oenological products are tracked by operation quantity on the cuverie detail, so
            // centilisation is fixed at 1.
            mvtComptaMatDetailRegAgriES.Centilisation = 1;
            mvtComptaMatDetailRegAgriES.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetailRegAgriES.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            // DETAIL CUVERIE
            mvtComptaMatDetailRegAgriES.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie();
            // The cuverie detail takes the id the line holds now; the line id must be set before
            // this point and not changed afterwards.
            mvtComptaMatDetailRegAgriES.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = mvtComptaMatDetailRegAgriES.Id;
            mvtComptaMatDetailRegAgriES.MvtComptaMatDetailCuverie.PdtOenoId = produit.Id;

            if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
            {
                // The quantity stays nullable here; a null line quantity gives a null operation
                // quantity instead of throwing.
                mvtComptaMatDetailRegAgriES.MvtComptaMatDetailCuverie.QteOpOeno = -docDetailATransformer.Quantite;
            }
            else
            {
                mvtComptaMatDetailRegAgriES.MvtComptaMatDetailCuverie.QteOpOeno = docDetailATransformer.Quantite;
            }

            if (!docDetailATransformer.Produit.LotId.IsNullOrEmpty())
            {
                // When the lot id is set but no lot is found, this throws, unlike the wine and
                // spirit method which checks for null.
                mvtComptaMatDetailRegAgriES.NrLot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId).NrLot;
            }

            mvtComptaMatDetailRegAgriES.MvtComptaMatSensId = sensMvtComptaMat.GetDataValue();

            mvtComptaMatDetailRegAgriES.Degre = 0;

            // Si la valeur déjà présente on ne peut pas la remplacer
            if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
            {
                mvtComptaMatDetailRegAgriES.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
            }

            mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegAgriES);
        }

        /// <summary>
        /// Méthode de création d'un mouvementfiscalskeleton avec contenant à partir d'un document
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer"> L'objet metier mouvementFiscalskeleton à renvoyer </param>
        /// <param name="produit">le produit pour le mouvement </param>
        /// <param name="unEntrFisc">L'entrepot fiscal du mouvement</param>
        /// <param name="uneCampagne">La campagne du mouvement</param>
        /// <param name="sensMvtComptaMat">Le sens du mouvement</param>
        /// <param name="parentMvtComptaMatDetailId">I identifiant d'un Mvtcomptamatdetail</param>
        /// <param name="docATransformer">le future mouvement</param>
        /// <param name="docDetailATransformer">le detail du futur mouvement</param>
        /// <param name="estPourReintegration">Si c'est une réintégration , true sinon false </param>
        /// <param name="fournisseurDonnees"> le métier fonctionnel pour récupérer les données </param>
        /// <param name="gestionErreur"> la variable de retour des infos </param>
        private static void CreerMvtComptaMatDetailProduitDeriveRegistreEsp(MvtComptaMat mvtComptaMatARenvoyer, Produit produit, EntrFisc unEntrFisc, Campagne uneCampagne, ParametreCst.MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId, Document docATransformer, DocDetail docDetailATransformer, bool estPourReintegration, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // on crée l'objet mouvement compta mat a renvoyer
            MvtComptaMatDetail mvtComptaMatDetailRegAgriES = new MvtComptaMatDetail();

            // On remplit les infos communes aux mouvementscomptamatdetail
            RenseignerMvtComptaMatDetailCommun(
                mvtComptaMatDetailRegAgriES,
                sensMvtComptaMat,
                parentMvtComptaMatDetailId,
                docATransformer,
                docDetailATransformer,
                unEntrFisc.Id,
                uneCampagne?.Id,
                estPourReintegration,
                fournisseurDonnees,
                gestionErreur);

            mvtComptaMatDetailRegAgriES.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            mvtComptaMatDetailRegAgriES.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            // Derived products always use the TAVN derived product regardless of the product
            // passed in.
            mvtComptaMatDetailRegAgriES.TypeMvtId = ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue();

            // Stock-moving documents write to register E, the others to register S.
            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.E.GetDataValue();
            }
            else
            {
                mvtComptaMatDetailRegAgriES.RegistreId = ParametreCst.Registre.S.GetDataValue();
            }

            // si c'est un type document de cession
            if (DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.SortieCession;
            }

            // si c'est un type document de reception
            else if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Achat;
            }
            else if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
            {
                mvtComptaMatDetailRegAgriES.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Sortie;
            }

            mvtComptaMatDetailRegAgriES.ProduitDeriveId = ParametreCst.ProduitDerive.TAVN.GetDataValue();
            mvtComptaMatDetailRegAgriES.Reference = produit.Code;

            // Pas de centilasation dans le cas du TAVN
            mvtComptaMatDetailRegAgriES.Centilisation = decimal.One;

            // Prise en compte du cas des conditionnement qui ont une grosse contenance (ex : 750) sinon on a en déclaration 7,50 TAVN
            decimal conditionnementConv = 1;

            // Without packaging, or when it is not found, the factor stays 1 and quantity is the
            // line quantity.
            if (!docDetailATransformer.Produit.CondiId.IsNullOrEmpty())
            {
                // Choix de faire une méthode spécifique pour cette fonctionnalité
                var condiRef = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);

                if (condiRef != null)
                {
                    conditionnementConv = condiRef.Volume;
                }
            }

            // Without a line quantity, neither quantity nor volume is set.
            if (docDetailATransformer.Quantite.HasValue)
            {
                if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                {
                    // Quantity is a double and volume a decimal, so the same product can differ
                    // slightly by rounding; both are negated for inverse documents.
                    mvtComptaMatDetailRegAgriES.Quantite = -docDetailATransformer.Quantite.Value * Convert.ToDouble(conditionnementConv);
                    mvtComptaMatDetailRegAgriES.Volume = -Convert.ToDecimal(docDetailATransformer.Quantite.Value) * conditionnementConv;
                }
                else
                {
                    mvtComptaMatDetailRegAgriES.Quantite = docDetailATransformer.Quantite.Value * Convert.ToDouble(conditionnementConv);
                    mvtComptaMatDetailRegAgriES.Volume = Convert.ToDecimal(docDetailATransformer.Quantite.Value) * conditionnementConv;
                }
            }

            // Pas de loge dans le cas du TAVN
            mvtComptaMatDetailRegAgriES.TypeContenantId = ParametreCst.TypeContenant.Sac.GetDataValue();
            mvtComptaMatDetailRegAgriES.MillesimeId = produit.MillesimeId;

            // A lot id with no matching lot throws here.
            if (!docDetailATransformer.Produit.LotId.IsNullOrEmpty())
            {
                mvtComptaMatDetailRegAgriES.NrLot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId).NrLot;
            }

            mvtComptaMatDetailRegAgriES.MvtComptaMatSensId = sensMvtComptaMat.GetDataValue();

            // A 0 c'est normal pour TAVN
            mvtComptaMatDetailRegAgriES.Degre = 0d;

            // Si la valeur déjà présente on ne peut pas la remplacer
            if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
            {
                mvtComptaMatDetailRegAgriES.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
            }

            mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailRegAgriES);
        }
    }
}
