/*
 * Prints a product preparation slip for a shipment through the reporting engine. Imprimer stores
 * the shipment id and document order in fields, loads the unique header values, and takes the form
 * code and copy count from the shipment parameters. It then either opens the print-choice dialog
 * or reuses grouped-print settings, and passes a DocumentRender to the interop proxy. The three
 * event handlers supply the form stream, the header fields, and DataTables for the
 * PREPARATION_PRODUIT, COMPOSANTS_COLIS and RECAP_PALETTE iterations. Results from the service
 * calls are merged into the shared GlobalBr, and most steps skip or stop once it reports failure.
 * Imprimer must run first, because the handlers read the fields, InfoRetour and ChampsUniques that
 * it sets.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Impression du bon de préparation
    /// </summary>
    public class ImpressionPreparationProduit : ImpressionExpedition
    {
        #region Private data

        /// <summary>
        /// Shipment being printed. Imprimer sets it, and DonnerExpeditionId returns it to every
        /// data loader called while the report renders.
        /// </summary>
        private Guid _expeditionId;
        /// <summary>
        /// Document ids in print order, passed as they are to the unique-field and preparation
        /// loaders. This is the caller's own list object, stored as given.
        /// </summary>
        private List<Guid> _ordreTriDocumentId;

        #endregion

        #region Protected Method

        /// <summary>
        /// Récupère l'id du formulaire du module Experdition
        /// </summary>
        /// <param name="paramExped">Paramètre de l'expédition</param>
        /// <returns>Code du formulaire</returns>
        protected string CodeFormExpedition(ParamExped paramExped)
        {
            // A configured form code takes priority. Null parameters or an empty code fall through
            // to the first form of the preparation type.
            if (paramExped != null && !string.IsNullOrEmpty(paramExped.ImpPrepProdFormCode))
            {
                return paramExped.ImpPrepProdFormCode;
            }

            BusinessResult brFormulaire;
            IEnumerable<FormImpression> listeFormulaire = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPPreparationProduits, out brFormulaire);

            // GlobalBr.IsSuccess also reflects failures merged before this call, so any earlier
            // error makes this method return null.
            GlobalBr.Merge(brFormulaire);
            if (GlobalBr.IsSuccess)
            {
                if (listeFormulaire.ToList().Count > 0)
                {
                    // The first form in the order the service returned them is the fallback.
                    return listeFormulaire.ToList()[0].FormImpressionId;
                }
            }

            // Null is returned when no form exists or an error was recorded. In a grouped print
            // this leaves CodeForm null, and Imprimer then skips the print step.
            return null;
        }

        /// <summary>
        /// Récupère le nom de l'imprimante du formulaire du module Experdition
        /// </summary>
        /// <param name="paramExped">Paramètre de l'expédition</param>
        /// <returns>Retourne le nom de l'imprimante</returns>
        protected string NomImprimanteFormExpedition(ParamExped paramExped)
        {
            BusinessResult brFormulaire;
            // The form list is reloaded on every call. Imprimer can call this twice for a single
            // slip.
            IEnumerable<FormImpression> listeFormulaire = InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormEXPPreparationProduits, out brFormulaire);

            GlobalBr.Merge(brFormulaire);
            if (GlobalBr.IsSuccess)
            {
                if (listeFormulaire.ToList().Count > 0)
                {
                    // With parameters, the printer comes from the form whose id matches the
                    // configured code, ignoring case, so "prep01" matches "PREP01". With no match,
                    // including a null code, the first form's printer is used.
                    if (GlobalBr.IsSuccess && paramExped != null)
                    {
                        FormImpression formulaire = listeFormulaire.FirstOrDefault(f => string.Compare(f.FormImpressionId, paramExped.ImpPrepProdFormCode, StringComparison.OrdinalIgnoreCase) == 0);
                        if (formulaire != null)
                        {
                            return formulaire.Imprimante;
                        }
                        return listeFormulaire.ToList()[0].Imprimante;
                    }
                    // Without parameters, the printer of the first form returned is used.
                    return listeFormulaire.ToList()[0].Imprimante;
                }
            }

            // Null when there is no form of the type or GlobalBr holds a failure.
            return null;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Méthode permettant de lancer l'impression du bon de prépartion.
        /// </summary>
        /// <param name="expeditionId">Expedition Id</param>
        /// <param name="listeDocumentId">List des id des documents</param>
        /// <param name="infoRetourGroupee">Infos de retour pour l'impression groupée</param>
        /// <param name="estImpressionGroupee">Indique s'il s'agit d'une impression groupée</param>
        /// <param name="br">Obtient le résultat du traitement</param>
        /// <returns>Classe avec résultat</returns>
        public RetourImpressionExpedition Imprimer(Guid expeditionId, List<Guid> listeDocumentId, ReportGInfoRetour infoRetourGroupee, bool estImpressionGroupee, out BusinessResult br)
        {
            // EstImpressionCorrect is set to true only further down, after the print step has run
            // for a destination other than preview.
            RetourImpressionExpedition retour = new RetourImpressionExpedition();
            // These values are saved so that a grouped-print settings object, shared across
            // several slips, can be put back as it was before returning.
            string imprimanteAvant = string.Empty;
            string nomFichierAvant = string.Empty;

            // The fields must be set before the unique-field load and before rendering, since
            // every data callback reads them through the Donner methods.
            _expeditionId = expeditionId;
            _ordreTriDocumentId = listeDocumentId;

            // br is assigned here but rebuilt from GlobalBr before returning, so the caller
            // receives the merged result of all steps.
            ChampsUniques = ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(DonnerExpeditionId(), DonnerOrdreTriDocumentId(), out br);
            GlobalBr.Merge(br);

            BusinessResult brImpression;
            ReportGChoixImpression reportChoixImpression = new ReportGChoixImpression();

            reportChoixImpression.TypeForme = CommonCst.TypForm.TypFormEXPPreparationProduits;
            // If loading the parameters fails, the form code and copy count stay unset, and the
            // steps below are skipped through GlobalBr.
            ParamExped paramExped = ServiceProviderHelper<IParamExpedService>.Instance.Charger(out brImpression);
            GlobalBr.Merge(brImpression);
            if (GlobalBr.IsSuccess)
            {
                reportChoixImpression.CodeForme = CodeFormExpedition(paramExped);

                // The copy count comes directly from the shipment parameters.
                reportChoixImpression.NbExemplaires = paramExped.ImpPrepProdNb;
                if (estImpressionGroupee)
                {
                    // In grouped mode, the form code and copy count are flagged as not editable in
                    // the print choice.
                    reportChoixImpression.EstCodeFormeDesactive = true;
                    reportChoixImpression.EstNbExemplaireDesactive = true;
                }
            }

            // Choix du formulaire et de l'imprimante
            if (GlobalBr.IsSuccess)
            {
                if (infoRetourGroupee == null)
                {
                    // With no grouped settings, the print-choice dialog supplies the destination,
                    // printer and form code, and signals cancellation through Abandon.
                    InfoRetour = ReportGInteropServiceProxy.Instance.OuvrirChoixImpression(reportChoixImpression, out brImpression);
                    GlobalBr.Merge(brImpression);
                }
                else
                {
                    // The caller's object is reused directly, so any change made here is visible
                    // to the caller. This is why the printer and file name are restored at the
                    // end.
                    InfoRetour = infoRetourGroupee;
                    InfoRetour.CodeForm = reportChoixImpression.CodeForme;
                    if (InfoRetour.Destination == ReportGInfoRetourDestination.Fichier)
                    {
                        nomFichierAvant = infoRetourGroupee.NomFichier;
                        // The file name gets the form type and an underscore as a prefix. For a
                        // file named "lot", the file becomes TypeForme + "_lot", which keeps each
                        // slip type of a group in its own file.
                        InfoRetour.NomFichier = reportChoixImpression.TypeForme + "_" + InfoRetour.NomFichier;
                    }
                }
            }

            // The printer is captured before any override so it can be restored at the end, even
            // when no grouped print is involved.
            imprimanteAvant = InfoRetour != null ? InfoRetour.NomImprimante : string.Empty;

            // Only in grouped printing, the printer is switched to the one configured on the
            // preparation form whenever it differs, ignoring case.
            if (InfoRetour != null && string.Compare(InfoRetour.NomImprimante, NomImprimanteFormExpedition(paramExped), StringComparison.OrdinalIgnoreCase) != 0 && estImpressionGroupee)
            {
                InfoRetour.NomImprimante = NomImprimanteFormExpedition(paramExped);
            }

            // Impression du formulaire
            if (GlobalBr.IsSuccess && InfoRetour != null && !InfoRetour.Abandon && !string.IsNullOrEmpty(InfoRetour.CodeForm))
            {
                ImpressionGestionComChampUniqueRG rg = new ImpressionGestionComChampUniqueRG();
                rg.DtEdition = DateTime.Now;
                rg.SocieteId = InfosDomaine.SocieteId;
                RenseignerInfoBase(rg);

                // The render and its behavior are disposed once ImprimerDocumentVers returns.
                using (DocumentRender documentRender = new DocumentRender())
                {
                    DataSourceRequestBehavior behavior = new DataSourceRequestBehavior();
                    // The handlers are attached before printing starts. The behavior calls them to
                    // get the form stream, the unique header fields and each iteration's rows.
                    behavior.NeedReport += new EventHandler<NeedReportEventArgs>(RequestBehavior_NeedReport);
                    behavior.NeedUniqueFieldsData += new EventHandler<NeedUniqueFieldsDataEventArgs>(RequestBehavior_NeedUniqueFieldsData);
                    behavior.NeedIterationData += new EventHandler<NeedIterationDataEventArgs>(RequestBehavior_NeedIterationData);
                    documentRender.RequestBehaviors.Add(behavior);

                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(documentRender, InfoRetour, out brImpression);
                }

                GlobalBr.Merge(brImpression);

                // A preview does not count as printed. EstImpressionCorrect depends on the
                // destination alone, while the outcome of the print call goes into br.
                if (InfoRetour.Destination != ReportGInfoRetourDestination.Apercu)
                {
                    retour.EstImpressionCorrect = true;
                }
            }

            // br receives a copy of everything merged into GlobalBr, not only the result of the
            // print call.
            br = new BusinessResult();
            br.Merge(GlobalBr);

            if (InfoRetour != null)
            {
                // The printer chosen by the user is put back, so a shared grouped-print object
                // keeps it for the next slip.
                InfoRetour.NomImprimante = imprimanteAvant;
            }
            // nomFichierAvant is only set when a grouped file name was prefixed, so only that case
            // is restored.
            if (!string.IsNullOrEmpty(nomFichierAvant))
            {
                infoRetourGroupee.NomFichier = nomFichierAvant;
            }

            // For grouped prints, the InfoRetour returned is the very object the caller passed in.
            retour.InfoRetour = InfoRetour;
            return retour;

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Construit la table contenant les données pour l'impression
        /// </summary>
        /// <param name="iterations">La synthèse des données demandées par l'édition.</param>
        /// <returns>Une DataTable contenant les données</returns>
        private DataTable ContruireTableResultat(Iteration iterations)
        {
            // Product labels are read in the file's default language.
            string codeLangue = UIContextBase<InfosDossierUIContext>.DefaultContext.LangueDefaut;
            bool triChampsNecessaire = false;

            // Starts from the field names the form asks for. Reserved sort columns are then added
            // to this same list.
            List<string> champsImpression = new List<string>();
            foreach (Field fieldItem in iterations.Fields)
            {
                champsImpression.Add(fieldItem.Name);
            }

            // This call adds the reserved sort columns to champsImpression in place, so the data
            // query loads them even when the form does not display them. It returns true when the
            // article long label is requested.
            triChampsNecessaire = RenvoiChampsImpressionNecessairePourTri(champsImpression);

            BusinessResult brChargement;
            // The loader receives the extended field list, which is why the sort and the last-row
            // flag can rely on those columns existing.
            DataTable dtPreparationProduit = ServiceProviderHelper<IImpressionExpeditionService>.Instance.ChargerPreparationProduit(DonnerExpeditionId(), DonnerOrdreTriDocumentId(), champsImpression, out brChargement);
            GlobalBr.Merge(brChargement);

            // The instance is built with null arguments and is only used to split the field names
            // into article, packaging, free zone and characteristic groups.
            PreparationProduitIteration preparationProduitIteration = new PreparationProduitIteration(null, null, null, null, null, null, null, null, null);

            // Index i holds the fields of free list zone i + 1, for four zones.
            List<RGChampBase>[] tableauZoneLibreListe = new List<RGChampBase>[4];
            tableauZoneLibreListe[0] = preparationProduitIteration.ChampsArticleZoneLibreListeInterop(champsImpression, 1);
            tableauZoneLibreListe[1] = preparationProduitIteration.ChampsArticleZoneLibreListeInterop(champsImpression, 2);
            tableauZoneLibreListe[2] = preparationProduitIteration.ChampsArticleZoneLibreListeInterop(champsImpression, 3);
            tableauZoneLibreListe[3] = preparationProduitIteration.ChampsArticleZoneLibreListeInterop(champsImpression, 4);
            // True when at least one of the four zones has requested fields. This decides whether
            // free list zones must be loaded with each product.
            bool existeChampZoneLibreListe = ImpressionExpedition.ExisterChampZoneLibreListe(tableauZoneLibreListe);

            Dictionary<string, string>[] listeValeurZoneLibreListe = new Dictionary<string, string>[4];
            // For each zone, a dictionary of values is built once here and reused for every row
            // during filling.
            ConstruireTableResultatArticleZllist(1, tableauZoneLibreListe[0], out listeValeurZoneLibreListe[0]);
            ConstruireTableResultatArticleZllist(2, tableauZoneLibreListe[1], out listeValeurZoneLibreListe[1]);
            ConstruireTableResultatArticleZllist(3, tableauZoneLibreListe[2], out listeValeurZoneLibreListe[2]);
            ConstruireTableResultatArticleZllist(4, tableauZoneLibreListe[3], out listeValeurZoneLibreListe[3]);

            // Article fields apply to the row's product. Packaging article fields apply to a
            // second product referenced by CondiProduitId.
            List<RGChampBase> listeChampArtic = preparationProduitIteration.ChampsArticleInterop(champsImpression);
            List<RGChampBase> listeChampArticleCondi = preparationProduitIteration.ChampsArticleCondiInterop(champsImpression);

            // Index i holds the fields of free characteristic i + 1, for nine characteristics.
            List<RGChampBase>[] tableauCaractLibreListe = new List<RGChampBase>[9];
            tableauCaractLibreListe[0] = ConstruireArticleCaracLibre(1, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 1));
            tableauCaractLibreListe[1] = ConstruireArticleCaracLibre(2, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 2));
            tableauCaractLibreListe[2] = ConstruireArticleCaracLibre(3, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 3));
            tableauCaractLibreListe[3] = ConstruireArticleCaracLibre(4, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 4));
            tableauCaractLibreListe[4] = ConstruireArticleCaracLibre(5, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 5));
            tableauCaractLibreListe[5] = ConstruireArticleCaracLibre(6, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 6));
            tableauCaractLibreListe[6] = ConstruireArticleCaracLibre(7, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 7));
            tableauCaractLibreListe[7] = ConstruireArticleCaracLibre(8, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 8));
            tableauCaractLibreListe[8] = ConstruireArticleCaracLibre(9, preparationProduitIteration.ChampsProduitCaracteristiqueLibreInterop(champsImpression, 9));
            bool existeChampProduitCarac = ExisterChampProduitCarac(tableauCaractLibreListe);

           // Fills the product-dependent columns of each row in place, before sorting, so the sort
           // can use the values filled in.
           ChargerInformationsConcernantProduit(
                                                dtPreparationProduit,
                                                listeChampArtic,
                                                listeChampArticleCondi,
                                                existeChampZoneLibreListe,
                                                existeChampProduitCarac,
                                                tableauZoneLibreListe,
                                                listeValeurZoneLibreListe,
                                                tableauCaractLibreListe,
                                                codeLangue,
                                                triChampsNecessaire);

            //Trie des données
            dtPreparationProduit.DefaultView.Sort = ConstruireOrdreTri(iterations);
            // ToTable copies the rows in the order given by DefaultView.Sort, producing a new
            // table detached from the unsorted one.
            DataTable dtPreparationProduitTrie = dtPreparationProduit.DefaultView.ToTable();
            if (dtPreparationProduitTrie.Rows.Count > 0)
            {
                // Only when the form asks for DerniereLigne, the last row after sorting is flagged
                // with CODE_OUI. Since this happens after the sort, the flag lands on the row
                // printed last.
                if (champsImpression.Find(c => c == PreparationProduitRGChampReserve.DerniereLigne) != null)
                {
                    DataRow dr = dtPreparationProduitTrie.Rows[dtPreparationProduitTrie.Rows.Count - 1];
                    dr.BeginEdit();
                    dr[PreparationProduitRGChampReserve.DerniereLigne] = CommonCst.CODE_OUI;
                    dr.EndEdit();
                    dtPreparationProduitTrie.AcceptChanges();
                }
            }
            // When there are no rows, an empty table is returned and no row is flagged.
            return dtPreparationProduitTrie;
        }

        /// <summary>
        /// Méthode permettant de déterminer la méthode de chargement du produit associé à l'expédition détail
        /// </summary>
        /// <param name="listeChampArtic">list des champs de l'article à charger</param>
        /// <param name="existeChampZoneLibreListe">Indique s'il existe des champs ZLL dans le rapport</param>
        /// <param name="existeChampProduitCarac">Indique s'il existe des champs de caractéristiques supplémentaires dans le rapport</param>
        /// <returns>L'enum de chargement</returns>
        private static ProduitBaseChargementEnum DonnerChargementProduitEnum(List<RGChampBase> listeChampArtic, bool existeChampZoneLibreListe, bool existeChampProduitCarac)
        {
            // The flags are combined with OR, starting from no loading. Article fields with no
            // loading needs plus free zone fields give just ZoneLibreListe.
            ProduitBaseChargementEnum produitChargementEnum = ProduitBaseChargementEnum.SansChargement;
            if (listeChampArtic != null)
            {
                // The article fields determine which product parts have to be loaded.
                produitChargementEnum |= ArticleBaseRGTransformation.ChargementEnum(listeChampArtic);
            }

            if (existeChampZoneLibreListe)
            {
                produitChargementEnum |= ProduitBaseChargementEnum.ZoneLibreListe;
            }

            if (existeChampProduitCarac)
            {
                produitChargementEnum |= ProduitBaseChargementEnum.Caracteristique;
            }

            return produitChargementEnum;
        }

        /// <summary>
        /// Méthode permettant de charger le produit à imprimer.
        /// </summary>
        /// <param name="listeChampArtic">L'article</param>
        /// <param name="existeChampZoneLibreListe">Indique s'il existe des champs ZLL dans le rapport</param>
        /// <param name="existeChampProduitCarac">Indique s'il existe des champs de caractéristiques supplémentaires dans le rapport</param>
        /// <param name="chargementProduit">enum de chargement</param>
        /// <param name="ligne">DataRow contenant les infos du produit</param>
        /// <param name="produit">produitBase associé</param>
        private void ChargerProduit(List<RGChampBase> listeChampArtic, bool existeChampZoneLibreListe, bool existeChampProduitCarac, ProduitBaseChargementEnum chargementProduit, DataRow ligne, out ProduitBase produit)
        {
            // A product is only loaded when article fields, free zones or characteristics need
            // one. Otherwise produit is null.
            if ((listeChampArtic != null && listeChampArtic.Count > 0) || existeChampZoneLibreListe || existeChampProduitCarac)
            {
                // A DBNull id converts to an empty string, so rows without a product get a null
                // product and make no service call.
                if (!String.IsNullOrEmpty(Convert.ToString(ligne[PreparationProduitRGChampReserve.ProduitId], CultureInfo.InvariantCulture)))
                {
                    BusinessResult brChargement;
                    Guid produitId = (Guid)ligne[PreparationProduitRGChampReserve.ProduitId];
                    // One service call is made per row, with the loading flags computed once by
                    // the caller. The result is null-checked later by the fill helpers.
                    produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produitId, chargementProduit, out brChargement);
                    GlobalBr.Merge(brChargement);
                }
                else
                {
                    produit = null;
                }
            }
            else
            {
                produit = null;
            }
        }

        /// <summary>
        /// Méthode permettant de construire la table pour les composantes colis.
        /// </summary>
        /// <param name="iterations">Liste de champs du rapport</param>
        /// <returns>Table qui sera fournie au rapport</returns>
        private DataTable ConstruireTableArticleAssocie(Iteration iterations)
        {
            // The associated-article helper is disposed once its table is built. The rows are
            // linked to the preparation rows through the document and detail id columns.
            using (ImpressionExpeditionArticleAssocie articAssociePrepa = new ImpressionExpeditionArticleAssocie(DonnerExpeditionId(), Context))
            {
                return articAssociePrepa.ConstruireTableArticleAssocie(
                                                                       iterations,
                                                                       PreparationProduitRGChampReserve.DocumentId, 
                                                                       PreparationProduitRGChampReserve.DocDetailId, 
                                                                       GlobalBr);
            }
        }

        /// <summary>
        /// Méthode permettant de construire la table pour les infos palettes.
        /// </summary>
        /// <param name="iterations">Liste de champs du rapport</param>
        /// <returns>Table qui sera fournie au rapport</returns>
        private DataTable ConstruireTableRecapPalette(Iteration iterations)
        {
            // The pallet summary covers the whole shipment and ignores the document order.
            ImpressionExpeditionRecapPalette recapPaletteIteration = new ImpressionExpeditionRecapPalette(Context);
            return recapPaletteIteration.ConstruireTableRecapPalette(iterations, DonnerExpeditionId(), GlobalBr);
        }

        /// <summary>
        /// Méthode permettant d'assurer la construction des données nécessaires à l'impression de l'expédition (produit).
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // Iteration names are compared exactly, with case, and PREPARATION_PRODUIT is only
            // served as the root. Any other iteration gets no DataSource from this handler.
            if (e.Iteration.IsRoot && e.Iteration.Name == "PREPARATION_PRODUIT")
            {
                // The reader runs over the sorted table built by ContruireTableResultat.
                e.DataSource = ContruireTableResultat(e.Iteration).CreateDataReader();
            }
            else if (e.Iteration.Name == "COMPOSANTS_COLIS")
            {
                e.DataSource = ConstruireTableArticleAssocie(e.Iteration).CreateDataReader();
            }
            else if (e.Iteration.Name == "RECAP_PALETTE")
            {
                e.DataSource = ConstruireTableRecapPalette(e.Iteration).CreateDataReader();
            }
        }

        /// <summary>
        /// Méthode permettant de gérer les champs uniques du rapport
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void RequestBehavior_NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            foreach (FieldData field in e.FieldsData)
            {
                // Fields already filled by AssignedUniqueField are skipped, so the switch only
                // handles the rest.
                if (!AssignedUniqueField(field))
                {
                    // After the first failure the loop stops, leaving the remaining fields without
                    // a value.
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }

                    // A column name not listed below leaves the field's value untouched.
                    switch (field.Field.DataColumnName)
                    {
                        case "ZZCODESOCIE":
                        case "ZZNRTVASOCIE":
                        case "ZZLIBSOCIETE":
                        case "ZZNRSIRETSOCIE":
                        case "ZZNRACCISESOCIE":
                        case "ZZNRAPESOCIE":
                        case "ZZCNUF":
                        case "ZZCAPITALSOCIE":
                            field.Value = DonnerValeurSociete(field.Field.DataColumnName);
                            break;

                        case "ZZPOIDSNETEXPE":
                        case "ZZPOIDSBRUTEXPE":
                        case "ZZCONSIGNEPREPA":
                        case "ZZCONSIGNEEXPE":
                        case "ZZNBPALETTEEXPE":
                        case "ZZNBCOLISEXPE":
                        case "ZZVOLUMEEXPE":
                        case "ZZEQUI75EXPE":
                            field.Value = DonnerValeurChampsUnique(field.Field.DataColumnName);
                            break;

                        case "ZZNREXPEDITION":
                        case "ZZDATEEXPEDITION":
                            field.Value = DonnerValeurExpedition(field.Field.DataColumnName);
                            break;

                        case "ZZDOSSIERMULTISOCIETE":
                            // Set to CODE_OUI or CODE_NON depending on whether the multi-company
                            // concept is visible.
                            field.Value = VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.Multisocietaire) ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                            break;
                        case "ZZCODEVOLUME":
                            field.Value = DeterminerCodeVolume();
                            break;
                        case "ZZCODEQTCOLIS":
                            field.Value = DeterminerCodeQtColis();
                            break;
                        case "ZZDATEDUJOUR":
                            // Uses the file's working date from the UI context, not the system
                            // clock.
                            field.Value = UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
                            break;
                        case "ZZCOPYRIGHTCLIENT":
                            field.Value = UIContextBase<InfosAppliUIContext>.DefaultContext.CopyRightClient;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de gérer la récupération du formulaire à imprimer
        /// </summary>
        /// <param name="sender">Objet déclencheur de l'évènement</param>
        /// <param name="e">Paramètres de l'évènement</param>
        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // The form code is the one chosen in Imprimer, through the dialog or the grouped
            // settings.
            string codeForm = this.InfoRetour.CodeForm;
            System.IO.Stream stream = FormImpressionInteropServiceProxy.Instance.ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormEXPPreparationProduits, codeForm, out BusinessResult br);
            // The stream and name are set only on success. On failure the error goes into
            // GlobalBr, and the report request gets nothing.
            if (br.IsSuccess)
            {
                e.ReportStream = stream;
                e.ReportName = codeForm;
            }
            else
            {
                GlobalBr.Merge(br);
            }
        }

        /// <summary>
        /// Retourne l'id de l'expedition
        /// </summary>
        /// <returns>L'id l'expedition</returns>
        protected override Guid DonnerExpeditionId()
        {
            // Set by Imprimer. Before the first call it is Guid.Empty.
            return _expeditionId;
        }

        /// <summary>
        /// Retourne la liste des_ids de document
        /// </summary>
        /// <returns>La liste des ids de document</returns>
        protected override List<Guid> DonnerOrdreTriDocumentId()
        {
            // Returns the stored list itself, which is the caller's list from Imprimer.
            return _ordreTriDocumentId;
        }

        /// <summary>
        /// Récupère les informations de l'expédition sélectionné.
        /// </summary>
        /// <param name="nomColonne">Nom de la colonne</param>
        /// <returns>Valeur suivant le nom</returns>
        private object DonnerValeurExpedition(string nomColonne)
        {
            switch (nomColonne)
            {
                case "ZZNREXPEDITION":
                    // A shipment without a number prints 0, through GetValueOrDefault.
                    return this.Expedition.Nr.GetValueOrDefault();
                case "ZZDATEEXPEDITION":
                    return this.Expedition.DtExpedition;
                // Names that are not handled yield an empty string instead of null.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Récupère les champs uniques de la preparation.
        /// </summary>
        /// <param name="nomColonne">Nom de la colonne</param>
        /// <returns>Valeur suivant le nom</returns>
        private object DonnerValeurChampsUnique(string nomColonne)
        {
            // Every value comes from ChampsUniques, loaded once at the start of Imprimer for this
            // shipment and document order.
            switch (nomColonne)
            {
                case "ZZPOIDSNETEXPE":
                    return ChampsUniques.PoidsNet;
                case "ZZPOIDSBRUTEXPE":
                    return ChampsUniques.PoidsBrut;
                case "ZZCONSIGNEPREPA":
                    return ChampsUniques.ConsignesPreparation;
                case "ZZCONSIGNEEXPE":
                    return ChampsUniques.ConsignesExpedition;
                case "ZZNBPALETTEEXPE":
                    return ChampsUniques.NbPalette;
                case "ZZNBCOLISEXPE":
                    return ChampsUniques.NbColis;
                case "ZZVOLUMEEXPE":
                    return ChampsUniques.Volume;
                case "ZZEQUI75EXPE":
                    return ChampsUniques.Equivalent75;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Récupère les informations de la société courante sélectionné.
        /// </summary>
        /// <param name="nomColonne">Nom de la colonne</param>
        /// <returns>Valeur suivant le nom</returns>
        private object DonnerValeurSociete(string nomColonne)
        {
            switch (nomColonne)
            {
                case "ZZCODESOCIE":
                    return Societe.Dossier.Code;
                case "ZZNRTVASOCIE":
                    return Societe.Dossier.Entreprise.NrTvaIntracommunautaire;
                case "ZZLIBSOCIETE":
                    return EntrepriseFacturanteRules.DonnerRaisonSociale(Societe);
                case "ZZNRSIRETSOCIE":
                    return EntrepriseFacturanteRules.DonnerSiret(Societe);
                case "ZZNRACCISESOCIE":
                    return EntrFisc.NrAccise;
                case "ZZNRAPESOCIE":
                    return Societe.Dossier.Entreprise.Description.CodeApe2;
                case "ZZCNUF":
                    BusinessResult br;
                    // The EDI parameters are loaded again for each CNUF request.
                    ParamEDISociete paramEdiSoc = InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(Societe.Id, out br);
                    // On failure, an empty string is printed and the error is not merged into
                    // GlobalBr, so printing goes on.
                    if (!br.IsSuccess)
                    {
                        return string.Empty;
                    }

                    return paramEdiSoc.CNUF;
                case "ZZCAPITALSOCIE":
                    return Societe.Dossier.Entreprise.Description.MontantCapital;
                default:
                    // Any other name yields an empty string.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Détermine la nomenclature du volume
        /// </summary>
        /// <returns>retourne le nom de la nomenclature</returns>
        private string DeterminerCodeVolume()
        {
            // Only the first packing of the shipment decides the result: "C" for a Colis grouping,
            // "Q" for a Palette grouping, and an empty string when there is no packing or any
            // other grouping.
            if (this.Expedition.Colisages != null && this.Expedition.Colisages.Count > 0)
            {
                if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Colis)
                {
                    return "C";
                }
                else if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Palette)
                {
                    return "Q";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Détermine la nomenclature quantité colis
        /// </summary>
        /// <returns>retourne le nom de la nomenclature</returns>
        private string DeterminerCodeQtColis()
        {
            // Same rule as above: the first packing's grouping gives "C" for Colis, "Q" for
            // Palette, and an empty string otherwise.
            if (this.Expedition.Colisages != null && this.Expedition.Colisages.Count > 0)
            {
                if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Colis)
                {
                    return "C";
                }
                else if (this.Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Palette)
                {
                    return "Q";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Méthode permettant de vérifier si on doit ajouter des champs supplémentaires pour le tri dans le cas où un article composé est utilisé dans l'impression.
        /// </summary>
        /// <param name="champsImpression">Liste des champs à utiliser dans l'impression</param>
        /// <returns>Renvoit Vrai si un champ pour la désignation longue de l'article est présent</returns>
        private static bool RenvoiChampsImpressionNecessairePourTri(List<string> champsImpression)
        {
            // The checks ignore case, and each reserved column missing from the list is added, so
            // that every column named in the sort orders exists in the loaded table.
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.ArticleCompose.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.ArticleCompose);
            }

            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.ColisPanache.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.ColisPanache);
            }

            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.TypeCicrulation.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.TypeCicrulation);
            }

            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.EmballageColis.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.EmballageColis);
            }

            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.PrepProduitQte.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.PrepProduitQte);
            }

            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PreparationProduitRGChampReserve.PrepProduitArtic.ToUpper(CultureInfo.InvariantCulture)) == null)
            {
                champsImpression.Add(PreparationProduitRGChampReserve.PrepProduitArtic);
            }

            // TriColisPanache is appended without checking, so it is always loaded, since the two
            // named sort orders include it.
            champsImpression.Add(PreparationProduitRGChampReserve.TriColisPanache);
            // The result only reflects whether the long label is requested. The columns added
            // above have no effect on it.
            return RenvoiChampsNecessairePourLibelleLong(champsImpression);
        }

        /// <summary>
        /// Méthode permettant de vérifier si on doit ajouter des champs supplémentaires pour le tri dans le cas où un article composé est utilisé dans l'impression.
        /// </summary>
        /// <param name="champsImpression">Liste des champs à utiliser dans l'impression</param>
        /// <returns>Renvoit Vrai si un champ pour le red de la synthèse d'article est présent</returns>
        private static bool RenvoiChampsNecessairePourLibelleLong(List<string> champsImpression)
        {
            bool synthArticleRedScan = false;
            // When the form asks for LibarLib, the article long label and LibarId columns are also
            // loaded. The true result then makes ChargerInformationsConcernantProduit fill
            // LibarLib from each product.
            if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PropositionColisageRGChampReserve.LibarLib.ToUpper(CultureInfo.InvariantCulture)) != null)
            {
                synthArticleRedScan = true;
                if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == PropositionColisageRGChampReserve.ArticleLibarLib.ToUpper(CultureInfo.InvariantCulture)) == null)
                {
                    champsImpression.Add(PropositionColisageRGChampReserve.ArticleLibarLib);
                }

                if (champsImpression.Find(c => c.ToUpper(CultureInfo.InvariantCulture) == ExpColisageDetailBaseRGChampCst.LibarId.ToUpper(CultureInfo.InvariantCulture)) == null)
                {
                    champsImpression.Add(ExpColisageDetailBaseRGChampCst.LibarId);
                }
            }

            return synthArticleRedScan;
        }

        /// <summary>
        /// Méthode permettant de charger les informations du produit sélectionné
        /// </summary>
        /// <param name="dtPreparationProduit">Datable contenant l'expédition sélectionné</param>
        /// <param name="listeChampArtic">Liste des champs de l'article</param>
        /// <param name="listeChampArticleCondi">Liste des champs de l'article du condi</param>
        /// <param name="existeChampZoneLibreListe">Indique s'il existe des champs ZLL dans le rapport</param>
        /// <param name="existeChampProduitCarac">Indique s'il existe des champs de caractéristiques supplémentaires dans le rapport</param>
        /// <param name="tableauZoneLibreListe">Tableau des zones libre</param>
        /// <param name="listeValeurZoneListe">Liste de valeur de zone liste</param>
        /// <param name="tableauCaractLibre">Tableau des caractéristique artocle</param>
        /// <param name="codeLangue">Code de la langue utilisateur</param>
        /// <param name="gererDesignationLongueArticle">Booléen indiquant s'il faut gérer la désignation longue de l'article du rapport</param>
        private void ChargerInformationsConcernantProduit(
                                                        DataTable dtPreparationProduit,
                                                        List<RGChampBase> listeChampArtic,
                                                        List<RGChampBase> listeChampArticleCondi,
                                                        bool existeChampZoneLibreListe,
                                                        bool existeChampProduitCarac,
                                                        List<RGChampBase>[] tableauZoneLibreListe,
                                                        Dictionary<string, string>[] listeValeurZoneListe,
                                                        List<RGChampBase>[] tableauCaractLibre,
                                                        string codeLangue,
                                                        bool gererDesignationLongueArticle)
        {
            // The whole pass is skipped when no article, packaging, free zone or characteristic
            // field is requested, leaving the rows as the loader returned them.
            if ((listeChampArtic != null && listeChampArtic.Count > 0) || (listeChampArticleCondi != null && listeChampArticleCondi.Count > 0) || existeChampZoneLibreListe || existeChampProduitCarac)
            {
                ProduitBase produit;
                // The loading flags are computed once, outside the row loop.
                ProduitBaseChargementEnum chargementProduit = DonnerChargementProduitEnum(listeChampArtic, existeChampZoneLibreListe, existeChampProduitCarac);

                ProduitBaseChargementEnum chargementProduitCondi = ProduitBaseChargementEnum.SansChargement;
                if (listeChampArticleCondi != null)
                {
                    chargementProduitCondi |= ArticleBaseRGTransformation.ChargementEnum(listeChampArticleCondi);
                }

                foreach (DataRow ligne in dtPreparationProduit.Rows)
                {
                    ChargerProduit(listeChampArtic, existeChampZoneLibreListe, existeChampProduitCarac, chargementProduit, ligne, out produit);
                    // A loading failure stops the loop, so the current row and all later rows stay
                    // unfilled.
                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }

                    // Article columns are filled from produit, which can be null for rows without
                    // a product or when no load was needed.
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(ligne, listeChampArtic, produit, codeLangue);

                    // Each free zone is filled with its own field list and the value dictionary
                    // built before the loop.
                    ImpressionExpedition.RenseignerZoneLibreListe(1, tableauZoneLibreListe[0], produit, listeValeurZoneListe[0], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(2, tableauZoneLibreListe[1], produit, listeValeurZoneListe[1], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(3, tableauZoneLibreListe[2], produit, listeValeurZoneListe[2], ligne);
                    ImpressionExpedition.RenseignerZoneLibreListe(4, tableauZoneLibreListe[3], produit, listeValeurZoneListe[3], ligne);

                    RenseignerArticCaracLibre(1, tableauCaractLibre[0], produit, ligne);
                    RenseignerArticCaracLibre(2, tableauCaractLibre[1], produit, ligne);
                    RenseignerArticCaracLibre(3, tableauCaractLibre[2], produit, ligne);
                    RenseignerArticCaracLibre(4, tableauCaractLibre[3], produit, ligne);
                    RenseignerArticCaracLibre(5, tableauCaractLibre[4], produit, ligne);
                    RenseignerArticCaracLibre(6, tableauCaractLibre[5], produit, ligne);
                    RenseignerArticCaracLibre(7, tableauCaractLibre[6], produit, ligne);
                    RenseignerArticCaracLibre(8, tableauCaractLibre[7], produit, ligne);
                    RenseignerArticCaracLibre(9, tableauCaractLibre[8], produit, ligne);

                    if (gererDesignationLongueArticle)
                    {
                        // The long label comes from the complemented product. It is null when the
                        // row has no product or the product has no complement.
                        ligne[PropositionColisageRGChampReserve.LibarLib] = produit != null && produit.ProduitComplementeInterop != null ? produit.ProduitComplementeInterop.LibLong : null;
                    }

                    // The packaging product replaces produit for the rest of the iteration. It is
                    // only loaded when packaging fields are requested and the row has a
                    // CondiProduitId.
                    if (listeChampArticleCondi != null && listeChampArticleCondi.Count > 0 && !String.IsNullOrEmpty(Convert.ToString(ligne[PreparationProduitRGChampReserve.CondiProduitId], CultureInfo.InvariantCulture)))
                    {
                        BusinessResult br;
                        produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId((Guid)ligne[PreparationProduitRGChampReserve.CondiProduitId], chargementProduitCondi, out br);
                        GlobalBr.Merge(br);
                    }
                    else
                    {
                        produit = null;
                    }

                    if (!GlobalBr.IsSuccess)
                    {
                        break;
                    }

                    // The packaging article columns use the flags computed from the packaging
                    // fields alone.
                    ArticleBaseRGTransformation.RenseignerColonnesInterop(ligne, listeChampArticleCondi, produit, codeLangue);
                }

                // The changes are committed so that the DefaultView sort and ToTable see the rows
                // as unchanged.
                dtPreparationProduit.AcceptChanges();
            }
        }

        /// <summary>
        /// Construit l'ordre de tri des lignes à partir des tris demandés par l'impression.
        /// </summary>
        /// <param name="iterations">Edition en cours</param>
        /// <returns>Ordre de tri des lignes</returns>
        private static string ConstruireOrdreTri(Iteration iterations)
        {
            // Throws when iterations is null.
            Lanlavik.Requires.NotNull(iterations, "iterations");

            string ordreTri = string.Empty;
            if (iterations.SortDescriptions != null)
            {
                List<string> listeCriteres = new List<string>();
                List<string> listeChamps = new List<string>();
                foreach (SortDescription sortCritere in iterations.SortDescriptions)
                {
                    // The list is reset for every sort description; a field name matching neither
                    // reserved sort is sorted on by itself when the form loads it, and otherwise
                    // adds nothing.
                    listeChamps.Clear();
                    //Tri classique
                    if (string.Equals(sortCritere.FieldName, PreparationProduitRGChampReserve.PrepProduitTriStandard, StringComparison.OrdinalIgnoreCase))
                    {
                        // The standard order groups rows by mixed package, then composite article,
                        // mixed-package sort key, article, quantity, packaging and circulation
                        // type.
                        listeChamps = new List<string> { PreparationProduitRGChampReserve.ColisPanache, PreparationProduitRGChampReserve.ArticleCompose, PreparationProduitRGChampReserve.TriColisPanache, PreparationProduitRGChampReserve.PrepProduitArtic, PreparationProduitRGChampReserve.PrepProduitQte, PreparationProduitRGChampReserve.EmballageColis, PreparationProduitRGChampReserve.TypeCicrulation };
                    }
                    //Tri emballage
                    else if (string.Equals(sortCritere.FieldName, PreparationProduitRGChampReserve.PrepProduitTriEmballage, StringComparison.OrdinalIgnoreCase))
                    {
                        // The packaging order moves the packaging column right after the
                        // mixed-package column, ahead of the article columns.
                        listeChamps = new List<string> { PreparationProduitRGChampReserve.ColisPanache, PreparationProduitRGChampReserve.EmballageColis, PreparationProduitRGChampReserve.ArticleCompose, PreparationProduitRGChampReserve.TriColisPanache, PreparationProduitRGChampReserve.PrepProduitArtic, PreparationProduitRGChampReserve.PrepProduitQte, PreparationProduitRGChampReserve.TypeCicrulation };
                    }
                    else if (iterations.Fields.Any(f => string.Equals(f.Name, sortCritere.FieldName, StringComparison.OrdinalIgnoreCase)))
                    {
                        listeChamps.Add(sortCritere.FieldName);
                    }
                    else
                    {
                        continue;
                    }

                    // The direction is applied to every column of the criterion. A descending
                    // standard sort gives "ColisPanache DESC, ArticleCompose DESC, …,
                    // TypeCicrulation DESC", while an ascending one adds no suffix.
                    string sens = sortCritere.SortDirection == SortDirection.Descending ? " DESC" : string.Empty;
                    string separateur = sens + ", ";
                    listeCriteres.Add(string.Join(separateur, listeChamps) + sens);
                }

                // The criteria are joined in the order the form declared them.
                ordreTri = string.Join(" , ", listeCriteres);
            }

            //Tri automatique
            if (string.IsNullOrEmpty(ordreTri))
            {
                // Used when the form declares no sort or none of its sorts matched a known field.
                // Unlike the standard order, it leaves out TriColisPanache.
                ordreTri = PreparationProduitRGChampReserve.ColisPanache + ", " + PreparationProduitRGChampReserve.ArticleCompose + ", " + PreparationProduitRGChampReserve.PrepProduitArtic + ", " + PreparationProduitRGChampReserve.PrepProduitQte + ", " + PreparationProduitRGChampReserve.EmballageColis + ", " + PreparationProduitRGChampReserve.TypeCicrulation;
            }

            return ordreTri;
        }
        #endregion
    }
}
