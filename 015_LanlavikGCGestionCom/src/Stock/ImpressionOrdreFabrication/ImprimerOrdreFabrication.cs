/*
 * Prints a manufacturing order through the report engine. Imprimer stores the order id and carton
 * count, loads lot labels and asks the print-choice service which form to use. Unless the choice
 * is abandoned, it renders the document with a DataSourceRequestBehavior: NeedReport supplies the
 * form stream, and NeedIterationData fills the ORDRE, ARTICLE and COMPOSANT iterations. ARTICLE
 * rows are loaded for the order id of the current ORDRE record, and COMPOSANT rows for the order
 * id of the current ARTICLE record. Before the report reads the rows, they are enriched with lot,
 * supplier, company, product and country details. Every step merges its errors into one shared
 * BusinessResult, and once that result holds an error the callbacks stop handing data to the
 * renderer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Rendering;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionOrdreFabrication
{
    using Reporting = Lanlavik.Reporting;
    /// <summary>
    /// Classe permettant d'imprimer un ordre de fabrication
    /// </summary>
    public class ImprimerOrdreFabrication : ImpressionRGBase
    {
        #region Attributs

        /// <summary>
        /// Gère les erreur d'impression lors de la création du document
        /// </summary>
        private BusinessResult _erreurImpression = new BusinessResult();

        /// <summary>
        /// Liste des lots pour une ligne de l'ordre de fabrication
        /// </summary>
        List<LotInterop> listeLot = new List<LotInterop>();

        #endregion

        #region Propriétés

        /// <summary>
        /// Propriétés contenant le retour de service d'impression Unique (nom de la forme)
        /// </summary>
        protected ReportGInfoRetour InfoRetour
        {
            // Set from the print-choice dialog in Imprimer and read again in
            // RequestBehaviorNeedReport, which takes the chosen form code from it.
            get;
            set;
        }

        /// <summary>
        /// Ordre de fabrication id
        /// </summary>
        private Guid OrdreFabricationId
        {
            // Only the ORDRE iteration uses this id. The ARTICLE and COMPOSANT iterations take
            // their order id from the current record of their parent iteration.
            get;
            set;
        }

        /// <summary>
        /// Nombre de cartons
        /// </summary>
        private int NbCartons
        {
            // Copied unchanged into the NbCarton column of every article row.
            get;
            set;
        }

        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// Permet d'imprimer l'ordre de fabrication
        /// </summary>
        /// <param name="ordreFabricationId">L'identifiant de l'ordre de fabrication</param>
        /// <param name="nbCartons">Le nombre de carton</param>
        /// <param name="listeLotId">Liste des identifiants des lots de l'ordre de fabrication</param>
        /// <returns>Le résultat de l'édition</returns>
        public BusinessResult Imprimer(Guid ordreFabricationId, int nbCartons, List<Guid> listeLotId)
        {

            // on recupère les libellés des lots pour une ligne de l'ordre de fabrication
            // ces libellés ne sont pas mis en cache
            if (!listeLotId.IsNullOrEmpty())
            {
                // The returned list replaces the current one, and its lots are later matched by
                // code, ignoring case.
                listeLot = LotInteropServiceProxy.Instance.RenseignerInfosLots(listeLotId);
            }

            // Both values are stored before rendering starts, because the data callbacks read them
            // from the instance and not from parameters.
            OrdreFabricationId = ordreFabricationId;
            NbCartons = nbCartons;

            // Only the form type and form code are sent. The chosen form comes back in
            // InfoRetour.CodeForm.
            var infosQueEntiteMemeSiAbandon =
                new ReportGChoixImpression
                {
                    TypeForme = CommonCst.TypForm.TypFormOrdreFabrication,
                    CodeForme = CommonCst.CodeForm.CodeFormOrdreFabrication,
                };

            BusinessResult erreur;
            // A null return, Abandon set or an empty CodeForm all skip rendering below, and the
            // method then returns only the errors gathered so far.
            InfoRetour =
                ReportGInteropServiceProxy
                .Instance
                .OuvrirChoixImpression(infosQueEntiteMemeSiAbandon, out erreur);

            // A failed dialog call returns at once, before any renderer is built.
            _erreurImpression.Merge(erreur);
            if (!_erreurImpression.IsSuccess)
            {
                return _erreurImpression;
            }

            //On affiche le rapport
            if (InfoRetour != null && !InfoRetour.Abandon && !String.IsNullOrEmpty(InfoRetour.CodeForm))
            {
                // The handlers are attached before the behavior is added and before
                // ImprimerDocumentVers runs, since the renderer gets its form and data only
                // through these events. The using block disposes the renderer afterwards.
                using (DocumentRender dr = new DocumentRender())
                {
                    DataSourceRequestBehavior requestBehavior = new Reporting.Data.Behaviors.Request.DataSourceRequestBehavior();
                    requestBehavior.NeedReport += RequestBehaviorNeedReport;
                    requestBehavior.NeedUniqueFieldsData += RequestBehaviorNeedUniqueFieldsData;
                    requestBehavior.NeedIterationData += RequestBehaviorNeedIterationData;

                    dr.RequestBehaviors.Add(requestBehavior);

                    BusinessResult erreur2;
                    // Errors from printing are added to those already merged by the callbacks, so
                    // the caller gets both kinds in one result.
                    ReportGInteropServiceProxy.Instance.ImprimerDocumentVers(dr, InfoRetour, out erreur2);
                    _erreurImpression.Merge(erreur2);
                }
            }

            // The same field instance is returned, so the caller sees every error merged during
            // the dialog, the rendering and the callbacks.
            return _erreurImpression;
        }
        /// <summary>
        ///  Alimente les champs avant leur utilisation
        /// </summary>
        private void RequestBehaviorNeedUniqueFieldsData(object sender, Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
        }
        /// <summary>
        /// Permet de recupérer le flux en fonction de la forme utilisé
        /// </summary>
        private void RequestBehaviorNeedReport(object sender, Reporting.Data.Behaviors.Request.NeedReportEventArgs e)
        {
            // The one form code chosen in the dialog is used both to load the form stream and as
            // the report name.
            String codeForm = InfoRetour.CodeForm;

            BusinessResult resultat;
            Stream flux = FormImpressionInteropServiceProxy
                            .Instance
                            .ChargerFormImpressionAvecFlux(CommonCst.TypForm.TypFormOrdreFabrication, codeForm, out resultat);
            _erreurImpression.Merge(resultat);

            // When the load fails or the stream is null, ReportStream stays unset, so the renderer
            // gets no form.
            if (_erreurImpression.IsSuccess && flux != null)
            {
                e.ReportStream = flux;
                e.ReportName = codeForm;
            }
        }

        /// <summary>
        /// Alimente les données du document par tableau
        /// </summary>
        private void RequestBehaviorNeedIterationData(object sender, Reporting.Data.Behaviors.Request.NeedIterationDataEventArgs e)
        {
            // Names are compared ignoring case. Any iteration with another name is ignored and
            // gets no data source.
            if (String.Equals(e.Iteration.Name, ImpressionOrdreFabricationRG.TypeIteration.ORDRE, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataOrdre(e);
            }
            if (String.Equals(e.Iteration.Name, ImpressionOrdreFabricationRG.TypeIteration.ARTICLE, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataArticle(e);
            }
            if (String.Equals(e.Iteration.Name, ImpressionOrdreFabricationRG.TypeIteration.COMPOSANT, StringComparison.OrdinalIgnoreCase))
            {
                RenseignerIterationDataComposant(e);
            }
        }

        /// <summary>
        /// Alimente les données du document par tableau (composant)
        /// </summary>
        private void RenseignerIterationDataComposant(NeedIterationDataEventArgs e)
        {
            // Components are supplied only when the iteration is nested under ARTICLE and the
            // current article record has an order id. Otherwise DataSource stays unset.
            if (e.Iteration.ParentIteration != null
                && String.Equals(e.Iteration.ParentIteration.Name
                                 , ImpressionOrdreFabricationRG.TypeIteration.ARTICLE, StringComparison.OrdinalIgnoreCase)
                && e.Iteration.ParentIteration.CurrentDataRecord[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.OrdreFabricationId] != DBNull.Value)
            {
                Guid ordreId =
                    (Guid)e.Iteration.ParentIteration.CurrentDataRecord[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.OrdreFabricationId];

                // Each time this iteration is requested, the service is queried again for the
                // order id of the current parent record.
                BusinessResult<DataTable> result = ServiceProviderHelper<IImpressionOrdreFabricationService>.Instance.
                                                      ChargerDonneesComposants(ordreId);
                _erreurImpression.Merge(result);

                // On error or on a null table, the method returns with no data source, so this
                // section prints no rows.
                if (!_erreurImpression.IsSuccess || result.Value == null)
                {
                    return;
                }
                
                // Rows are enriched in place before the reader is built, so the report reads the
                // completed values.
                foreach (DataRow ligne in result.Value.Rows)
                {
                    AlimenterInfosDelphiComposant(ligne);
                }

                if (result.Value != null)
                {
                    // The reader wraps the table after enrichment, so the report reads the added
                    // columns.
                    e.DataSource = new DataTableReader(result.Value);

                    // Each report field is bound to a table column by looking up its name in
                    // ComposantColonneRG.
                    foreach (var f in e.Iteration.Fields)
                    {
                        f.DataColumnName =
                            new ImpressionOrdreFabricationRules().DonnerDataColumnNameAPartirNomChampsFichierRG(
                               typeof (ImpressionOrdreFabricationRG.ComposantColonneRG), (f.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Alimente les champs libres des composants
        /// </summary>
        /// <param name="ligne"></param>
        private void AlimenterInfosDelphiComposant(DataRow ligne)
        {
            // BeginEdit and EndEdit wrap all the writes below into one edit of the row.
            ligne.BeginEdit();

            // libellé du lot
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeLot] != DBNull.Value)
            {
                // Example: a row code "ab12" matches a lot coded "AB12". If no lot matches, LibLot
                // keeps its loaded value.
                string codeLotAttendu = (string)ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeLot];
                var lot = this.listeLot.Find(app => string.Compare(app.Code, codeLotAttendu, StringComparison.OrdinalIgnoreCase) == 0);
                if (lot != null)
                {
                    ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.LibLot] = lot.Libelle;
                }
            }

            // informations fournisseur
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.TiersId] != DBNull.Value)
            {
                // The supplier is loaded by the row's tiers id, and its code, last name and first
                // name are copied into the row.
                Guid composantTiersId = (Guid)ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.TiersId];

                BusinessResult erreurChargementFournisseur;

                var fournisseur =
                    this.InstanceFor<FournisseurUIService>()
                    .DonnerElement(composantTiersId, out erreurChargementFournisseur);

                // After an error here the row loop still goes on, but the supplier and product
                // details of later rows are no longer written.
                _erreurImpression.Merge(erreurChargementFournisseur);

                if (_erreurImpression.IsSuccess)
                {
                    if (fournisseur != null)
                    {
                        //Informations fournisseur
                        ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeFournisseur] = fournisseur.Code;
                        ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.NomFournisseur] = fournisseur.Nom;
                        ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.PrenomFournisseur] = fournisseur.Prenom;

                    }
                }
            }

            // informations du produit
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.ProduitId] != DBNull.Value)
            {
                // Asking for InfosComplementeInterop is what fills ProduitComplementeInterop,
                // whose LibLong becomes DesignationArticle.
                Guid produitId = (Guid)ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.ProduitId];

                BusinessResult erreurChargementProduit;

                var produit = base.InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produitId, ProduitBaseChargementEnum.InfosComplementeInterop, out erreurChargementProduit);
                _erreurImpression.Merge(erreurChargementProduit);
                if (_erreurImpression.IsSuccess 
                    && produit != null
                    && produit.ProduitComplementeInterop != null)
                {
                    ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.DesignationArticle] = produit.ProduitComplementeInterop.LibLong;
                }
            }

            // Ends the edit opened at the start of the method.
            ligne.EndEdit();
        }

        /// <summary>
        /// Alimente les données du document par tableau  (article)
        /// </summary>
        private void RenseignerIterationDataArticle(NeedIterationDataEventArgs e)
        {
            // Articles are supplied only under an ORDRE parent whose current record has an order
            // id. Otherwise DataSource stays unset.
            if (e.Iteration.ParentIteration != null
                && String.Equals(e.Iteration.ParentIteration.Name
                                 , ImpressionOrdreFabricationRG.TypeIteration.ORDRE, StringComparison.OrdinalIgnoreCase)
                && e.Iteration.ParentIteration.CurrentDataRecord[ImpressionOrdreFabricationLibelleColonne.OrdreColonne.OrdreFabricationId] != DBNull.Value)
            {
                Guid ordreId =
                    (Guid)e.Iteration.ParentIteration.CurrentDataRecord[ImpressionOrdreFabricationLibelleColonne.OrdreColonne.OrdreFabricationId];

                // The query is made again for each parent record that asks for this iteration.
                BusinessResult<DataTable> result = ServiceProviderHelper<IImpressionOrdreFabricationService>.Instance.
                                                      ChargerDonneesArticle(ordreId);
                _erreurImpression.Merge(result);

                // On error or on a null table, the article section gets no data source.
                if (!_erreurImpression.IsSuccess || result.Value == null)
                {
                    return;
                }

                foreach (DataRow ligne in result.Value.Rows)
                {
                    // Rows are filled in place before the reader is built.
                    AlimenterInfosDelphiArticle(ligne);
                }

                if (result.Value != null)
                {
                    // The enriched table becomes the data source of the article section.
                    e.DataSource = new DataTableReader(result.Value);

                    foreach (var f in e.Iteration.Fields)
                    {
                        // Field names are resolved against ArticleColonneRG to find the column
                        // each field reads.
                        f.DataColumnName =
                            new ImpressionOrdreFabricationRules().DonnerDataColumnNameAPartirNomChampsFichierRG(
                               typeof (ImpressionOrdreFabricationRG.ArticleColonneRG), (f.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Alimente les champs libres des articles
        /// </summary>
        /// <param name="ligne"></param>
        private void AlimenterInfosDelphiArticle(DataRow ligne)
        {
            // Groups the carton, lot, SIRET, product and country writes into one row edit.
            ligne.BeginEdit();

            // nb carton saisi à l'impression
            ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.NbCarton] = NbCartons;

            // libellé du lot 
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.CodeLot] != DBNull.Value)
            {
                // The lot label goes into DesignationLot, using the same case-insensitive code
                // match as for components.
                string codeLotAttendu = (string)ligne[ImpressionOrdreFabricationLibelleColonne.ComposantColonne.CodeLot];
                var lot = this.listeLot.Find(app => string.Compare(app.Code, codeLotAttendu, StringComparison.OrdinalIgnoreCase) == 0);
                if (lot != null)
                {
                    ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.DesignationLot] = lot.Libelle;
                }
            }

            // societe siret
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.SocieteId] != DBNull.Value)
            {
                // The company is loaded by SocieteId, and NumFiscal takes the SIRET that
                // EntrepriseFacturanteRules.DonnerSiret derives from it.
                Guid societeId = (Guid)ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.SocieteId];

                BusinessResult erreurChargementSociete;

                var societe = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(societeId, out erreurChargementSociete);
                _erreurImpression.Merge(erreurChargementSociete);
                if (_erreurImpression.IsSuccess)
                {
                    if (societe != null)
                    {
                        ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.NumFiscal] =
                            EntrepriseFacturanteRules.DonnerSiret(societe);
                    }
                }
            }

            // informations du produit
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.ProduitId] != DBNull.Value)
            {
                Guid produitId = (Guid)ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.ProduitId];

                BusinessResult erreurChargementProduit;

                // This is the same product lookup as for components, but here LibLong is written
                // into the article's DesignationArticle.
                var produit = base.InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produitId, ProduitBaseChargementEnum.InfosComplementeInterop, out erreurChargementProduit);
                _erreurImpression.Merge(erreurChargementProduit);
                if (_erreurImpression.IsSuccess
                    && produit != null
                    && produit.ProduitComplementeInterop != null)
                {
                    ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.DesignationArticle] = produit.ProduitComplementeInterop.LibLong;
                }
            }

            //Libellé pays de la société
            if (ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PaysSociete] != DBNull.Value)
            {
                // PaysSociete first holds an ISO country code and is overwritten in place with the
                // country label. If the lookup fails or finds nothing, the code is left in the
                // column.
                String codeIsoPays = (String)ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PaysSociete];

                BusinessResult resultat;

                var pays = base.InstanceFor<PaysUIService>().DonnerPaysParCodeIso(codeIsoPays, out resultat);
                _erreurImpression.Merge(resultat);
                if (_erreurImpression.IsSuccess)
                {
                    if (pays != null)
                    {
                        ligne[ImpressionOrdreFabricationLibelleColonne.ArticleColonne.PaysSociete] = pays.Libelle;
                    }
                }
            }

            // Ends the row edit. Later row-level lookups still run even if one of them failed.
            ligne.EndEdit();
        }

        /// <summary>
        /// Alimente les données du document par tableau (ordre)
        /// </summary>
        private void RenseignerIterationDataOrdre(NeedIterationDataEventArgs e)
        {
            // The top-level iteration has no parent record, so it uses the order id that Imprimer
            // stored.
            BusinessResult<DataTable> result = ServiceProviderHelper<IImpressionOrdreFabricationService>.Instance.
                                                      ChargerDonneesOrdreFabrication(OrdreFabricationId);
            _erreurImpression.Merge(result);

            if (!_erreurImpression.IsSuccess)
            {
                return;
            }

            // A null table leaves the ORDRE section without data. That also means no parent record
            // for the ARTICLE iteration.
            if (result.Value != null)
            {
                e.DataSource = new DataTableReader(result.Value);

                foreach (var f in e.Iteration.Fields)
                {
                    // Field names are mapped through OrdreColonneRG, just as the other sections
                    // use their own RG column types.
                    f.DataColumnName =
                        new ImpressionOrdreFabricationRules().DonnerDataColumnNameAPartirNomChampsFichierRG(
                           typeof(ImpressionOrdreFabricationRG.OrdreColonneRG), (f.Name));
                }
            }
        }
        #endregion Méthodes
    }
}
