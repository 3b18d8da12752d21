/*
 * Turns a commercial document into a stock movement, and rebuilds a transfer-save request from its
 * interop form. VersMvtStock creates the movement header through VersMvtStockEntete. For each
 * eligible article line it then calls CreerMvtStockDetailLigne, which creates the article detail
 * and uses that detail's id as the parent of the line's capsule, packaging, conditioning, pallet
 * and associated-article details. Every detail gets its id, direction, depot, company and dates
 * from RenseignerMvtStockDetailCommun, and article details also get a synchronisation state from
 * RecupererEtatSynchroId. All product, lot, conditioning, capsule, packaging and fiscal-warehouse
 * lookups go through the shared FournisseurDocumentMvtStockComptaMat, and business errors are
 * added to the BusinessResult passed down.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Transformation d'objet Document
    /// </summary>
    public partial class DocumentTransformation
    {
        #region Methodes internes

        /// <summary>
        /// Retourne un objet
        ///  DocumentEnregTransfert à partir d'un objet DocumentEnregTransfertInterOp
        ///  circule entre le WebService et le WinForm
        /// </summary>
        /// <param name="unDocumentEnregTransfertInterop"></param>
        /// <returns>DocumentEnregTransfert </returns>
        public static DocumentEnregTransfert DocumentEnregTransfertInteropEnDocumentEnregTransfert(DocumentEnregTransfertInterop unDocumentEnregTransfertInterop)
        {
            // A null interop request yields null. Otherwise the three lists are copied and the
            // four flags are carried over unchanged.
            DocumentEnregTransfert documentEnregTransfert = null;
            if (unDocumentEnregTransfertInterop != null)
            {
                documentEnregTransfert = new DocumentEnregTransfert();
                // Documents are converted one by one, and a document whose conversion returns null
                // is dropped, so each output list can be shorter than its input.
                foreach (DocumentInterop docACreer in unDocumentEnregTransfertInterop.DocumentsDestinationAEnregistrer.Items)
                {
                    Document docCree = DocumentInteropVersDocument(docACreer);
                    if (docCree != null)
                        documentEnregTransfert.DocumentsDestinationAEnregistrer.Add(docCree);
                }
                foreach (DocumentInterop docAModifier in unDocumentEnregTransfertInterop.DocumentsOrigineAEnregistrer.Items)
                {
                    Document docModifie = DocumentInteropVersDocument(docAModifier);
                    if (docModifie != null)
                        documentEnregTransfert.DocumentsOrigineAEnregistrer.Add(docModifie);
                }
                // Ids arrive wrapped in GuidContainer for the interop transport and are unwrapped
                // to plain Guids here.
                foreach (GuidContainer idADel in unDocumentEnregTransfertInterop.IdDocumentsASupprimer.Items)
                    documentEnregTransfert.IdDocumentsASupprimer.Add(idADel.GuidId);
                documentEnregTransfert.EnTransfertTotal = unDocumentEnregTransfertInterop.EnTransfertTotal;
                documentEnregTransfert.EnCreationAvoirDepuisFacture = unDocumentEnregTransfertInterop.EnCreationAvoirDepuisFacture;
                documentEnregTransfert.TransfererColisage = unDocumentEnregTransfertInterop.TransfererColisage;
                documentEnregTransfert.EnDuplication = unDocumentEnregTransfertInterop.EnDuplication;
            }
            return documentEnregTransfert;
        }
        /// <summary>
        /// Alimentation de l'exoCompta d'un document d'origine pour transfert dans le document transformé
        /// </summary>
        /// <param name="unDocumentInterop">document d'origine</param>
        /// <returns>exoCompta</returns>
        private static ExoComptaSocie DocumentInteropVersExoComptaSocie(DocumentInterop unDocumentInterop)
        {
            // Returns null when the document carries no fiscal year. The document itself must not
            // be null, because its ExoCompta property is read directly.
            ExoComptaSocie exoCompta = null;
            if (unDocumentInterop.ExoCompta != null)
            {
                // The company id and code, the period bounds, the closing flag and the id are
                // copied field by field into a fresh ExoComptaSocie.
                exoCompta = new ExoComptaSocie();
                exoCompta.SocieteId = unDocumentInterop.ExoCompta.SocieteId;
                exoCompta.SocieteCode = unDocumentInterop.ExoCompta.SocieteCode;
                exoCompta.DtDebut = unDocumentInterop.ExoCompta.DtDebut;
                exoCompta.DtFin = unDocumentInterop.ExoCompta.DtFin;
                exoCompta.Cloture = unDocumentInterop.ExoCompta.Cloture;
                exoCompta.Id = unDocumentInterop.ExoCompta.Id;
            }
            return exoCompta;
        }
        /// <summary>
        /// Builds only the header: the date from the document, a comment text and the nature. It
        /// adds no detail rows; VersMvtStock fills those afterwards.
        /// </summary>
        public static void VersMvtStockEntete(out MvtStock mvtStockARenvoyer, Document docATransformer)
        {
            Lanlavik.Requires.NotNull(docATransformer, "docATransformer");
            mvtStockARenvoyer = new MvtStock();

            mvtStockARenvoyer.Dt = docATransformer.Dt;
            // The comment is the data value of the document type followed directly by the document
            // number, with no separator between them.
            mvtStockARenvoyer.Commentaire = EnumHelper.GetDataValue(docATransformer.TypeDocument) + docATransformer.NrDocument;
            // Sales types get the sales nature and purchase types get the purchase nature. Any
            // other type leaves the nature unset unless the transfer test below matches.
            if (DocumentRules.EstTypeDocumentsVente((DocumentCst.TypeDocumentEnum)docATransformer.TypeDocument))
                mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.DocVente;
            else if (DocumentRules.EstTypeDocumentsAchat((DocumentCst.TypeDocumentEnum)docATransformer.TypeDocument))
                mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.DocAchat;
            // This test runs after the sales/purchase choice and is not part of its else chain, so
            // a depot-transfer type always ends with the transfer nature.
            if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.DocTrfDepot;
        }
        /// <summary>Tranforme un document + des fournissseurs donnees en mvt stock.
        /// </summary>
        /// <param name="mvtStockARenvoyer"></param>
        /// <param name="docATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <param name="gestionErreur"></param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Document docATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, Data.BusinessResult gestionErreur)
        {
            // The result is null in three cases: the type does not generate stock, GestionStock is
            // off, or no detail row was produced. Only a non-null movement is checked by
            // MvtStockRules.Controler.
            Lanlavik.Requires.NotNull(docATransformer, "docATransformer");
            if ((DocumentRules.EstTypeDocumentsGenerantStocks(
                (DocumentCst.TypeDocumentEnum) docATransformer.TypeDocument) && docATransformer.GestionStock))
            {
                // The header must exist first, because every detail creator appends to its
                // MvtStockDetail list.
                VersMvtStockEntete(out mvtStockARenvoyer, docATransformer);

                // Sens du mouvement de stock pour les lignes du document
                string docSensMvtStock = StockCst.MvtStockSensCode.Sortie;
                // Lines default to an exit. Purchase documents switch every line to an entry,
                // consignment lines included.
                if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
                    docSensMvtStock = StockCst.MvtStockSensCode.Entree;

                // Lignes d'articles
                foreach (DocDetail docDetail in docATransformer.Details)
                {
                    // A line with NrLigne of zero or less, or with no depot, produces no movement
                    // at all.
                    if (docDetail.NrLigne > 0
                        && !GuidHelper.IsNullOrEmpty(docDetail.DepotId))
                    {
                        // Stocker l'id de la ligne d'article pour les lient avec les détails capsules
                        System.Nullable<Guid> idMvtStockDetailLigneDestination = null;

                        // The id of the article detail created here comes back so that it can
                        // become the parent of the matching entry below.
                        CreerMvtStockDetailLigne(
                            out idMvtStockDetailLigneDestination,
                            mvtStockARenvoyer, docSensMvtStock, null, docATransformer, docDetail, fournisseurDonnees, gestionErreur);

                        // A BonDemandeArticDest with both a destination company and a destination
                        // depot moves goods between companies. Besides the exit from the source
                        // depot, an entry row is created with the exit row as its parent, and
                        // RenseignerMvtStockDetailCommun fills that row from the destination
                        // fields. For example, a line of 12 units gives an exit of 12 at the
                        // source depot and an entry of 12 at the destination depot.
                        if (string.Equals(docSensMvtStock, StockCst.MvtStockSensCode.Sortie, StringComparison.Ordinal)
                            && docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.BonDemandeArticDest
                            && !GuidHelper.IsNullOrEmpty(docATransformer.SocieteDestinationId)
                            && !GuidHelper.IsNullOrEmpty(docDetail.DepotDestinationId))
                        {
                            // création de l'entrée
                            CreerMvtStockDetailLigne(
                                out idMvtStockDetailLigneDestination,
                                mvtStockARenvoyer,
                                StockCst.MvtStockSensCode.Entree,
                                idMvtStockDetailLigneDestination,
                                docATransformer,
                                docDetail,
                                fournisseurDonnees, gestionErreur);
                        }
                    }
                }

                // Lignes de consignes
                foreach (DocDetailConsigne docDetailCons in docATransformer.Consignes)
                {
                    // Consignment lines use the document-level direction and have no parent
                    // detail.
                    CreerMvtStockDetailArticConsigne(
                        mvtStockARenvoyer,
                        docSensMvtStock,
                        null,
                        docATransformer,
                        docDetailCons,
                        fournisseurDonnees, gestionErreur);
                }

                Lanlavik.Requires.NotNull(mvtStockARenvoyer, "mvtStockARenvoyer");
                // A header with no detail row is discarded. Callers therefore see null both for
                // non-stock documents and for documents whose lines were all skipped.
                if (mvtStockARenvoyer.MvtStockDetail.Count == 0)
                    mvtStockARenvoyer = null;
            }
            else
                mvtStockARenvoyer = null;

            if (mvtStockARenvoyer != null)
            {
                Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
                MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees,  gestionErreur);
            }
        }

        /// <summary>
        /// Creates the article detail for one document line and then its dependent details. The
        /// article must come first, because its id, returned through idMvtStockDetailLigne, is the
        /// parent passed to every dependent row. That id can stay null when no article detail was
        /// created, for example for a consigned product outside depot transfers.
        /// </summary>
        private static void CreerMvtStockDetailLigne(
            out System.Nullable<Guid> idMvtStockDetailLigne,
            MvtStock mvtStockARenvoyer, string sensMvtStock,
            System.Nullable<Guid> parentMvtStockDetailId,
            Document docATransformer, DocDetail docDetailATransformer,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees, Data.BusinessResult gestionErreur)
        {
            CreerMvtStockDetailArtic(
                out idMvtStockDetailLigne,
                mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, 
                docDetailATransformer,
                fournisseurDonnees, gestionErreur);

            if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.CapsuleId))
            {
                // Le détail capsule est lié au détail ligne articles
                System.Nullable<Guid> idParent = idMvtStockDetailLigne;
                // The article detail just created is found in the header's list by its id, so that
                // its duty status can be read.
                MvtStockDetail mvtStockDetailArtic = mvtStockARenvoyer.MvtStockDetail.FirstOrDefault(mvt => GuidHelper.IsEqual(idParent, mvt.Id));

                // No capsule row is written when the article detail is missing or its duty status
                // is Acquitte, compared ignoring case. The capsule quantity is the line's
                // Quantite, which must then have a value.
                if (mvtStockDetailArtic != null
                    && !string.Equals(ParametreCst.DetentionDroitCode.Acquitte, mvtStockDetailArtic.DetentionDroitId, StringComparison.OrdinalIgnoreCase))
                {
                    // Création du def_stock_detail capsule
                    System.Nullable<Guid> idMvtStockDetailCapsule;
                    CreerMvtStockDetailCapsule(out idMvtStockDetailCapsule, mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne,
                        docATransformer, docDetailATransformer, docDetailATransformer.CapsuleId.Value, docDetailATransformer.Quantite.Value,
                        fournisseurDonnees, TypeEcritureLigneCapsule.LigneProduitSousCrd);
                }
            }

            // The product is fetched again from the provider, because the packaging, conditioning
            // and pallet rows depend on its type. If the provider returns null, none of these rows
            // is created.
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);

            if (produit != null)
            {
                // Saleable and non-saleable products get a packaging row when the line has a
                // packaging id, and a conditioning row when the product has a conditioning id. A
                // pallet product gets a pallet row. A composite parcel gets only a packaging row,
                // and only when a packaging id is present.
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal)
                                || string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.NON_COMMERCIALISABLE, StringComparison.Ordinal))
                {
                    // Emballage
                    if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.EmballageId))
                        CreerMvtStockDetailEmbal(mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne, docATransformer, docDetailATransformer, fournisseurDonnees);

                    // Conditionnement
                    if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.Produit.CondiId))
                        CreerMvtStockDetailCondi(mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne, docATransformer, docDetailATransformer, fournisseurDonnees);
                }
                // Palette
                else if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PALETTE_STANDARD, StringComparison.Ordinal))
                    CreerMvtStockDetailPalette(mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne, docATransformer, docDetailATransformer, fournisseurDonnees);
                // Colis composé
                else if (String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.Ordinal)
                                && !GuidHelper.IsNullOrEmpty(docDetailATransformer.EmballageId))
                {
                    CreerMvtStockDetailEmbal(mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne, docATransformer, docDetailATransformer, fournisseurDonnees);
                }

            }

            // Articles associés
            if (docDetailATransformer.ArticlesAssocies != null && docDetailATransformer.ArticlesAssocies.Count > 0)
            {
                // Only whether a VinAlc exists for the product matters here. It is passed on as a
                // flag, together with whether the line carries a capsule.
                VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);

                GererArticlesAssociesStock(mvtStockARenvoyer, sensMvtStock, idMvtStockDetailLigne, docATransformer, docDetailATransformer,
                    docDetailATransformer.ArticlesAssocies, docDetailATransformer.QuantiteEnUniteStock, vinAlc != null, !GuidHelper.IsNullOrEmpty(docDetailATransformer.CapsuleId),
                    fournisseurDonnees, gestionErreur);
            }
        }

        /// <summary>
        /// Fills the fields shared by every detail kind and gives the detail a new id. Callers read
        /// that id back right after this call to link child rows to it.
        /// </summary>
        private static void RenseignerMvtStockDetailCommun(MvtStockDetail mvtStockDetail, string sensMvtStock, System.Nullable<Guid> parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer)
        {
            mvtStockDetail.Id = Guid.NewGuid();
            // TypeStockQteId comes from the document type. The .Value throws
            // InvalidOperationException when the rule returns no quantity type for that document
            // type.
            mvtStockDetail.TypeStockQteId = DocumentRules.ObtenirTypeStockQteSelonTypeDocument(docATransformer.TypeDocument).Value;
            
            // Exits, and every row of a purchase document, use the source depot, location and
            // company. Other entries, such as the destination row of an inter-company request,
            // take the destination values. When a destination value is missing from the line, that
            // field is left as it was on the new detail.
            if (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Sortie, StringComparison.Ordinal) || DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
            {
                mvtStockDetail.DepotId = docDetailATransformer.DepotId;
                mvtStockDetail.EmplacementId = docDetailATransformer.EmplacementId;
                mvtStockDetail.SocieteId = docATransformer.SocieteId;
            }
            else
            {
                if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.DepotDestinationId))
                    mvtStockDetail.DepotId = docDetailATransformer.DepotDestinationId.Value;
                if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.EmplacementDestinationId))
                    mvtStockDetail.EmplacementId = docDetailATransformer.EmplacementDestinationId;
                if (!GuidHelper.IsNullOrEmpty(docATransformer.SocieteDestinationId))
                    mvtStockDetail.SocieteId = docATransformer.SocieteDestinationId.Value;
            }

            // The movement date is the line's delivery date, while DtSysteme records the local
            // creation time.
            mvtStockDetail.Dt = docDetailATransformer.DtLivraison;
            mvtStockDetail.DtSysteme = DateTime.Now;
            mvtStockDetail.MvtStockSensId = sensMvtStock;
            // A null or empty parent leaves ParentMvtStockDetailId untouched, so top-level rows
            // get no parent.
            if (!GuidHelper.IsNullOrEmpty(parentMvtStockDetailId))
                mvtStockDetail.ParentMvtStockDetailId = parentMvtStockDetailId.Value;

            mvtStockDetail.DocDetailId = docDetailATransformer.Id;
        }

        /// <summary>
        /// Cré le ou les mvt stock detail article sur la force de singleton
        /// </summary>
        /// <param name="mvtStockARenvoyer"></param>
        /// <param name="sensMvtStock"></param>
        /// <param name="parentMvtStockDetailId"></param>
        /// <param name="docATransformer"></param>
        /// <param name="docDetailATransformer"></param>
        /// <param name="fournisseurDonnees"></param>
        private static void CreerMvtStockDetailArtic(
            out System.Nullable<Guid> idMvtStockDetailCree,
            MvtStock mvtStockARenvoyer, string sensMvtStock,
            System.Nullable<Guid> parentMvtStockDetailId,
            Document docATransformer, DocDetail docDetailATransformer,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees, Data.BusinessResult gestionErreur)
        {
            // Stays null until a detail is created. The caller uses this id as the parent of the
            // dependent rows.
            idMvtStockDetailCree = null;

            // Without a product from the provider, nothing is created and the id stays null.
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);

            if (produit != null)
            {
                // The standard article path needs a stock unit, and a product that is either not
                // consigned or moved by a depot transfer. Any other product falls through to the
                // lot check and to the bulk and derived-product rows below.
                if (!String.IsNullOrEmpty(produit.UniteStockId))
                {
                    if (!produit.AConsigner || DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                    {
                        // capsule
                        if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal))
                        {
                            // A capsule product is written as a capsule row of type
                            // LigneArticleCapsule, which is always created. The method then
                            // returns without building an article row.
                            CreerMvtStockDetailCapsule(out idMvtStockDetailCree,
                                mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer, docDetailATransformer.Produit.Id,
                                docDetailATransformer.Quantite.Value, fournisseurDonnees, TypeEcritureLigneCapsule.LigneArticleCapsule);

                            return;
                        }

                        // The conditioning is looked up first so that its volume can fill
                        // Centilisation. A missing conditioning leaves Centilisation unset.
                        Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                        MvtStockDetail mvtStockDetail = new MvtStockDetail();

                        // The id must be read after the common fill, because that call is what
                        // assigns it.
                        RenseignerMvtStockDetailCommun(mvtStockDetail, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);
                        idMvtStockDetailCree = mvtStockDetail.Id;

                        // Détail ligne de document d'origine
                        mvtStockDetail.ProduitId = docDetailATransformer.Produit.Id;

                        // Si le condi n'est pas pas trouvé on ne met pas le Centilisation
                        if (condi != null)
                            mvtStockDetail.Centilisation = condi.Volume;

                        mvtStockDetail.CondiId = docDetailATransformer.Produit.CondiId;
                        mvtStockDetail.CuveeId = produit.CuveeId;
                        if (docDetailATransformer.Degre.HasValue)
                            mvtStockDetail.Degre = docDetailATransformer.Degre.Value;

                        // The stock direction code is mapped to the material-accounting direction:
                        // Entree becomes Entree and anything else becomes Sortie. This value feeds
                        // the duty-status rule.
                        ParametreCst.MvtComptaMatSens sensMvt = (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal)) ? (ParametreCst.MvtComptaMatSens.Entree) : (ParametreCst.MvtComptaMatSens.Sortie);
                        mvtStockDetail.DetentionDroitId = DeterminerDetentionDroit(docATransformer.TypeDocument, sensMvt, docATransformer, docDetailATransformer, fournisseurDonnees);
                        mvtStockDetail.EmbalId = docDetailATransformer.EmballageId;
                        // For depot transfers, the fiscal state is kept only when the detail's
                        // depot and company, already chosen from source or destination by the
                        // common fill, match a fiscal warehouse; otherwise it is Aucun. Other
                        // document types always copy the line's fiscal state.
                        if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                        {
                            // Si différents entrepot fiscaux
                            if (fournisseurDonnees.GetEntrepotFiscal(mvtStockDetail.DepotId, mvtStockDetail.SocieteId) == null)
                                mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                            else
                                mvtStockDetail.EtatFiscalLogeId = docDetailATransformer.Produit.EtatFiscalId;
                        }
                        else
                            mvtStockDetail.EtatFiscalLogeId = docDetailATransformer.Produit.EtatFiscalId;
                        // The lot, nomenclature and condi come from the document line, while the
                        // cuvée, vintage and stock unit come from the product record.
                        mvtStockDetail.LotId = docDetailATransformer.Produit.LotId;
                        mvtStockDetail.MillesimeId = produit.MillesimeId;
                        mvtStockDetail.NomenclatureId = docDetailATransformer.NomenclatureId;
                        // si c'est un avoir ou une reprise , il fait sortir le stock
                        if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                            mvtStockDetail.Quantite = -(double)docDetailATransformer.QuantiteEnUniteStock;
                        else
                            mvtStockDetail.Quantite = (double)docDetailATransformer.QuantiteEnUniteStock;
                        mvtStockDetail.UniteStockId = produit.UniteStockId;
                        if (docDetailATransformer.Volume.HasValue)
                        {
                            if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                                mvtStockDetail.Volume = -docDetailATransformer.Volume.Value;
                            else
                                mvtStockDetail.Volume = docDetailATransformer.Volume.Value;
                        }
                        // Depot transfers carry the HT unit price only on the entry row; the exit
                        // row gets no price.
                        if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                        {
                            if (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal))
                                mvtStockDetail.PrixUnitaire = Convert.ToDouble(docDetailATransformer.PrixUnitaireHT);
                        }
                        else
                        {
                            // Other documents spread the document discount in proportion to the
                            // line's share of the gross amount, then divide by the unit quantity.
                            // With a line of 100, a gross total of 200 and a discount of 20, the
                            // line bears 100/200×20 = 10, so 90 over 6 units gives a unit price of
                            // 15. A zero gross amount or a zero unit quantity leaves the price
                            // unset.
                            if (docATransformer.MontantBrutHT != 0 && docDetailATransformer.QuantiteUnitaire != 0)
                            {
                                // Prix unitaire après répartition de la remise du document
                                mvtStockDetail.PrixUnitaire = Convert.ToDouble( (docDetailATransformer.MontantHT - (docDetailATransformer.MontantHT / docATransformer.MontantBrutHT * docATransformer.MontantRemise)) )/ docDetailATransformer.QuantiteUnitaire;
                            }
                        }
                        // Synchronisation is computed only after all other fields are set, because
                        // it reads the quantity type, direction and depot of this detail. The
                        // false flag marks this as a normal row, not an automatic bulk row.
                        mvtStockDetail.EtatSynchroId = RecupererEtatSynchroId(mvtStockDetail, docDetailATransformer, docATransformer, fournisseurDonnees, false);
                        mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
                        // Returning here limits the lot check and the bulk and derived rows to
                        // products that did not take the standard path.
                        return;
                    }
                }
                // A lot whose commercialisation type is anything other than Inconnu adds a
                // LotCommercialisableInterdit error naming the product code and lot number.
                // Creation continues after the error is recorded.
                if (!GuidHelper.IsNullOrEmpty(docDetailATransformer.Produit.LotId))
                {
                    Lot lot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);
                    if (lot != null)
                    {
                        if (lot.TypeCommercialisation != Stock.StockCst.TypeCommercialisation.Inconnu)
                        {
                            gestionErreur.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.LotCommercialisableInterdit, BusinessErrorResGestionCom.MvtStockDetail.LotCommercialisableInterditFmt, produit.Code, lot.NrLot);
                        }
                    }
                }

                // The bulk row and the derived-product row are independent of each other. If both
                // apply, the id returned is the derived-product row's, since it is written last.
                if (produit.SortirVracAuto)
                    CreerMvtStockDetailVrac(out idMvtStockDetailCree, mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer, fournisseurDonnees);
                if (!String.IsNullOrEmpty(produit.ProduitDeriveId))
                {
                    CreerMvtStockDetailProduitDerive(out idMvtStockDetailCree, mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer, fournisseurDonnees);
                }
            }
        }

        /// <summary>Récupère l'état synchro id.
        /// </summary>
        /// <param name="mvtStockDetail">mvt stock detail</param>
        /// <param name="docDetailATransformer">document detail</param>
        /// <param name="docATransformer">document</param>
        /// <param name="fournisseurDonnees">fournisseur donnees</param>
        /// <returns>état synchro</returns>
        private static string RecupererEtatSynchroId(MvtStockDetail mvtStockDetail, DocDetail docDetailATransformer, Document docATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, bool estVracAuto)
        {
            // The result is an empty string when the document type is not to be synchronised for
            // these settings and this volume, or when the line has no product.
            string etatSynchroId = string.Empty;
            if (DocumentRules.EstTypeDocumentASynchroniser(docATransformer.TypeDocument, fournisseurDonnees.ParamSynchro, docDetailATransformer.Volume) && docDetailATransformer.Produit != null)
            {
                Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
                FamArt famArt = null;
                if (produit != null)
                    famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
                // NSync is chosen in four cases: the product or its family is missing, the family
                // has no VinAlc, the quantity type is not Physique, or the line has no
                // conditioning id. Past this test the product is non-null, because a null product
                // leaves famArt null.
                if (famArt == null || GuidHelper.IsNullOrEmpty(famArt.VinAlcId) || mvtStockDetail.TypeStockQteId != Stock.StockCst.TypeStockQte.Physique || GuidHelper.IsNullOrEmpty(docDetailATransformer.Produit.CondiId))
                    etatSynchroId = Stock.StockCst.EtatSynchroMvtStock.NSync;
                else
                {
                    Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                    if (condi == null)
                        etatSynchroId = Stock.StockCst.EtatSynchroMvtStock.NSync;
                    else
                    {
                        // A loge conditioning is synchronised only when the product carries a lot
                        // indication.
                        if (condi.Loge && !produit.IndicationLot)
                            etatSynchroId = Stock.StockCst.EtatSynchroMvtStock.NSync;

                        else
                        {
                            // When the source depot and company match a fiscal warehouse, the
                            // state depends on the document type. Otherwise only an entry onto a
                            // fiscal depot, as judged by EstEntreeSurDepotFiscal, uses the
                            // conditioning rule, and anything else is NSync.
                            if (fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId) != null)
                            {
                                // Purchase deliveries, production and automatic bulk rows become
                                // ASync outright. Types checked by conditioning use the
                                // conditioning-and-volume rule. An inter-company request is NSync
                                // when its destination is also fiscal or when this is its entry
                                // row, and uses the conditioning rule otherwise. A type matching
                                // none of these keeps the empty string.
                                if ((docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.LivraisonAchat || docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.Production) || estVracAuto)
                                    etatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                                else if (DocumentRules.EstTypeDocumentASynchroniserPourControleConditionnement(docATransformer.TypeDocument))
                                    etatSynchroId = DocumentRules.RecupererEtatSynchroIdSuivantConditionnement(condi, docDetailATransformer.Volume);
                                else if (docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.BonDemandeArticDest &&
                                        !GuidHelper.IsNullOrEmpty(docATransformer.SocieteDestinationId) &&
                                        !GuidHelper.IsNullOrEmpty(docDetailATransformer.DepotDestinationId))
                                {
                                    if (fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value) != null
                                        || string.Equals(mvtStockDetail.MvtStockSensId, Stock.StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal))
                                        etatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                                    else
                                        etatSynchroId = DocumentRules.RecupererEtatSynchroIdSuivantConditionnement(condi, docDetailATransformer.Volume);
                                }
                            }
                            else if (DocumentRules.EstEntreeSurDepotFiscal(mvtStockDetail, docDetailATransformer, docATransformer,fournisseurDonnees, estVracAuto))
                                etatSynchroId = DocumentRules.RecupererEtatSynchroIdSuivantConditionnement(condi, docDetailATransformer.Volume);
                            else
                                etatSynchroId = Stock.StockCst.EtatSynchroMvtStock.NSync;

                            // Container ids are appended whenever this point is reached, whatever
                            // state was chosen above.
                            AlimenterListeContenant(mvtStockDetail, docDetailATransformer, condi);
                        }
                    }
                }
            }
            return etatSynchroId;
        }



        /// <summary>
        /// Alimente la liste des contenants à syncrhoniser
        /// </summary>
        /// <param name="mvtStockDetail"></param>
        /// <param name="docDetailATransformer"></param>
        /// <param name="condi"></param>
        private static void AlimenterListeContenant(MvtStockDetail mvtStockDetail, DocDetail docDetailATransformer, Conditionnement condi)
        {
            // Loge conditionings never list containers. Otherwise every container id of the line's
            // product is appended without checking for ids already present, so calling this twice
            // on the same detail lists each id twice.
            if (!condi.Loge && !EnumerableHelper.IsNullOrEmpty(docDetailATransformer.Produit.ListeContenantId))
            {
                foreach (System.Guid id in docDetailATransformer.Produit.ListeContenantId)
                    mvtStockDetail.ListeContenantId.Add(id);
            }
        }
        

        /// <summary>
        /// Crée le mvt stock detail capsule
        /// </summary>
        private static void CreerMvtStockDetailCapsule(
            out System.Nullable<Guid> idMvtStockDetailCree,
            MvtStock mvtStockARenvoyer, string sensMvtStock,
            System.Nullable<Guid> parentMvtStockDetailId,
            Document docATransformer, DocDetail docDetailATransformer,
            System.Guid capsuleId, double quantite,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees, TypeEcritureLigneCapsule typeEcritureLigneCapsule)
        {
            // Stays null when the settings suppress the capsule row.
            idMvtStockDetailCree = null;

            // The capsule is used below for its volume without a null check, so the provider is
            // expected to know every capsule id passed in.
            Capsule capsule = fournisseurDonnees.CapsuleUtilise(capsuleId);

            bool creerLigneCapsule = false;

            // A capsule sold as the article itself is always written. A capsule attached to a
            // product line is written only when the stock setting CapsStockPhyLivVte is on.
            if (typeEcritureLigneCapsule == TypeEcritureLigneCapsule.LigneArticleCapsule)
                creerLigneCapsule = true;
            else
                creerLigneCapsule = fournisseurDonnees.ParamStock.CapsStockPhyLivVte;

            if (creerLigneCapsule)
            {
                MvtStockDetail mvtStockDetailCapsule = new MvtStockDetail();

                RenseignerMvtStockDetailCommun(mvtStockDetailCapsule, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);
                idMvtStockDetailCree = mvtStockDetailCapsule.Id;

                mvtStockDetailCapsule.ProduitId = capsuleId;
                if (capsule.Volume.HasValue)
                    mvtStockDetailCapsule.Centilisation = capsule.Volume.Value;
                // Capsule rows always carry no fiscal state, suspended duty and a count unit,
                // whatever the line's product.
                mvtStockDetailCapsule.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                mvtStockDetailCapsule.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    mvtStockDetailCapsule.Quantite = -quantite;
                else
                    mvtStockDetailCapsule.Quantite = quantite;
                mvtStockDetailCapsule.UniteStockId = StockCst.UniteStockCode.Quantite;
                // A price is set only when the capsule is the line's own product, so an attached
                // capsule never carries the product's price. Depot transfers price the entry row
                // only; other documents use the HT unit price as is, without spreading the
                // discount.
                if (GuidHelper.IsEqual(capsuleId, docDetailATransformer.Produit.Id))
                {
                    // Mettre le prix d'achat de l'article uniquement pour la ligne article
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                    {
                        if (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal))
                            mvtStockDetailCapsule.PrixUnitaire = Convert.ToDouble(docDetailATransformer.PrixUnitaireHT);
                    }
                    else
                        mvtStockDetailCapsule.PrixUnitaire = Convert.ToDouble(docDetailATransformer.PrixUnitaireHT);
                }

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetailCapsule);
            }
        }

        /// <summary>
        /// Writes a packaging, pallet or conditioning row counted in units, with no fiscal state,
        /// suspended duty and NSync. It returns no id, so these rows never become parents.
        /// </summary>
        private static void CreerMvtStockDetailEmbPalCond(MvtStock mvtStockARenvoyer, string sensMvtStock, System.Nullable<Guid> parentMvtStockDetailId, System.Guid produitId, double quantite,
            Document docATransformer, DocDetail docDetailATransformer)
        {
            MvtStockDetail mvtStockDetail = new MvtStockDetail();

            RenseignerMvtStockDetailCommun(mvtStockDetail, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);

            // Détail ligne de document d'origine
            mvtStockDetail.ProduitId = produitId;
            // La synchro est gérée au niveau du produit condi !
            mvtStockDetail.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;

            // si c'est un avoir ou une reprise , il fait sortir le stock
            if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                mvtStockDetail.Quantite = -quantite;
            else
                mvtStockDetail.Quantite = quantite;
            mvtStockDetail.UniteStockId = StockCst.UniteStockCode.Quantite;

            mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;

            mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
        }

        /// <summary>
        /// Packaging rows need four things: the stock setting EmbalStockSaisieDoc must be on, the
        /// packaging must be found, it must have a stock unit, and it must be either moved by a
        /// depot transfer or not consigned.
        /// </summary>
        private static void CreerMvtStockDetailEmbal(MvtStock mvtStockARenvoyer, string sensMvtStock, System.Nullable<Guid> parentMvtStockDetailId,
            Document docATransformer, DocDetail docDetailATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            if (fournisseurDonnees.ParamStock.EmbalStockSaisieDoc)
            {
                Emballage emballage = fournisseurDonnees.EmballageUtilise(docDetailATransformer.EmballageId);
                if (emballage != null)
                {
                    if (!String.IsNullOrEmpty(emballage.UniteStockId))
                    {
                        // The quantity is the line's parcel count, so NbColis must have a value
                        // here. For example, 10 parcels give a packaging row of 10 units, or -10
                        // on an inverse document.
                        if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) || !emballage.AConsigner)
                            CreerMvtStockDetailEmbPalCond(mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId,
                                docDetailATransformer.EmballageId.Value, docDetailATransformer.NbColis.Value,
                                docATransformer, docDetailATransformer);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Tells CreerMvtStockDetailCapsule how to treat the row. LigneArticleCapsule is a line
        /// whose product is the capsule and is always written. LigneProduitSousCrd is the capsule
        /// attached to a product line and is written only when the stock setting allows it.
        /// </summary>
        internal enum TypeEcritureLigneCapsule
        {
            LigneArticleCapsule,
            LigneProduitSousCrd
        }
    }
}
