/*
 * Prints the packing proposal for one shipment through the reporting engine. Imprimer stores the
 * shipment id and the document sort order, loads the shared header values and picks the form code
 * and number of copies from the shipment parameters. It opens the print-choice dialog unless the
 * caller passes in the settings of a grouped print, then renders through a DocumentRender. During
 * rendering the request behaviour raises three handlers here: one loads the form layout, one fills
 * the ZZ header fields and one builds a DataTable for each named iteration. Errors from every call
 * pile up in GlobalBr, and most steps stop or return null once it has failed. The public lookup
 * methods are called back by the row transformation helpers while the main table is filled, and
 * the address lookups are cached per document id for the life of the object.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Lanlavik.Windows;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Reporting;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Reporting.Data.ReportDescription;
    using Lanlavik.Reporting.Rendering;
    using Lanlavik.ServiceModel;
    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using System.IO;
    using Lanlavik.ComponentModel;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.CFGIP.General.Tiers.Interop;

    /// <summary>
    /// Impression de la proposition de colisage.
    /// </summary>
    public partial class ImpressionPropositionColisage : ImpressionExpedition, IDocenBaseRGTransformationComplement, IDocliBaseRGTransformationLibelle, IDocenBaseRGTransformationFournisseurDonnees
    {
        #region Champs privés

        /// <summary>
        /// Identifiant de l'expédition.
        /// </summary>
        private Guid _expeditionId;

        /// <summary>
        /// Liste des identifiants supplémentaires pour le tri.
        /// </summary>
        private List<Guid> _ordreTriDocumentId;

        /// <summary>
        /// Dictionnaire du document facturation.
        /// </summary>
        private Dictionary<Guid, Adresse> _docenFac = null;

        /// <summary>
        /// Dictionnaire du document livraison.
        /// </summary>
        private Dictionary<Guid, Adresse> _docenLiv = null;

        #endregion
        #region Méthodes protégées

        /// <summary>
        /// Code forme pour l'impression des expéditions
        /// </summary>
        protected string CodeFormExpedition(ParamExped paramExped)
        {
            // A non-empty form code in the shipment parameters wins as it is, without checking
            // that such a form exists; a null parameter object or an empty code falls through to
            // the list lookup below.
            if (paramExped != null && !String.IsNullOrEmpty(paramExped.ImpPropColFormCode))
            {
                return paramExped.ImpPropColFormCode;
            }
            BusinessResult br;
            // Fallback: asks for every form of the packing-proposal type and merges the call's
            // result into the shared GlobalBr.
            IEnumerable<FormImpression> formImprs = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPPropositionColisage, out br);
            GlobalBr.Merge(br);
            // The test reads the accumulated GlobalBr and not just this call's result, so an
            // earlier failure anywhere in the print also yields null here even when forms exist.
            if (GlobalBr.IsSuccess && formImprs.ToList().Count > 0)
            {
                // Example: with no code in the parameters and forms [A, B] returned, the code of A
                // is used; the order is whatever the service returns.
                return formImprs.ToList()[0].FormImpressionId;
            }
            // Null is reached when there is no form of this type or GlobalBr has failed; Imprimer
            // puts it into CodeForme as is.
            return null;
        }

        /// <summary>
        /// Récupère le nom de l'imprimante en fonction de la forme récupérée via les paramètres expédition
        /// </summary>
        /// <param name="paramExped">Paramètre expédition</param>
        protected string NomImprimanteFormExpedition(ParamExped paramExped)
        {
            // Queries the same form list as CodeFormExpedition on every call, and Imprimer can
            // call it twice per print.
            BusinessResult br;
            IEnumerable<FormImpression> formImprs = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPPropositionColisage, out br);
            GlobalBr.Merge(br);
            if (GlobalBr.IsSuccess && formImprs.ToList().Count > 0)
            {
                if (paramExped != null)
                {
                    // The configured form code is matched without regard to case, so a parameter
                    // code "pc1" finds the form "PC1".
                    FormImpression formImprsParamExped = formImprs.FirstOrDefault(f => String.Compare(f.FormImpressionId, paramExped.ImpPropColFormCode, StringComparison.OrdinalIgnoreCase) == 0);
                    if (formImprsParamExped != null)
                    {
                        return formImprsParamExped.Imprimante;
                    }
                    // When the configured code matches no form, including when it is empty, the
                    // printer of the first form in the list is used instead.
                    return formImprs.ToList()[0].Imprimante;
                }
                // With no parameter object at all, the first form's printer is also the result.
                return formImprs.ToList()[0].Imprimante;
            }
            // Null when the list is empty or GlobalBr has failed, so a caller comparing it to a
            // printer name sees a mismatch.
            return null;
        }

        #endregion
        #region Imprimer

        /// <summary>
        /// Imprime les propositions de colisage.
        /// </summary>
        /// <param name="expeditionId">Identifiant de l'expédition.</param>
        /// <param name="ordreTriDocumentId">Liste des id des documents pour l'ordre du tri.</param>
        /// <param name="infoRetourGroupee">Infos retour groupée.</param>
        /// <param name="estImpressionGroupee">Est-ce une impression groupée.</param>
        /// <param name="br">Business result.</param>
        /// <returns>Descripteur des infos de retour.</returns>
        public RetourImpressionExpedition Imprimer(Guid expeditionId, List<Guid> ordreTriDocumentId, ReportGInfoRetour infoRetourGroupee, bool estImpressionGroupee, out BusinessResult br)
        {
            // EstImpressionCorrect stays at its default unless a render to a destination other
            // than preview takes place below.
            var retour = new RetourImpressionExpedition();
            string oldImprimante;
            // An empty oldFichier means the file name was not changed and must not be restored at
            // the end.
            string oldFichier = string.Empty;
            // Both ids must be set before anything else, because DonnerExpeditionId,
            // DonnerOrdreTriDocumentId and the render handlers read these fields later.
            this._expeditionId = expeditionId;
            this._ordreTriDocumentId = ordreTriDocumentId;
            // ChampsUniques is loaded once per print and later read by the header-field handler
            // for weights, counts, volume and instructions.
            this.ChampsUniques = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(this.DonnerExpeditionId(), this._ordreTriDocumentId, out br);
            GlobalBr.Merge(br);
            BusinessResult brAppel;
            var choixImpression = new ReportGChoixImpression();

            choixImpression.TypeForme = CommonCst.TypForm.TypFormEXPPropositionColisage;

            // If loading the parameters fails, CodeForme and NbExemplaires keep their defaults and
            // the dialog below is skipped, because every later step tests GlobalBr.
            ParamExped paramExped = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out brAppel);
            GlobalBr.Merge(brAppel);
            if (GlobalBr.IsSuccess)
            {
                choixImpression.CodeForme = this.CodeFormExpedition(paramExped);
                // Reached only after a successful load, so the parameter object is read directly
                // here.
                choixImpression.NbExemplaires = paramExped.ImpPropColNb;
                // In a grouped print the form code and copy count are locked in the dialog; this
                // only has an effect when the dialog is actually opened, i.e. for the first print
                // of a group.
                if (estImpressionGroupee)
                {
                    choixImpression.EstCodeFormeDesactive = true;
                    choixImpression.EstNbExemplaireDesactive = true;
                }
            }
            // The dialog opens only when no shared settings were passed in; its result is also
            // copied into the local infoRetourGroupee, so the next block assigns the same object
            // back.
            if (GlobalBr.IsSuccess && infoRetourGroupee == null)
            {
                this.InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(choixImpression, out brAppel);
                infoRetourGroupee = this.InfoRetour;
                GlobalBr.Merge(brAppel);

                // For a file destination the file name gets the form type as a prefix, e.g.
                // "rapport" becomes the TypForm value followed by "_rapport"; the user's name is
                // kept so it can be restored before returning.
                if (this.InfoRetour.Destination == ReportGInfoRetourDestination.File)
                {
                    oldFichier = this.InfoRetour.NomFichier;
                    this.InfoRetour.NomFichier = choixImpression.TypeForme + "_" + this.InfoRetour.NomFichier;
                }
            }
            // Reuses the caller's settings so every print of a group goes to the same destination
            // without asking again.
            if (GlobalBr.IsSuccess && infoRetourGroupee != null)
            {
                this.InfoRetour = infoRetourGroupee;
            }
            // No settings at all, for example because the parameters failed to load and the dialog
            // never opened: returns an empty result carrying the accumulated errors.
            if (this.InfoRetour == null)
            {
                br = new BusinessResult();
                br.Merge(this.GlobalBr);
                return retour;
            }
            // Saved so the printer override below is undone before the settings are handed back to
            // the caller.
            oldImprimante = this.InfoRetour.NomImprimante;
            //si la forme choisie (avec code formulaire) n'est pas par défaut alors 
            //InfosRetour.NomImprimante doit contenir l'imprimante (du sous fichier .rmf)
            if ((String.Compare(this.InfoRetour.NomImprimante, NomImprimanteFormExpedition(paramExped),StringComparison.OrdinalIgnoreCase) != 0) 
                & estImpressionGroupee)
            {
                // The printer of the parameter form, or of the first form, replaces the chosen
                // printer for this render only; it is reset from oldImprimante at the end.
                this.InfoRetour.NomImprimante = NomImprimanteFormExpedition(paramExped);
            }
            // Renders only if nothing has failed, the user did not cancel and a form code is set;
            // otherwise the result is returned with EstImpressionCorrect left false.
            if (GlobalBr.IsSuccess && !this.InfoRetour.Abandon && !string.IsNullOrEmpty(this.InfoRetour.CodeForm))
            {
                var crInc = new ImpressionGestionComChampUniqueRG();
                // The edition date is taken from the local clock at render time, and the company
                // id comes from the domain information.
                crInc.DtEdition = DateTime.Now;
                crInc.SocieteId = this.InfosDomaine.SocieteId;
                this.RenseignerInfoBase(crInc);
                // The three handlers wired here are the only way this code gives the renderer its
                // layout, header values and row data; the render object is disposed as soon as the
                // print call returns.
                using (var documentRender = new DocumentRender())
                {
                    var requestBehavior = new DataSourceRequestBehavior();
                    requestBehavior.NeedReport += this.RequestBehavior_NeedReport;
                    requestBehavior.NeedUniqueFieldsData += this.RequestBehavior_NeedUniqueFieldsData;
                    requestBehavior.NeedIterationData += this.RequestBehavior_NeedIterationData;
                    documentRender.RequestBehaviors.Add(requestBehavior);

                    //Local impression
                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(documentRender, this.InfoRetour, out brAppel);
                }
                GlobalBr.Merge(brAppel);
                // A preview is not counted as a completed print; printer and file destinations
                // are, once rendering has been attempted.
                if (this.InfoRetour.Destination != ReportGInfoRetourDestination.Preview)
                {
                    retour.EstImpressionCorrect = true;
                }
            }

            // A new result is built from GlobalBr so the caller gets every error gathered during
            // the print and its callbacks, not only the last call's.
            br = new BusinessResult();
            br.Merge(this.GlobalBr);
            // Restoring the printer and the file name leaves the returned settings as chosen in
            // the dialog, so the next print of a group does not inherit this print's prefix or
            // override.
            this.InfoRetour.NomImprimante = oldImprimante;
            if (!String.IsNullOrEmpty(oldFichier))
            {
                this.InfoRetour.NomFichier = oldFichier;
            }
            retour.InfoRetour = this.InfoRetour;
            return retour;
        }
        #endregion

        /// <summary>
        /// Créer une table récap articles associés.
        /// </summary>
        /// <param name="iterations">Liste des colonnes attendues.</param>
        /// <returns>Talbeau des articles associés.</returns>
        private DataTable ConstruireTableArticleAssocie(Iteration iterations)
        {
            // The associated-articles table is built by a helper that is disposed after use; it is
            // given the column names of the document id and the document line id, and it reports
            // errors into GlobalBr.
            using (ImpressionExpeditionArticleAssocie arti = new ImpressionExpeditionArticleAssocie(
                DonnerExpeditionId(), Context))
            {
                return arti.ConstruireTableArticleAssocie(iterations,
                PropositionColisageRGChampReserve.PropColisageDocumentId,
                PropositionColisageRGChampReserve.PropColisageDocDetailId, GlobalBr);
            }
        }

        /// <summary>
        /// Créer une table récap palette.
        /// </summary>
        /// <param name="iterations">Liste des colonnes attendues.</param>
        /// <returns>Talbeau des palettes.</returns>
        private DataTable ConstruireTableRecapPalette(Iteration iterations)
        {
            // The pallet summary table is built by a helper for the current shipment, with errors
            // merged into GlobalBr.
            ImpressionExpeditionRecapPalette impPal = new ImpressionExpeditionRecapPalette(Context);
            return impPal.ConstruireTableRecapPalette(iterations, DonnerExpeditionId(), GlobalBr);
        }


        /// <summary>
        /// Contruire la table résultat.
        /// </summary>
        /// <param name="iterations">Liste des colonnes attendues.</param>
        /// <returns>Talbeau des propositions de colisage.</returns>
        private DataTable ContruireTableResultat(Iteration iterations)
        {
            DataTable res;
            // The default language of the dossier is used for every translated article label
            // written into the rows.
            string langInfo = InfosDossierUIContext.DefaultContext.LangueDefaut;
            bool estLibarLib = false;
            List<string> listeChampsDemandes = new List<string>();

            // Starts from the exact field names the report layout asks for; every extra column
            // needed for labels, sorting or the package number is appended to this list.
            foreach (Field fld in iterations.Fields)
            {
                listeChampsDemandes.Add(fld.Name);
            }

            // Compared in upper case with the invariant culture; when the line label is asked for,
            // the article label field is also requested from the service if the layout did not ask
            // for it.
            if (listeChampsDemandes.Find(c => c.ToUpper(CultureInfo.InvariantCulture)
                == PropositionColisageRGChampReserve.LibarLib.ToUpper(CultureInfo.InvariantCulture)) != null)
            {
                estLibarLib = true;
                if (listeChampsDemandes.Find(c => c.ToUpper(CultureInfo.InvariantCulture)
                    == PropositionColisageRGChampReserve.ArticleLibarLib.ToUpper(CultureInfo.InvariantCulture)) == null)
                {
                    listeChampsDemandes.Add(PropositionColisageRGChampReserve.ArticleLibarLib);
                }
            }
            // Each sort field of the layout is added to the requested list, so the columns used by
            // the sort below exist in the loaded table.
            if (iterations.SortDescriptions != null)
            {
                foreach (var item in iterations.SortDescriptions)
                {
                    if (listeChampsDemandes.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == item.FieldName) == null)
                    {
                        listeChampsDemandes.Add(item.FieldName);
                    }
                }
            }
            // The document sort pseudo-field needs the document type, number and company columns,
            // because the sort below expands it into those three.
            if (listeChampsDemandes.Find(c => c.ToUpper(CultureInfo.InvariantCulture)
                == PropositionColisageRGChampReserve.PropColisageTriDocument.ToUpper(CultureInfo.InvariantCulture)) != null)
            {
                if (!listeChampsDemandes.Contains("Docen_TypDoc")) 
                {
                    listeChampsDemandes.Add("Docen_TypDoc");
                }
                if (!listeChampsDemandes.Contains("Docen_Nr"))
                {
                    listeChampsDemandes.Add("Docen_Nr");
                }
                if (!listeChampsDemandes.Contains("Docen_Socie"))
                {
                    listeChampsDemandes.Add("Docen_Socie");
                }
            }
            // The package number column is always requested, whatever the layout asks for.
            if (listeChampsDemandes.Find(c => c.ToUpper(CultureInfo.InvariantCulture)
    == PropositionColisageRGChampReserve.PropColisageNrColis.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                listeChampsDemandes.Add(PropositionColisageRGChampReserve.PropColisageNrColis);
            }

            BusinessResult brAppel;
            // The service returns the base rows of the proposal for this shipment, given the
            // document order and the list of columns to fill.
            res = ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerPropositionColisage
                (this.DonnerExpeditionId(), _ordreTriDocumentId, listeChampsDemandes, out brAppel);
            GlobalBr.Merge(brAppel);

            // Créer la proposition colisage itération à des fins uniquement pour récupérer la liste des champs interop
            var itaColis = new PropositionColisageIteration(null, null, null, null, null, null, null, null, null, null, null, null, null);
            var lstChampArticleInterop = itaColis.ChampsArticleInterop(listeChampsDemandes);
            var lstChampDocenInterop = itaColis.ChampsDocenInterop(listeChampsDemandes);
            var lstChampDocliInterop = itaColis.ChampsDocliInterop(listeChampsDemandes);
            var lstChampTransInterop = itaColis.ChampsTransInterop(listeChampsDemandes);
            var lstChampClientInterop = itaColis.ChampsClientInterop(listeChampsDemandes);
            var lstChampColisCondiInterop = itaColis.ChampsColisCondiInterop(listeChampsDemandes);
            var lstChampColisEmbalInterop = itaColis.ChampsColisEmbalInterop(listeChampsDemandes);
            var lstChampFamtiInterop = itaColis.ChampsFamtiInterop(listeChampsDemandes);
            // Article free-list zones 1 to 4 are handled per zone: the requested fields of each
            // zone, then a label dictionary per zone used when the rows are filled.
            List<RGChampBase>[] listeChampsZoneLibreDoc = new List<RGChampBase>[4];
            listeChampsZoneLibreDoc[0] = itaColis.ChampsArticleZoneLibreListeInterop(listeChampsDemandes, 1);
            listeChampsZoneLibreDoc[1] = itaColis.ChampsArticleZoneLibreListeInterop(listeChampsDemandes, 2);
            listeChampsZoneLibreDoc[2] = itaColis.ChampsArticleZoneLibreListeInterop(listeChampsDemandes, 3);
            listeChampsZoneLibreDoc[3] = itaColis.ChampsArticleZoneLibreListeInterop(listeChampsDemandes, 4);
            Dictionary<string, string>[] langLibelles = new Dictionary<string, string>[4];
            this.ConstruireTableResultatArticleZllist(1, listeChampsZoneLibreDoc[0], out langLibelles[0]);
            this.ConstruireTableResultatArticleZllist(2, listeChampsZoneLibreDoc[1], out langLibelles[1]);
            this.ConstruireTableResultatArticleZllist(3, listeChampsZoneLibreDoc[2], out langLibelles[2]);
            this.ConstruireTableResultatArticleZllist(4, listeChampsZoneLibreDoc[3], out langLibelles[3]);

            bool existChampZll = ImpressionExpedition.ExisterChampZoneLibreListe(listeChampsZoneLibreDoc);
            // The same is done for the nine article free characteristics, each list prepared by
            // ConstruireArticleCaracLibre.
            List<RGChampBase>[] listeChampsArticleCaracLibre = new List<RGChampBase>[9];
            listeChampsArticleCaracLibre[0] = this.ConstruireArticleCaracLibre(1, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 1));
            listeChampsArticleCaracLibre[1] = this.ConstruireArticleCaracLibre(2, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 2));
            listeChampsArticleCaracLibre[2] = this.ConstruireArticleCaracLibre(3, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 3));
            listeChampsArticleCaracLibre[3] = this.ConstruireArticleCaracLibre(4, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 4));
            listeChampsArticleCaracLibre[4] = this.ConstruireArticleCaracLibre(5, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 5));
            listeChampsArticleCaracLibre[5] = this.ConstruireArticleCaracLibre(6, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 6));
            listeChampsArticleCaracLibre[6] = this.ConstruireArticleCaracLibre(7, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 7));
            listeChampsArticleCaracLibre[7] = this.ConstruireArticleCaracLibre(8, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 8));
            listeChampsArticleCaracLibre[8] = this.ConstruireArticleCaracLibre(9, itaColis.ChampsProduitCaracteristiqueLibreInterop(listeChampsDemandes, 9));
            bool existChampCarac = ImpressionExpedition.ExisterChampProduitCarac(listeChampsArticleCaracLibre);
            // If no field needs article, document, line, carrier, client, package, packaging,
            // tiers family, free-list or characteristic data, the loop is skipped entirely and the
            // table goes straight to sorting.
            if ((lstChampArticleInterop != null && lstChampArticleInterop.Count > 0)
                || (lstChampDocenInterop != null && lstChampDocenInterop.Count > 0)
                || (lstChampDocliInterop != null && lstChampDocliInterop.Count > 0)
                || (lstChampTransInterop != null && lstChampTransInterop.Count > 0)
                || (lstChampClientInterop != null && lstChampClientInterop.Count > 0)
                || (lstChampColisCondiInterop != null && lstChampColisCondiInterop.Count > 0)
                || (lstChampColisEmbalInterop != null && lstChampColisEmbalInterop.Count > 0)
                || (lstChampFamtiInterop != null && lstChampFamtiInterop.Count > 0)
                || existChampZll
                || existChampCarac)
            {
                //Création d'une table contenant les données demandées
                ProduitBaseChargementEnum articleChargement
                    = ImpressionExpedition.DonnerProduitChargementEnum(lstChampArticleInterop, existChampZll, existChampCarac);
                // Each load flag starts at 0, which loads nothing extra, and is built by OR-ing in
                // what the requested fields need.
                DocumentChargementEnum docenChargement = 0;
                if (lstChampDocenInterop != null)
                {
                    docenChargement |= DocenBaseRGTransformation.ChargementEnum(lstChampDocenInterop);
                }
                // Carrier and client fields are both read through the document's tiers part, so
                // either of them forces the Tiers part of the document to be loaded.
                if ((lstChampTransInterop != null && lstChampTransInterop.Count > 0) || (lstChampClientInterop != null && lstChampClientInterop.Count > 0))
                {
                    docenChargement |= DocumentChargementEnum.Tiers;
                }
                DocumentDetailChargementEnum docliChargement = 0;
                if (lstChampDocliInterop != null)
                {
                    docliChargement |= DocliBaseRGTransformation.ChargementEnum(lstChampDocliInterop);
                }
                ProduitBaseChargementEnum colisChargement = 0;
                if (lstChampColisCondiInterop != null)
                {
                    colisChargement |= ArticleBaseRGTransformation.ChargementEnum(lstChampColisCondiInterop);
                }
                ProduitBaseChargementEnum emballageChargement = 0;
                if (lstChampColisEmbalInterop != null)
                {
                    emballageChargement |= ArticleBaseRGTransformation.ChargementEnum(lstChampColisEmbalInterop);
                }
                ClientChargementEnum clientChargement = 0;
                if (lstChampClientInterop != null)
                {
                    clientChargement |= ClientBaseTransformation.ChargementEnum(lstChampClientInterop);
                }
                // Each row is filled in order: article and its zones and characteristics, package
                // article, packaging, document, identification number, document line, label,
                // carrier, client and tiers family. The first failure in GlobalBr stops the loop
                // and later rows stay as the service returned them.
                foreach (DataRow ligne in res.Rows)
                {
                    ProduitBase Article;
                    // The article is loaded from the row's product id column with the flags
                    // computed above.
                    this.ChargerProduit(lstChampArticleInterop, existChampZll, existChampCarac, articleChargement, ligne, PropositionColisageRGChampReserve.ProduitId, out Article);
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampArticleInterop, Article, langInfo);
                    ImpressionExpedition.RenseignerZoneLibreListe(1, listeChampsZoneLibreDoc[0], Article, langLibelles[0], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(2, listeChampsZoneLibreDoc[1], Article, langLibelles[1], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(3, listeChampsZoneLibreDoc[2], Article, langLibelles[2], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(4, listeChampsZoneLibreDoc[3], Article, langLibelles[3], ligne);
                    this.RenseignerArticCaracLibre(1, listeChampsArticleCaracLibre[0], Article, ligne);
                    this.RenseignerArticCaracLibre(2, listeChampsArticleCaracLibre[1], Article, ligne);
                    this.RenseignerArticCaracLibre(3, listeChampsArticleCaracLibre[2], Article, ligne);
                    this.RenseignerArticCaracLibre(4, listeChampsArticleCaracLibre[3], Article, ligne);
                    this.RenseignerArticCaracLibre(5, listeChampsArticleCaracLibre[4], Article, ligne);
                    this.RenseignerArticCaracLibre(6, listeChampsArticleCaracLibre[5], Article, ligne);
                    this.RenseignerArticCaracLibre(7, listeChampsArticleCaracLibre[6], Article, ligne);
                    this.RenseignerArticCaracLibre(8, listeChampsArticleCaracLibre[7], Article, ligne);
                    this.RenseignerArticCaracLibre(9, listeChampsArticleCaracLibre[8], Article, ligne);
                    ProduitBase colis;
                    this.ChargerColisCondi(lstChampColisCondiInterop, colisChargement, ligne, out colis);
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampColisCondiInterop, colis, langInfo);
                    ProduitBase emballage;
                    // The packaging is loaded only if its fields are requested and the id column
                    // is not empty; a DBNull value gives an empty string through ToString and so
                    // is skipped.
                    if (lstChampColisEmbalInterop != null && lstChampColisEmbalInterop.Count > 0 && !string.IsNullOrEmpty(ligne[PropositionColisageRGChampReserve.PropColisageColisEmbalId].ToString()))
                    {
                        emballage = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId((Guid)ligne[PropositionColisageRGChampReserve.PropColisageColisEmbalId], emballageChargement, out brAppel);
                        GlobalBr.Merge(brAppel);
                    }
                    else
                    {
                        emballage = null;
                    }
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampColisEmbalInterop, emballage, langInfo);

                    DocumentBase docen;
                    // The document is loaded when any document, line, carrier or client field is
                    // requested and the row carries a document id; it is reloaded for every row,
                    // even rows of the same document.
                    if ((lstChampDocenInterop != null && lstChampDocenInterop.Count > 0)
                        || (lstChampDocliInterop != null && lstChampDocliInterop.Count > 0)
                        || (lstChampTransInterop != null && lstChampTransInterop.Count > 0)
                        || (lstChampClientInterop != null && lstChampClientInterop.Count > 0))
                    {
                        if (!string.IsNullOrEmpty(ligne[PropositionColisageRGChampReserve.PropColisageDocumentId].ToString()))
                        {
                            Guid docenId = (Guid)ligne[PropositionColisageRGChampReserve.PropColisageDocumentId];
                            docen = InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(docenId, docenChargement, docliChargement, out brAppel);
                            GlobalBr.Merge(brAppel);
                        }
                        else
                        {
                            docen = null;
                        }
                    }
                    else
                    {
                        docen = null;
                    }

                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }
                    // The identification number comes from the client found through the document's
                    // tiers id and is passed to the document transformation below.
                    string nrIdentification = string.Empty;
                    if (docen != null)
                    {
                        var docXnrClient = InstanceFor<ClientUIService>().DonnerElement(docen.DocumentTiers.TiersId);
                        BusinessResult brDocX = new BusinessResult();
                        brDocX.Merge(docXnrClient);
                        GlobalBr.Merge(brDocX);
                        if (!GlobalBr.IsSuccess)
                        {
                            break;
                        }
                        if (docXnrClient.Value != null)
                        {
                            nrIdentification = docXnrClient.Value.NrIdentification;
                        }
                    }

                    // This instance is passed as both the complement and the data provider, so
                    // DonnerCodeTiers, DonnerAdresseLivraison and the other lookups run during
                    // this call and add their errors to GlobalBr.
                    DocenBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampDocenInterop, docen, this, this, nrIdentification);

                    // The matching document line is found by id in the loaded document's lines;
                    // the first match fills the line columns and the search stops.
                    if ((lstChampDocliInterop != null && lstChampDocliInterop.Count > 0) && !string.IsNullOrEmpty(ligne[PropositionColisageRGChampReserve.PropColisageDocDetailId].ToString()))
                    {
                        Guid? id = (Guid)ligne[PropositionColisageRGChampReserve.PropColisageDocDetailId];
                        foreach (var ligneDoc in docen.Lignes)
                        {
                            if (GuidHelper.IsEqual(ligneDoc.Id, id))
                            {
                                DocliBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampDocliInterop, ligneDoc, this);
                                break;
                            }
                        }
                    }

                    // Rows without a document line id take their line label from the article's
                    // long label; when the article or its complement is absent the value assigned
                    // is null.
                    if (estLibarLib && string.IsNullOrEmpty(Convert.ToString(ligne[PropositionColisageRGChampReserve.PropColisageDocDetailId], CultureInfo.InvariantCulture)))
                    {
                        ligne[PropositionColisageRGChampReserve.LibarLib] = Article?.ProduitComplementeInterop?.LibLong; 
                    }

                    // Carrier columns are filled only when the document names a carrier; rows
                    // without one keep whatever the service returned.
                    if ((lstChampTransInterop != null && lstChampTransInterop.Count > 0) && docen != null && !GuidHelper.IsNullOrEmpty(docen.DocumentTiers.TransporteurId))
                    {
                        var transporteurInterop = InstanceFor<TransporteurExpeditionUIService>().DonnerElement(docen.DocumentTiers.TransporteurId.Value, out brAppel);
                        GlobalBr.Merge(brAppel);
                        if (!GlobalBr.IsSuccess)
                        {
                            break;
                        }
                        TransporteurInteropBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampTransInterop, transporteurInterop);

                    }

                    ClientBase client = null;
                    // The client is loaded for client fields and also for tiers-family fields,
                    // because the family is reached through the client's FamTiersId.
                    if ((lstChampClientInterop != null && lstChampClientInterop.Count > 0) || (lstChampFamtiInterop != null && lstChampFamtiInterop.Count > 0))
                    {
                        if (docen != null && !GuidHelper.IsNullOrEmpty(docen.DocumentTiers.TiersId))
                        {
                            client = InstanceFor<ClientBaseUIService>().DonnerClientBaseParId(docen.DocumentTiers.TiersId, clientChargement, out brAppel);
                            GlobalBr.Merge(brAppel);
                            if (!GlobalBr.IsSuccess)
                            {
                                break;
                            }

                            ClientInteropBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampClientInterop, client);
                        }
                    }

                    // The tiers family can only be filled when a client was loaded for this row.
                    if ((lstChampFamtiInterop != null && lstChampFamtiInterop.Count > 0) && client != null)
                    {
                        var famtiInterop = InstanceFor<FamTiersUIService>().DonnerElement(client.FamTiersId, out brAppel);
                        GlobalBr.Merge(brAppel);
                        if (!GlobalBr.IsSuccess)
                        {
                            break;
                        }
                        FamtiBaseRGTransformation.RenseignerColonnesInterop(ligne, lstChampFamtiInterop, famtiInterop);

                    }

                }
                // Commits the cell edits made in the loop so every row is Unchanged before the
                // sorted copy is taken.
                res.AcceptChanges();
            }

            //Tri
            string orderBy = null;
            // Only the document sort and the package number sort are applied; any other sort field
            // of the layout is ignored. Example: document descending then package ascending gives
            // "Docen_TypDoc DESC ,Docen_Nr DESC ,Docen_Socie DESC , PropColisageNrColis".
            if (iterations.SortDescriptions != null)
            {
                foreach (var sortDescription in iterations.SortDescriptions)
                {
                    bool isOrderDescending = sortDescription.SortDirection == SortDirection.Descending;
                    // The separator is added only before a recognised field and only when a sort
                    // term already exists, so an ignored field never leaves a dangling comma.
                    if (!string.IsNullOrEmpty(orderBy)
                        && (string.Compare(sortDescription.FieldName, PropositionColisageRGChampReserve.PropColisageTriDocument, StringComparison.OrdinalIgnoreCase) == 0
                        || string.Compare(sortDescription.FieldName, PropositionColisageRGChampReserve.PropColisageNrColis, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        orderBy += ", ";
                    }
                    if (string.Compare(sortDescription.FieldName, PropositionColisageRGChampReserve.PropColisageTriDocument, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        orderBy += "Docen_TypDoc" + (isOrderDescending ? " DESC " : null);
                        orderBy += ",Docen_Nr" + (isOrderDescending ? " DESC " : null);
                        orderBy += ",Docen_Socie" + (isOrderDescending ? " DESC " : null);
                    }
                    else if (string.Compare(sortDescription.FieldName, PropositionColisageRGChampReserve.PropColisageNrColis, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        orderBy += "PropColisageNrColis" + (isOrderDescending ? " DESC " : null);
                    }
                }
                // When no recognised field is found, orderBy stays null and the view keeps the row
                // order of the service.
                res.DefaultView.Sort = orderBy;
                res.DefaultView.ApplyDefaultSort = true;
            }
            // ToTable copies the rows in view order into a new table, which is what the renderer
            // reads.
            return res.DefaultView.ToTable();
        }

        /// <summary>
        /// Loads the package article only when its fields are requested and the row carries a
        /// package id; otherwise the result is null and the transformation receives null.
        /// </summary>
        private void ChargerColisCondi(List<RGChampBase> listeChampColisCondi, ProduitBaseChargementEnum chargementArticleCondi, System.Data.DataRow ligne, out ProduitBase produit)
        {
            if (listeChampColisCondi != null && listeChampColisCondi.Count > 0 && !string.IsNullOrEmpty(ligne[PropositionColisageRGChampReserve.PropColisageColisCondiId].ToString()))
            {
                var articleId = (Guid)ligne[PropositionColisageRGChampReserve.PropColisageColisCondiId];
                BusinessResult brProduit;
                produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(articleId, chargementArticleCondi, out brProduit);
                GlobalBr.Merge(brProduit);
            }
            else
            {
                produit = null;
            }
        }

        #region Request Behavior

        /// <summary>
        /// Picks the table builder by iteration name, compared with case; only LIGNEPROPOSITION
        /// must also be the root iteration, and any other name leaves DataSource unset.
        /// </summary>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            if (e.Iteration.IsRoot && e.Iteration.Name == "LIGNEPROPOSITION")
            {
                e.DataSource = new DataTableReader(this.ContruireTableResultat(e.Iteration));
            }
            else if (e.Iteration.Name == "COMPOSANTS_COLIS")
            {
                e.DataSource = new DataTableReader(this.ConstruireTableArticleAssocie(e.Iteration));
            }
            else if (e.Iteration.Name == "RECAP_PALETTE")
            {
                e.DataSource = new DataTableReader(this.ConstruireTableRecapPalette(e.Iteration));
            }
        }

        /// <summary>
        /// Fields already set by the base class through AssignedUniqueField are skipped; names not
        /// listed in the switch keep their current value.
        /// </summary>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            foreach (var fieldData in e.FieldsData)
            {
                if (!this.AssignedUniqueField(fieldData))
                {
                    // Once GlobalBr has failed, no further header field is computed.
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }
                    string valeur;
                    switch (fieldData.Field.DataColumnName)
                    {
                        #region Société courante
                        case "ZZCODESOCIE":
                            {
                                valeur = this.Societe.Dossier.Code;
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region N° TVA intra communautaire de la Société courante
                        case "ZZNRTVASOCIE":
                            {
                                valeur = this.Societe.Dossier.Entreprise.NrTvaIntracommunautaire;
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Indique si le dossier est multi société
                        case "ZZDOSSIERMULTISOCIETE":
                            {
                                // Gives the yes or no code depending on whether the multi-company
                                // concept is visible in this dossier.
                                bool estDossierMultisocietes = VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.Multisociete);
                                fieldData.Value = estDossierMultisocietes ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                                break;
                            }
                        #endregion
                        #region N° de l'expédition
                        case "ZZNREXPEDITION":
                            {
                                // A shipment without a number prints 0.
                                int valeurInt = Expedition.Nr.GetValueOrDefault();
                                fieldData.Value = valeurInt;
                                break;
                            }
                        #endregion
                        #region Date de l'expédition
                        case "ZZDATEEXPEDITION":
                            {
                                DateTime date = this.Expedition.DtExpedition;
                                fieldData.Value = date;
                                break;
                            }
                        #endregion
                        #region Nature du volume
                        case "ZZCODEVOLUME":
                            {
                                // Only the first packing entry decides the volume code: Colis
                                // gives "C" and Palette gives "V"; no entries or any other
                                // grouping leaves the field unset.
                                if (this.Expedition.Colisages != null && this.Expedition.Colisages.Count > 0)
                                {
                                    if (this.Expedition.Colisages[0].RegrpCondi == RegrpCondi.Colis)
                                    {
                                        fieldData.Value = "C";
                                    }
                                    else if (this.Expedition.Colisages[0].RegrpCondi == RegrpCondi.Palette)
                                    {
                                        fieldData.Value = "V";
                                    }
                                }
                                break;
                            }
                        #endregion
                        #region Nature de quantité colisée
                        case "ZZCODEQTCOLIS":
                            {
                                // Also read from the first packing entry only: Colis gives "C" and
                                // Palette gives "Q"; other values leave the field unset.
                                if (this.Expedition.Colisages != null && this.Expedition.Colisages.Count > 0)
                                {
                                    if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Colis)
                                    {
                                        fieldData.Value = "C";
                                    }
                                    else if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Palette)
                                    {
                                        fieldData.Value = "Q";
                                    }
                                }
                                break;
                            }
                        #endregion
                        #region Date du jour
                        case "ZZDATEDUJOUR":
                            {
                                // The dossier's working date is used, not the system date used for
                                // the edition date.
                                fieldData.Value = InfosDossierUIContext.DefaultContext.DateTravail;
                                break;
                            }
                        #endregion
                        #region Siret de la Société courante
                        case "ZZNRSIRETSOCIE":
                            {
                                // The SIRET is derived from the current company by the
                                // billing-company rules.
                                valeur = EntrepriseFacturanteRules.DonnerSiret(this.Societe);
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Copyright client
                        case "ZZCOPYRIGHTCLIENT":
                            {
                                valeur = InfosAppliUIContext.DefaultContext.CopyRightClient;
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Numero accise de la Société courante
                        case "ZZNRACCISESOCIE":
                            {
                                valeur = this.EntrFisc.NrAccise;
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Code APE de la Société courante
                        case "ZZNRAPESOCIE":
                            {
                                valeur = this.Societe.Dossier.Entreprise.Description.CodeApe2;
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Champ CNUF
                        case "ZZCNUF":
                            {
                                BusinessResult brParamEDISociete;
                                // A failed CNUF lookup is not merged into GlobalBr; the field is
                                // printed empty and the print goes on.
                                var paramEDISociete = this.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(this.Societe.Id, out brParamEDISociete);
                                if (brParamEDISociete.IsSuccess)
                                {
                                    valeur = paramEDISociete.CNUF;
                                }
                                else
                                {
                                    valeur = string.Empty;
                                }
                                fieldData.Value = valeur;
                                break;
                            }
                        #endregion
                        #region Capital de la société courante
                        case "ZZCAPITALSOCIE":
                            {
                                fieldData.Value = this.Societe.Dossier.Entreprise.Description.MontantCapital;
                                break;
                            }
                        #endregion

                        #region Poids net
                        case "ZZPOIDSNETEXPE":
                            {
                                // The weights, counts, volume, instructions and 75 equivalent
                                // below all come from the values Imprimer loaded before opening
                                // the dialog.
                                fieldData.Value = this.ChampsUniques.PoidsNet;
                                break;
                            }
                        #endregion

                        #region Poids brut
                        case "ZZPOIDSBRUTEXPE":
                            {
                                fieldData.Value = this.ChampsUniques.PoidsBrut;
                                break;
                            }
                        #endregion

                        #region Consignes preparation
                        case "ZZCONSIGNEPREPA":
                            {
                                fieldData.Value = this.ChampsUniques.ConsignesPreparation;
                                break;
                            }
                        #endregion

                        #region Consignes expedition
                        case "ZZCONSIGNEEXPE":
                            {
                                fieldData.Value = this.ChampsUniques.ConsignesExpedition;
                                break;
                            }
                        #endregion

                        #region Nombre de palettes
                        case "ZZNBPALETTEEXPE":
                            {
                                fieldData.Value = this.ChampsUniques.NbPalette;
                                break;
                            }
                        #endregion

                        #region Nombre de colis
                        case "ZZNBCOLISEXPE":
                            {
                                fieldData.Value = this.ChampsUniques.NbColis;
                                break;
                            }
                        #endregion

                        #region Volume
                        case "ZZVOLUMEEXPE":
                            {
                                fieldData.Value = this.ChampsUniques.Volume;
                                break;
                            }
                        #endregion

                        #region Equivalent 75
                        case "ZZEQUI75EXPE":
                            {
                                fieldData.Value = this.ChampsUniques.Equivalent75;
                                break;
                            }

                            #endregion

                    }
                }
            }
        }

        /// <summary>
        /// Loads the layout of the form chosen in the print settings; on failure no stream is
        /// handed to the renderer and the error is kept in GlobalBr for the caller.
        /// </summary>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            Stream reportStream;
            BusinessResult br;
            string codeForm = InfoRetour.CodeForm;
            reportStream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormEXPPropositionColisage, codeForm, out br);
            if (br.IsSuccess)
            {
                e.ReportStream = reportStream;
                e.ReportName = codeForm;
            }
            else
            {
                GlobalBr.Merge(br);
            }
        }
        #endregion

        #region Interface IDocenBaseRGTransformationComplement

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer le code du tiers suite à son guid tiersId
        /// </summary>
        /// <param name="tiersId">Guid du tiers</param>
        /// <returns>Le code du tiers, sinon null</returns>
        public string DonnerCodeTiers(Guid tiersId)
        {
            // An empty tiers id returns null without a service call; the result is also null when
            // GlobalBr had already failed, even if the tiers was found.
            if (!GuidHelper.IsNullOrEmpty(tiersId))
            {
                BusinessResult br;
                var tiers = InstanceFor<TiersUIService>().DonnerElement(tiersId, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess && tiers != null)
                {
                    return tiers.Code;
                }
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer le libellé ISO du pays
        /// </summary>
        /// <param name="codePaysISO">Le code ISO du pays</param>
        /// <returns>Le libellé ISO du pays, sinon null</returns>
        public string DonnerPaysLibelle(string codePaysISO)
        {
            // Looks up the country by its ISO code; an empty code or any earlier failure in
            // GlobalBr gives null.
            if (!string.IsNullOrEmpty(codePaysISO))
            {
                BusinessResult br;
                Pays pays = InstanceFor<PaysUIService>().DonnerElement(codePaysISO, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess && pays != null)
                {
                    return pays.Libelle;
                }
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer le libellé du titre
        /// </summary>
        /// <param name="codeTitre">Le code du titre</param>
        /// <returns>Le libellé du titre, sinon null</returns>
        public string DonnerTitreLibelle(string codeTitre)
        {
            if (!string.IsNullOrEmpty(codeTitre))
            {
                // The title is read by building a Titre that carries only the code as the search
                // key.
                var resultTitre = InstanceFor<ParametresTiersBusinessDataProvider>().LireTitre(new Titre { Code = codeTitre });
                GlobalBr.Merge(resultTitre);
                if (GlobalBr.IsSuccess && resultTitre.Value != null)
                {
                    return resultTitre.Value.Libelle;
                }
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer le libellé du type de port
        /// </summary>
        /// <param name="codeTypePort">Le code du type de port</param>
        /// <returns>Le libellé du type de port, sinon null</returns>
        public string DonnerTypePortLibelle(string codeTypePort)
        {
            // Same pattern for the port type: empty code, missing entry or an earlier failure all
            // give null.
            if (!string.IsNullOrEmpty(codeTypePort))
            {
                BusinessResult br;
                TypePort typePort = InstanceFor<TypePortUIService>().DonnerElement(codeTypePort, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess && typePort != null)
                {
                    return typePort.Libelle;
                }
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer le pays du siège de la société
        /// </summary>
        /// <param name="societeId">L'identifiant de la société du siège</param>
        /// <returns>Le code du pays s'il a pu être récupéré</returns>
        public string DonnerPaysSociete(Guid societeId)
        {
            // Unlike the other lookups, this one tests only this call's result, so it still
            // returns the country of the registered office after earlier failures.
            BusinessResult br;
            var entrepriseFactu = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out br);
            GlobalBr.Merge(br);
            if (br.IsSuccess && entrepriseFactu != null)
            {
                return entrepriseFactu.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays;
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer l'adresse du siège de la société
        /// </summary>
        /// <param name="societeId">L'identifiant de la société du siège</param>
        /// <returns>L'adresse de la société si elle a pu être récupéré</returns>
        public Adresse DonnerAdresseSociete(Guid societeId)
        {
            // Here the accumulated GlobalBr is tested, so any earlier failure makes the address
            // null.
            BusinessResult br;
            var entrepriseFactu = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out br);
            GlobalBr.Merge(br);
            if (GlobalBr.IsSuccess && entrepriseFactu != null)
            {
                return entrepriseFactu.Dossier.Entreprise.Description.AdresseSiegeSocial;
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface pour permettre de récupérer la ligne de la zone libre de liste document chargée
        /// </summary>
        /// <param name="code">Le code du libellé</param>
        /// <returns>La ligne de la zone libre liste document</returns>
        public ZoneLibreListeLigne DonnerZoneLibreListeDocument(string code)
        {
            // No check on the code or the result: whatever the service returns, possibly null,
            // goes back to the caller.
            BusinessResult br;
            var zllLigne = InstanceFor<ZoneLibreListeDocumentUIService>().DonnerElement(code, out br);
            GlobalBr.Merge(br);
            return zllLigne;
        }

        /// <summary>
        /// Méthode d'interface IDocenBaseRGTransformationComplement
        /// </summary>
        /// <param name="codeZoneLibre1">Code zone le libellée 1</param>
        /// <returns>Le libellé de la zone libre 1.</returns>
        public string GetLibelleZoneLibre1(string codeZoneLibre1)
        {
            // Label of free-list zone 1; an empty code or an earlier failure gives null.
            if (!string.IsNullOrEmpty(codeZoneLibre1))
            {
                BusinessResult br;
                var zllLigne = InstanceFor<ZoneLibreListeLigne1UIService>().DonnerElement(codeZoneLibre1, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess && zllLigne != null)
                {
                    return zllLigne.Libelle;
                }
            }
            return null;
        }

        /// <summary>
        /// Méthode d'interface IDocenBaseRGTransformationComplement
        /// </summary>
        /// <param name="codeZoneLibre2">Code zone le libellée 2</param>
        /// <returns>Le libellé de la zone libre 2.</returns>
        public string GetLibelleZoneLibre2(string codeZoneLibre2)
        {
            // Same as zone 1, using the service for free-list zone 2.
            if (!string.IsNullOrEmpty(codeZoneLibre2))
            {
                BusinessResult br;
                var zllLigne = InstanceFor<ZoneLibreListeLigne2UIService>().DonnerElement(codeZoneLibre2, out br);
                GlobalBr.Merge(br);
                if (GlobalBr.IsSuccess && zllLigne != null)
                {
                    return zllLigne.Libelle;
                }
            }
            return null;
        }

        #endregion

        #region Méthodes protégées à redéfinir
        /// <summary>
        /// Donner l'expédition id.
        /// </summary>
        /// <returns>Expédition id.</returns>
        protected override Guid DonnerExpeditionId()
        {
            // Holds Guid.Empty until Imprimer has set it.
            return this._expeditionId;
        }

        /// <summary>
        /// Donner les id des document supplémentaire pour l'ordre du tri.
        /// </summary>
        /// <returns>La liste des id des documents pour l'ordre du tri.</returns>
        protected override List<Guid> DonnerOrdreTriDocumentId()
        {
            // Returns the list given to Imprimer as is, null included.
            return this._ordreTriDocumentId;
        }

        #endregion

        /// <summary>
        /// Read-only view of the billing address cache; it is null until the first billing lookup
        /// creates it.
        /// </summary>
        private Dictionary<Guid, Adresse> DocenFac
        {
            get
            {
                return _docenFac;
            }
        }

        /// <summary>
        /// Read-only view of the delivery address cache, created on the first delivery lookup.
        /// </summary>
        private Dictionary<Guid, Adresse> DocenLiv
        {
            get
            {
                return _docenLiv;
            }
        }

        /// <summary>
        /// Méthode d'interface IDocenBaseRGTransformationFournisseurDonnees
        /// </summary>
        /// <param name="documentId">Guid de document</param>
        /// <returns>L'adresse de livraison.</returns>
        public Adresse DonnerAdresseLivraison(Guid documentId)
        {
            // The cache is created on first use and lives as long as this object, across rows and
            // across several calls of Imprimer.
            if (this.DocenLiv == null)
            {
                _docenLiv = new Dictionary<Guid, Adresse>();
            }
            Adresse adresseLivraison;
            // Example: ten rows of the same document make one service call; the first result, even
            // a null value after a failure, is stored and returned for the other nine without
            // retrying.
            if (!this.DocenLiv.TryGetValue(documentId, out adresseLivraison))
            {
                BusinessResult<Adresse> result = DocumentInteropServiceProxy.Instance.ChargerAdresseLivraisonDocument(documentId);
                GlobalBr.Merge(result);
                adresseLivraison = result.Value;
                this.DocenLiv.Add(documentId, adresseLivraison);
            }
            return adresseLivraison;
        }

        /// <summary>
        /// Méthode d'interface IDocenBaseRGTransformationFournisseurDonnees
        /// </summary>
        /// <param name="documentId">Guid de document</param>
        /// <returns>L'adresse de facturation.</returns>
        public Adresse DonnerAdresseFacturation(Guid documentId)
        {
            // Works the same as the delivery lookup, with its own cache so a document's two
            // addresses never overwrite each other.
            if (this.DocenFac == null)
            {
                _docenFac = new Dictionary<Guid, Adresse>();
            }
            Adresse adresseFacturation;
            // A cached miss is never retried, so a billing address that failed to load stays null
            // for that document for as long as this object is used.
            if (!this.DocenFac.TryGetValue(documentId, out adresseFacturation))
            {
                BusinessResult<Adresse> result = DocumentInteropServiceProxy.Instance.ChargerAdresseFacturationDocument(documentId);
                GlobalBr.Merge(result);
                adresseFacturation = result.Value;
                this.DocenFac.Add(documentId, adresseFacturation);
            }
            return adresseFacturation;
        }
    }
}
