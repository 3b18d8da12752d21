using System.Collections.Generic;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using IPReporting = Lanlavik.Reporting;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ImpressionExpeditionArticleAssocie : ImpressionExpedition
    {
        private Guid _expeditionId;

        /// <summary>
        /// Constructeur
        /// </summary>
		public ImpressionExpeditionArticleAssocie(Guid expeditionId, ObjectContext context)
        {
            _expeditionId = expeditionId;

            this.SetContext(context);
        }

        /// <summary>
        /// Permet de constuire toutes les lignes
        ///  de colis composes d'une expedition issu  des IPReporting.Data.ReportDescription.Iteration
        /// </summary>
        /// <param name="iterations">Iteration servant de source</param>
        /// <param name="dtComposant">Table alimentée en sorite contenant toutes les lignes</param>
        /// <param name="documentId">Identifiant du document source</param>
		/// <param name="docDetailId">Identifiant du colis composé</param>
        /// <param name="br">Resultat du companmodele</param>
        private void AjouterLignesArticleComposant(IPReporting.Data.ReportDescription.Iteration iterations, DataTable dtComposant, Guid documentId, Guid docDetailId, BusinessResult br)
        {
            DocumentBase documentBase = null;
            BusinessResult resultat;
            //Composition de l'article du champ de tournée
            Produit produit;
            //Pour acceder a des informations générique produit
            Produit produitComposant;
            ProduitBase produitBase = null;
            //Enumere les champs à charger depuis la base de données
            var listeNomChampEnCours = new List<string>();

            //Recuperation des champs que l'on a coche, afin de les filler avc des données
            foreach (var field in iterations.Fields)
            {
                listeNomChampEnCours.Add(field.Name);
            }

            // ArtAss_Code is always requested even if the report did not tick it;
            // ConstruireTableArticleAssocie adds the matching column. The test ignores case, using
            // the current UI culture.
            if (listeNomChampEnCours.Find(c => c.ToUpper(CultureInfo.CurrentUICulture) == ExpArticleAssocieBaseRGChampReserve.ArtAss_Code.ToUpper(CultureInfo.CurrentUICulture)) == null)
            {
                listeNomChampEnCours.Add(ExpArticleAssocieBaseRGChampReserve.ArtAss_Code);
            }

            //Instanciation des elements necessaires au RGTransformation
            //
            //Instanciation d'une RGIteration Standard
            var iterationArticleAssocieGenerique = new ExpArticleAssocieBaseRGIteration(null);

            //Modification de la nomenclature des champs
            ModifierNomRGIterationArticlesAssocies(iterationArticleAssocieGenerique);

            //Construction des listes indépendantes des RGZones libre de produit caracterisqtiques
            var caracLListe = new List<RGChampBase>[9];
            caracLListe[0] = ConstruireArticleCaracLibre(1, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 1));
            caracLListe[1] = ConstruireArticleCaracLibre(2, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 2));
            caracLListe[2] = ConstruireArticleCaracLibre(3, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 3));
            caracLListe[3] = ConstruireArticleCaracLibre(4, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 4));
            caracLListe[4] = ConstruireArticleCaracLibre(5, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 5));
            caracLListe[5] = ConstruireArticleCaracLibre(6, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 6));
            caracLListe[6] = ConstruireArticleCaracLibre(7, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 7));
            caracLListe[7] = ConstruireArticleCaracLibre(8, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 8));
            caracLListe[8] = ConstruireArticleCaracLibre(9, iterationArticleAssocieGenerique.ChampsProduitCaracteristiqueLibreInterop(listeNomChampEnCours, 9));

            //Savoir si notre rapport affiche des informations de produit Caracteristique Libre
            bool caracLibre = ExisterChampProduitCarac(caracLListe);

            //Construction des listes indépendantes des RGZones libre de produit
            var zllist = new List<RGChampBase>[4];
            zllist[0] = iterationArticleAssocieGenerique.ChampsArticleZoneLibreListeInterop(listeNomChampEnCours, 1);
            zllist[1] = iterationArticleAssocieGenerique.ChampsArticleZoneLibreListeInterop(listeNomChampEnCours, 2);
            zllist[2] = iterationArticleAssocieGenerique.ChampsArticleZoneLibreListeInterop(listeNomChampEnCours, 3);
            zllist[3] = iterationArticleAssocieGenerique.ChampsArticleZoneLibreListeInterop(listeNomChampEnCours, 4);

            //Construction des listes pour les zones libres listes
            var tableTraductionZlList = new Dictionary<string, string>[4];
            ConstruireTableResultatArticleZllist(1, zllist[0], out tableTraductionZlList[0]);
            ConstruireTableResultatArticleZllist(2, zllist[1], out tableTraductionZlList[1]);
            ConstruireTableResultatArticleZllist(3, zllist[2], out tableTraductionZlList[2]);
            ConstruireTableResultatArticleZllist(4, zllist[3], out tableTraductionZlList[3]);

            //Savoir si notre rapport affiche des informations de ZoneLibreListe
            bool zoneLibreListe = ExisterChampZoneLibreListe(zllist);

            //Recuperations des listes indépendantes des RGChamp
            var champsArticle = iterationArticleAssocieGenerique.ChampsArticleInterop(listeNomChampEnCours);
            var champsProduit = iterationArticleAssocieGenerique.ChampsProduitInterop(listeNomChampEnCours);
            var champsCondi = iterationArticleAssocieGenerique.ChampCondiInterop(listeNomChampEnCours);
            var champsEmbal = iterationArticleAssocieGenerique.ChampEmbalInterop(listeNomChampEnCours);
            var champsFamPdt = iterationArticleAssocieGenerique.ChampFamPdt(listeNomChampEnCours);

            //Calcul des information à chargé
            var produitBaseChargement = DonnerProduitChargementEnum(champsArticle, zoneLibreListe, caracLibre);
            // Packaging and container loading start empty; AlimenterEnumereChargementProduit adds
            // flags only for columns the report asks for.
            var condiBaseChargement = ProduitBaseChargementEnum.AUCUN;
            var embalBaseChargement = ProduitBaseChargementEnum.AUCUN;

            //On alimente les Enumere qui manque
            AlimenterEnumereChargementProduit(champsArticle, champsProduit, champsCondi, champsEmbal,
                                              ref produitBaseChargement, ref condiBaseChargement, ref embalBaseChargement);

            //Usine a document
            //Un document est obligatoire, dans le cas contraire on ne peux pas parler d'article compose
            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(documentId))
            {
                //Recuperer le document
                documentBase = InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(
                    documentId, DocumentChargementEnum.AUCUN, DocumentDetailChargementEnum.ID | DocumentDetailChargementEnum.DOCUMENT_DETAIL_INFORMATION | DocumentDetailChargementEnum.PRODUIT, out resultat);
                br.Merge(resultat);
            }

            DocumentDetailBase ligneArticleCompose = null;
            DocumentDetailBase articleAssocieDocument = null;
            var lignesArticleAssocie = new List<DocumentDetailBase>();
            // Every later step checks br.IsSuccess, so the first failure merged into br stops
            // further lookups.
            if (br.IsSuccess && documentBase != null)
            {
                foreach (var ligne in documentBase.Lignes)
                {
                    if (GuidHelper.IsEqual(ligne.Id, docDetailId))
                    {
                        ligneArticleCompose = ligne;
                        // When the line's product cannot be found, produit stays null and the
                        // break below stops the scan after this line.
                        produit = InstanceFor<ProduitUIService>().DonnerElement(ligne.Produit.ProduitId, out resultat);
                        br.Merge(resultat);

                        if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(ligne.ArticlesAssocies))
                        {
                            foreach (var articleAssocie in ligne.ArticlesAssocies)
                            {
                                produitComposant = InstanceFor<ProduitUIService>().DonnerElement(articleAssocie.ProduitId, out resultat);
                                br.Merge(resultat);

                                // A component whose product is not found is left out of the list
                                // rather than stopping the loop.
                                if (br.IsSuccess && produitComposant != null)
                                {
                                    articleAssocieDocument = new DocumentDetailBase();
                                    articleAssocieDocument.Produit = new DocumentDetailStockProduit();
                                    articleAssocieDocument.DocumentDetailInformation = new DocumentDetailInformation();
                                    articleAssocieDocument.Produit.ProduitId = produitComposant.Id;
                                    articleAssocieDocument.DocumentDetailInformation.QtParColis = articleAssocie.Quantite;
                                    articleAssocieDocument.DocumentDetailInformation.NbColis = ligne.DocumentDetailInformation.NbColis;
                                    // Total quantity is the per-parcel quantity times the parcel
                                    // count of the composite line, e.g. 6 per parcel and 10
                                    // parcels give 60.
                                    articleAssocieDocument.DocumentDetailInformation.Quantite = articleAssocie.Quantite * ligne.DocumentDetailInformation.NbColis;
                                    // Components carry the unit prices of the composite line, not
                                    // their own.
                                    articleAssocieDocument.DocumentDetailInformation.PrixUnitaireHT = ligne.DocumentDetailInformation.PrixUnitaireHT;
                                    articleAssocieDocument.DocumentDetailInformation.PrixUnitaireTTC = ligne.DocumentDetailInformation.PrixUnitaireTTC;
                                    articleAssocieDocument.Produit.LotId = articleAssocie.LotId;
                                    articleAssocieDocument.ArticlesAssocies = new List<DocumentDetailArticleAssocie>();
                                    // The exit type is kept in a one-item associated article list
                                    // so the column filling can read it from the same place as for
                                    // real document lines.
                                    articleAssocieDocument.ArticlesAssocies.Add(new DocumentDetailArticleAssocie() { TypeSortie = articleAssocie.TypeSortie });
                                    lignesArticleAssocie.Add(articleAssocieDocument);
                                }
                            }
                        }
                        // Only a composite parcel line keeps the scan going: for any other product
                        // type the loop stops at the selected line, so later lines are never
                        // offered to AlimenterLigneArticleAssocies. For a composite parcel, the
                        // following lines whose parent line number matches are added as components
                        // too.
                        if (produit == null || produit.TypeProduitId != ProduitCst.TypeProduit.COLIS_COMPOSE)
                        {
                            break;
                        }
                        // The selected line itself is never passed to
                        // AlimenterLigneArticleAssocies; it is the parent, not a component.
                        continue;
                    }
                    // Until the selected line is found, ligneArticleCompose is null and the call
                    // does nothing, so only lines after the composite line can be taken as its
                    // components.
                    AlimenterLigneArticleAssocies(ligneArticleCompose, ligne, lignesArticleAssocie);
                }
            }

            if (br.IsSuccess)
            {
                //Boucle sur les lignes articles associes
                foreach (var ligneColisComp in lignesArticleAssocie)
                {
                    //On récupères le produit contenu dans l'article associé
                    produitBase = null;
                    produit = InstanceFor<ProduitUIService>().DonnerElement(ligneColisComp.Produit.ProduitId, out resultat);
                    br.Merge(resultat);

                    if (br.IsSuccess && produit != null)
                    {
                        //Information sur le produit contenu dans l'article associé
                        produitBase = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produit.Id, produitBaseChargement, out resultat);
                    }

                    //Action sur la ligne de l'article composant
                    //Notre detail dans la liste de ligne des articles assocoies
                    var ligneArticAssocie = dtComposant.NewRow();
                    // The row is added before it is filled, so a failed lookup still leaves one
                    // row per component, with only the columns that could be set.
                    dtComposant.Rows.Add(ligneArticAssocie);

                    //RG nommées ArticAss_
                    ExpArticleAssocieBaseRGTransformation.RenseignerColonnesInterop(ligneArticAssocie, listeNomChampEnCours, iterationArticleAssocieGenerique, ligneColisComp, produit, ligneArticleCompose.DocumentDetailInformation.NbColis);

                    //RG nommé Artic
                    if (!EnumerableHelper.IsNullOrEmpty(champsArticle))
                    {
                        ArticleBaseRGTransformation.RenseignerColonnesInterop(ligneArticAssocie, champsArticle, produitBase, Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.LangueDefaut);
                    }
                    //RG nommé Artic ou Artic_Emval
                    if (!EnumerableHelper.IsNullOrEmpty(champsProduit))
                    {
                        ProduitBaseRGTransformation.RenseignerColonnesInterop(ligneArticAssocie, champsProduit, produitBase);
                    }

                    //Renseigner les types de circulation
                    RenseignerTypeCirculation(ligneArticAssocie, listeNomChampEnCours, ligneColisComp);

                    //Renseigner les lignes des zones libres de l'article
                    RenseignerZoneLibreListe(1, zllist[0], produitBase, tableTraductionZlList[0], ligneArticAssocie);
                    RenseignerZoneLibreListe(2, zllist[1], produitBase, tableTraductionZlList[1], ligneArticAssocie);
                    RenseignerZoneLibreListe(3, zllist[2], produitBase, tableTraductionZlList[2], ligneArticAssocie);
                    RenseignerZoneLibreListe(4, zllist[3], produitBase, tableTraductionZlList[3], ligneArticAssocie);

                    //Renseigner les caractéristiques libres
                    RenseignerArticCaracLibre(1, caracLListe[0], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(2, caracLListe[1], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(3, caracLListe[2], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(4, caracLListe[3], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(5, caracLListe[4], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(6, caracLListe[5], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(7, caracLListe[6], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(8, caracLListe[7], produitBase, ligneArticAssocie);
                    RenseignerArticCaracLibre(9, caracLListe[8], produitBase, ligneArticAssocie);

                    //Alimentation du conditionnement
                    br.Merge(AlimenterColonnesInteropConditionnement(champsCondi, produit, condiBaseChargement, ligneArticAssocie));
                    //Alimentation du Emballage
                    br.Merge(AlimenterColonnesInteropEmballage(champsEmbal, produit, embalBaseChargement, ligneArticAssocie));
                    //Alimentation de la famille de produit si besoin.
                    br.Merge(AlimenterColonnesInteropFamille(champsFamPdt, produit, ligneArticAssocie));
                }
            }
        }

        //
        //Colonnes a renseigner
        //Type de circulation
        private static void RenseignerTypeCirculation(DataRow ligneColisComp, List<string> champsImpression, DocumentDetailBase documentDetail)
        {
            // The column is filled only when the report asks for it, and the name must match
            // exactly, case included.
            if (champsImpression.Contains("Artic_TypeCirculation"))
            {
                // A stock accounting movement type takes precedence over the product's tax status.
                if (documentDetail != null && documentDetail.DocumentDetailStockComptaMat != null &&
                    documentDetail.DocumentDetailStockComptaMat.TypeTitreMvtId != ParametreCst.TypeTitreMvtEnum.AUCUN)
                {
                    ligneColisComp["Artic_TypeCirculation"] = EnumHelper.GetResourceString(documentDetail.DocumentDetailStockComptaMat.TypeTitreMvtId);
                }
                else if (documentDetail != null && documentDetail.Produit != null)
                {
                    if (documentDetail.Produit.EtatFiscalId == ParametreCst.EtatFiscalLogeCode.SousCRD)
                    {
                        ligneColisComp["Artic_TypeCirculation"] = EnumHelper.GetResourceString(ParametreCst.ModeCirculation.SOUS_CRD);
                    }
                    else if (documentDetail.Produit.EtatFiscalId == ParametreCst.EtatFiscalLogeCode.Aucun)
                    {
                        // Lines with no tax status print as bulk; any other status leaves the
                        // column empty.
                        ligneColisComp["Artic_TypeCirculation"] = "VRAC";
                    }
                }
            }
        }

        /// <summary>
        /// Construire la table Article Associe
        /// </summary>
        /// <param name="iterations">Iteration servant de source</param>
        /// <param name="nomChampDocumentId">Nom du champ contenant document Id</param>
        /// <param name="nomChampDocDetailId">Nom du champ contenant docdetailId</param>
        /// <param name="br">resultat du companmodele</param>
        /// <returns></returns>
        public DataTable ConstruireTableArticleAssocie(IPReporting.Data.ReportDescription.Iteration iterations, string nomChampDocumentId, string nomChampDocDetailId, BusinessResult br)
        {
            // The using block disposes the DataTable on return, and the disposed table is what the
            // caller gets back.
            using (var tableEnSortie = new DataTable())
            {
                tableEnSortie.TableName = "COMPOSANTS_COLIS";
                // Invariant locale so decimal and date columns do not depend on the user's
                // culture.
                tableEnSortie.Locale = CultureInfo.InvariantCulture;

                DataColumn colonne;
                bool champCodeItArtAss = false;

                //Recuperer les champs Cochée  par l'utilisateur dans son BO.
                foreach (var chp in iterations.Fields)
                {
                    colonne = new DataColumn();
                    colonne.AllowDBNull = true;
                    colonne.ColumnName = chp.DataColumnName;
                    colonne.Caption = chp.DataColumnName;
                    switch (chp.FieldType)
                    {
                        case (IPReporting.ReportDescription.FieldType.String):
                            colonne.DataType = typeof (string);
                            break;

                        case (IPReporting.ReportDescription.FieldType.Decimal):
                            colonne.DataType = typeof (decimal);
                            break;

                        case (IPReporting.ReportDescription.FieldType.Datetime):
                            colonne.DataType = typeof (DateTime);
                            break;

                        case (IPReporting.ReportDescription.FieldType.Double):
                            colonne.DataType = typeof (double);
                            break;

                        case (IPReporting.ReportDescription.FieldType.Blob):
                            colonne.DataType = typeof (Stream);
                            break;

                        // Field types not handled here produce no column; their values are not
                        // filled.
                        default:
                            colonne = null;
                            break;
                    }
                    if (colonne != null)
                    {
                        tableEnSortie.Columns.Add(colonne);
                        if (colonne.ColumnName.ToUpper(CultureInfo.CurrentUICulture) == ExpArticleAssocieBaseRGChampReserve.ArtAss_Code.ToUpper(CultureInfo.CurrentUICulture))
                        {
                            //On a coché ArticAss_Code
                            champCodeItArtAss = true;
                        }
                    }
                }

                // Adds the ArtAss_Code column when the report did not select it, matching the name
                // forced into the field list in AjouterLignesArticleComposant.
                if (!champCodeItArtAss)
                {
                    colonne = new DataColumn();
                    colonne.AllowDBNull = true;
                    colonne.ColumnName = ExpArticleAssocieBaseRGChampReserve.ArtAss_Code;
                    colonne.Caption = colonne.ColumnName;
                    colonne.DataType = typeof (string);
                    tableEnSortie.Columns.Add(colonne);
                }

                //Liens entre les iterations:
                //On prends les information de l'iteration qui est notre source
                var documentId = Guid.Empty;
                Guid? docDetailId = null;
                if (iterations.ParentIteration != null && iterations.ParentIteration.DataSource != null)
                {
                    //
                    //Recuperation des colonnes necessaire pour DocumentId et DocDetailId
                    for (int colonneIterationSource = 0; colonneIterationSource < iterations.ParentIteration.DataSource.FieldCount; colonneIterationSource++)
                    {
                        if (iterations.ParentIteration.DataSource.GetName(colonneIterationSource) == nomChampDocumentId)
                        {
                            // The cast assumes the parent source holds a Guid in this column; a
                            // DBNull or another type throws.
                            documentId = (Guid)iterations.ParentIteration.DataSource.GetValue(colonneIterationSource);
                        }

                        // An empty or null detail id is skipped, so docDetailId stays null and no
                        // rows are built.
                        if (iterations.ParentIteration.DataSource.GetName(colonneIterationSource) == nomChampDocDetailId &&
                            !string.IsNullOrEmpty(Convert.ToString(iterations.ParentIteration.DataSource.GetValue(colonneIterationSource), CultureInfo.InvariantCulture)))
                        {
                            docDetailId = (Guid)iterations.ParentIteration.DataSource.GetValue(colonneIterationSource);
                        }
                    }
                }

                // Without a composite line id the table is returned with its columns but no rows.
                if (!GuidHelper.IsNullOrEmpty(docDetailId))
                {
                    //Remplir la table en sortie
                    AjouterLignesArticleComposant(iterations, tableEnSortie, documentId, docDetailId.Value, br);
                }
                return tableEnSortie;
            }
        }

        #region ImpressionExpedition

        /// <summary>
        /// abstraite dans la classe mere declarée pour les besoins des autres impressions
        /// </summary>
        protected override Guid DonnerExpeditionId()
        {
            return _expeditionId;
        }

        /// <summary>
        /// Abstraite dans la classe mere assure l'affichage dans l'ordre d'insertion des lignes.
        /// </summary>
        protected override List<Guid> DonnerOrdreTriDocumentId()
        {
            // Null means no sort order: lines print in insertion order.
            return null;
        }

        #endregion ImpressionExpedition

        //Pour chacunes des listes de reserve on renomme les colonnes.
        #region Nomenclature Impression Article Associé

        /// <summary>
        /// Permet de modifier les noms de Colonne des Iterations des articles associés
        /// Propre aux nomenclatures et outils DAO
        /// </summary>
        /// <param name="iterationArticleAssocieGenerique">IterationArticleAssocieGenerique envers laquelle on applique les modification.</param>
        private static void ModifierNomRGIterationArticlesAssocies(ExpArticleAssocieBaseRGIteration iterationArticleAssocieGenerique)
        {
            //Nom des Champs Generiques (Article Associé)
            iterationArticleAssocieGenerique.ModifierNomRG(ExpArticleAssocieBaseRGChampCst.Code, ExpArticleAssocieBaseRGChampReserve.ArtAss_Code);
            // These names must match the column names the report layout uses, or the columns stay
            // empty.
            iterationArticleAssocieGenerique.ModifierNomRG(ExpArticleAssocieBaseRGChampCst.Quantite, "ArtAss_Qte");
            iterationArticleAssocieGenerique.ModifierNomRG(ExpArticleAssocieBaseRGChampCst.Sortie, "Artic_Sortie");
            iterationArticleAssocieGenerique.ModifierNomRG(ExpArticleAssocieBaseRGChampCst.PrixUnitaireHT, "ArtAss_MtHt");
            iterationArticleAssocieGenerique.ModifierNomRG(ExpArticleAssocieBaseRGChampCst.PrixUnitaireTTC, "ArtAss_MtTtc");

            //Nom des Champs Generiques (Article)
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRGZlListe("Artic_ZlList");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRGZlAlpha("Artic_ZlAlpha");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRGZlNum("Artic_ZlNum");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRGZlDate("Artic_ZlDate");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.DescriptionDetaillee, "Artic_Description_Detaillee");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.Description, "Artic_Description");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.GTIN, "Artic_GTIN");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImageReelle, "Artic_Image_Reelle");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImageMoyenne, "Artic_Image_Moyenne");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.ImagePetite, "Artic_Image_Vignette");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.Conseil, "Artic_Conseil");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.LibLong, "Artic_LibLong");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.NomUE, "Artic_NomUE");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.PoidsNet, "Artic_PdNet");
            // Dynamic weight and volume are given ArtAss_ names, unlike the other article fields,
            // which use Artic_.
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.PoidsNetDynamique, "ArtAss_PdUni");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.VolumeDynamique, "ArtAss_VolUni");
            iterationArticleAssocieGenerique.IterationArticle.ModifierNomRG(ArticleBaseRGChampCst.TypeCirculation, "Artic_TypeCirculation");

            //Nom des champs (Produit)
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRGCaracteristiques("Artic_Car");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.CodeAbrege, "Artic_Codab");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.CodeBarre, "Artic_CodeBarre");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Tare, "Artic_Tare");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Degre, "Artic_Degre");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "ArtAss_LibCourt");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.TypeProduitParadox, "Artic_Type");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.StructureON, "Artic_Struc");
            iterationArticleAssocieGenerique.IterationProduit.ModifierNomRG(ProduitBaseRGChampCst.Millesime, "Artic_Millesime");

            //Nom des champs (Produit Condi)
            iterationArticleAssocieGenerique.IterationCondi.ModifierNomRG(ProduitBaseRGChampCst.Code, "Artic_CondiCode");
            iterationArticleAssocieGenerique.IterationCondi.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Artic_LibCondi");
            iterationArticleAssocieGenerique.IterationCondi.ModifierNomRG(ProduitBaseRGChampCst.Volume, "Artic_CondiVolume");

            //Nom des champs (Produit Embal)
            iterationArticleAssocieGenerique.IterationEmbal.ModifierNomRG(ProduitBaseRGChampCst.Code, "Artic_EmbalCode");
            iterationArticleAssocieGenerique.IterationEmbal.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "Artic_EmbalLib");
            iterationArticleAssocieGenerique.IterationEmbal.ModifierNomRG(ProduitBaseRGChampCst.QuantiteColis, "Artic_EmbalQte");

            //Nom des champs ZoneLibres
            iterationArticleAssocieGenerique.IterationArticleZoneLibreListe(1).ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib1");
            iterationArticleAssocieGenerique.IterationArticleZoneLibreListe(2).ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib2");
            iterationArticleAssocieGenerique.IterationArticleZoneLibreListe(3).ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib3");
            iterationArticleAssocieGenerique.IterationArticleZoneLibreListe(4).ModifierNomRG(ArticleZoneLibreListeBaseRGChampCst.Libelle, "Artic_ZlListLib4");

            iterationArticleAssocieGenerique.IterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.Code, "Famar_Code");
            iterationArticleAssocieGenerique.IterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.LibelleCourt, "Famar_Lib");
            //Pour champ Vinalcool
            iterationArticleAssocieGenerique.IterationFamPdt.ModifierNomRG(FamPdtBaseRGChampCst.ArticleVinAlc, "Artic_VinAlc");
        }

        #endregion Nomenclature Impression Article Associé

        /// <summary>
        /// Permet de savoir si une ligne document détail est un article associé a notre article composé
        /// relatif à l'expedition.
        /// </summary>
        /// <param name="ligneArticleCompose">Ligne de notre article composé</param>
        /// <param name="ligne">Ligne à analyser du point de vue ArticleAssocie</param>
        /// <param name="lignesArticleAssocie">Collection statique des Article Associé de notre article composé</param>
        private static void AlimenterLigneArticleAssocies(DocumentDetailBase ligneArticleCompose, DocumentDetailBase ligne,
            List<DocumentDetailBase> lignesArticleAssocie)
        {
            if (ligneArticleCompose != null)
            {
                // Only lines with a parent line number can be components; the number must equal
                // the composite line's number.
                if (ligne.DocumentDetailInformation.NrLigneParent.HasValue)
                {
                    if (ligne.DocumentDetailInformation.NrLigneParent.Value == ligneArticleCompose.NrLigne)
                    {
                        lignesArticleAssocie.Add(ligne);
                    }
                }
            }
        }

        //On surcharge certaines methodes afin de construire 
        //la ligne depuis les produit composes
        #region SurchargeDeMethodesPourColonnesInterop

        /// <summary>
        /// Permet d'initialiser le spécifique à iterationArticleAssocie pour notre iteration de conditionnement.
        /// </summary>
        /// <param name="listeChampCondi">Liste des champs actifs</param>
        /// <param name="produit">Produit article Associé</param>
        /// <param name="condiBaseChargement">Le Chargement Interop</param>
        /// <param name="ligneColisComp">La ligne à alimenter</param>
        private BusinessResult AlimenterColonnesInteropConditionnement(List<RGChampBase> listeChampCondi, Produit produit,
            ProduitBaseChargementEnum condiBaseChargement, DataRow ligneColisComp)
        {
            var resultat = new BusinessResult();

            // Nothing is loaded unless the report asks for packaging columns and the product has a
            // packaging id; otherwise an empty successful result is returned.
            if (!EnumerableHelper.IsNullOrEmpty(listeChampCondi) && produit != null && !GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
            {
                //On acceède a la liste des information de produit concernant l'article Associé cette fois
                BusinessResult resultatCondi;
                ProduitBase condiProduitbase = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produit.CondiProduitId.Value,
                                                                                                                   condiBaseChargement, out resultatCondi);
                resultat.Merge(resultatCondi);
                if (resultat.IsSuccess && condiProduitbase != null)
                {
                    //
                    //On rappelle la methode statique issu de RGTransformation Abstraite pour le conditionnement
                    ProduitBaseRGTransformation.RenseignerColonnesInterop(ligneColisComp, listeChampCondi, condiProduitbase);
                }
            }
            return resultat;
        }

        /// <summary>
        /// Permet d'initialiser le spécifique à iterationArticleAssocie pour notre iteration d'embalage.
        /// </summary>
        /// <param name="listeChampEmbal">Liste des champs actifs</param>
        /// <param name="produit">Produit article Associé</param>
        /// <param name="embalBaseChargement">Le Chargement Interop</param>
        /// <param name="ligneColisComp">La ligne à alimenter</param>
        private BusinessResult AlimenterColonnesInteropEmballage(List<RGChampBase> listeChampEmbal, Produit produit,
            ProduitBaseChargementEnum embalBaseChargement, DataRow ligneColisComp)
        {
            var resultat = new BusinessResult();

            // Same rule as for packaging: container columns and a container id are both needed.
            if (!EnumerableHelper.IsNullOrEmpty(listeChampEmbal) && produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
            {
                //On acceède a la liste des information de produit concernant l'article Associé cette fois
                BusinessResult resultatEmballage;
                ProduitBase emballageProduitbase = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produit.EmballageId.Value,
                                                                                                                   embalBaseChargement, out resultatEmballage);
                resultat.Merge(resultatEmballage);
                if (resultat.IsSuccess && emballageProduitbase != null)
                {
                    //
                    //On rappelle la methode statique issu de RGTransformation Abstraite pour l'emballage
                    ProduitBaseRGTransformation.RenseignerColonnesInterop(ligneColisComp, listeChampEmbal, emballageProduitbase);
                }
            }
            return resultat;
        }

        /// <summary>
        /// Permet d'initialiser le spécifique à iterationArticleAssocie pour famille produit.
        /// </summary>
        /// <param name="listeChampFamPdt">Liste des champs actifs</param>
        /// <param name="produit">Produit article Associé</param>
        /// <param name="ligneColisComp">La ligne à alimenter</param>
        private BusinessResult AlimenterColonnesInteropFamille(List<RGChampBase> listeChampFamPdt, Produit produit, DataRow ligneColisComp)
        {
            var resultat = new BusinessResult();

            // The product family is loaded only when family columns are requested and the product
            // has a family id.
            if (!EnumerableHelper.IsNullOrEmpty(listeChampFamPdt) && produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
            {
                BusinessResult resultatFamille;
                FamArt famPdt = InstanceFor<FamArtUIService>().DonnerElement(produit.FamPdtId.Value, out resultatFamille);
                resultat.Merge(resultatFamille);
                if (resultat.IsSuccess && famPdt != null)
                {
                    FamPdtBaseRGTransformation.RenseignerColonnesInterop(ligneColisComp, listeChampFamPdt, famPdt);
                }
            }
            return resultat;
        }

        #endregion SurchargeDeMethodesPourColonnesInterop

        #region surcharge de methodes pour Chargement de produit

        /// <summary>
        /// Permet d'alimenter les enumere responsables de la recuperation des informations dans les objet PBI et produit passé en parametre.
        /// </summary>
        /// <param name="listeChampArtic">Liste des champs d'article</param>
        /// <param name="listeChampProduit">Liste des champs de produit</param>
        /// <param name="listeChampCondi">Liste des champs de condi</param>
        /// <param name="listeChampEmbal">Liste des champs de emball</param>
        /// <param name="produitBaseChargement">Les Enums spécifiques à alimenter pour un produit</param>
        /// <param name="condiBaseChargement">Les Enums spécifiques à alimenter pour un conditionnement</param>
        /// <param name="embalBaseChargement">Les Enums spécifiques à alimenter pour un Embalage</param>
        private static void AlimenterEnumereChargementProduit(List<RGChampBase> listeChampArtic,
            List<RGChampBase> listeChampProduit, List<RGChampBase> listeChampCondi, List<RGChampBase> listeChampEmbal,
            ref ProduitBaseChargementEnum produitBaseChargement, ref ProduitBaseChargementEnum condiBaseChargement,
            ref ProduitBaseChargementEnum embalBaseChargement)
        {
            if (listeChampArtic != null && listeChampArtic.Count > 0)
            {
                // Flags are combined with OR, so each column group adds what it needs without
                // clearing the others.
                produitBaseChargement |= ArticleBaseRGTransformation.ChargementEnum(listeChampArtic);
            }
            if (listeChampProduit != null && listeChampProduit.Count > 0)
            {
                produitBaseChargement |= ProduitBaseRGTransformation.ChargementEnum(listeChampProduit);
            }
            if (listeChampCondi != null && listeChampCondi.Count > 0)
            {
                condiBaseChargement |= ProduitBaseRGTransformation.ChargementEnum(listeChampCondi);
                // Packaging columns also need the product loaded with its packaging flag, because
                // the packaging id is read from it.
                produitBaseChargement |= ProduitBaseChargementEnum.CONDI;
            }
            if (listeChampEmbal != null && listeChampEmbal.Count > 0)
            {
                embalBaseChargement |= ProduitBaseRGTransformation.ChargementEnum(listeChampEmbal);
                // Container columns use the same CONDI flag on the product, so both branches set
                // it.
                produitBaseChargement |= ProduitBaseChargementEnum.CONDI;
            }
        }

        #endregion surcharge de methodes pour Chargement de produit
    }
}
