/*
 * Spreads a quantity-based discount amount over a set of incoming documents, as a multi-step
 * wizard. InitialiserParametreEchangeExpedition stores the document ids first. When the shared
 * view creates a new entity, the default-values handler loads those documents and adds one detail
 * per document, holding its discountable lines, their total and a VAT for the discount article
 * (rate 0 when none is found). ValiderPassageEtapeRepartition checks the first step.
 * PasserEtapeRepartion then splits MontantRemise over the details, either capped per document or
 * in proportion to quantities, and AffecterRemise checks each amount and sends them to the
 * document interop proxy. The private helpers resolve, in order, the entry company, its default
 * discount article and a VAT rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Globalization;

using IW = Lanlavik.Windows.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits.Interop;
using Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Contracts.Dto.Compta;



namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Module <see cref="SaisieAssistantRepartitionRemiseQuantitativeModule"/> de l'entité <see cref="RepartitionRemiseQuantitativeUI"/>.<br/>
    /// </summary>
    public class SaisieAssistantRepartitionRemiseQuantitativeModule : Lanlavik.Windows.Data.UIItemModule<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView>
    {
        #region Fields
        /// <summary>
        /// Set only by InitialiserParametreEchangeExpedition and read by the default-values
        /// handler; it must be set before the view creates the entity, otherwise the new entity
        /// gets no documents and no defaults.
        /// </summary>
        ParamRepartitionRemiseQuantitative _paramRepartitionRemiseQuant;
        #endregion  // Fields

        #region Constructors

        /// <summary>
        /// Constructeur principal.
        /// </summary>
        public SaisieAssistantRepartitionRemiseQuantitativeModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handler is attached to the shared view instance, so it runs each time that view
            // creates a new RepartitionRemiseQuantitativeUI.
            RepartitionRemiseQuantitativeUIView.RepartitionRemiseQuantitativeUIViewInstance.SetDefaultValues += RepartitionRemiseQuantitativeUIViewInstance_SetDefaultValues;
            BusinessResult br;

            // The current currency is kept only to format the distributed amount shown in the
            // warnings raised by PasserEtapeRepartion.
            this.Devise = InstanceFor<Lanlavik.GC.Common.CommonDataProvider>(Lanlavik.GC.Common.CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out br);
            CheckBusinessResult(br);

        }
        #endregion

        #region EvenementCreationView
        /// <summary>
        /// Gestionnaire des valeurs par défaut.
        /// </summary>
        /// <param name="sender">L'initiateur de l'événement</param>
        /// <param name="e">EntityInstancePropertySetDefaultValuesEventArgs</param>
        void RepartitionRemiseQuantitativeUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepartitionRemiseQuantitativeUI, RepartitionRemiseQuantitativeUIView> e)
        { 
            // The finally block ensures EndAggregateBusinessResult runs on every early return
            // below, so each begin is matched by an end.
            this.BeginAggregateBusinessResult();
            try
            {
                // Nothing is filled in unless parameters were given and hold at least one document
                // id.
                if (_paramRepartitionRemiseQuant != null && _paramRepartitionRemiseQuant.ListeDocumentEntrantId.Count > 0)
                {

                    //TiersLivre
                    BusinessResult br;                    
                    // Only the first document is loaded at this point, with a light loading mode,
                    // to read the delivered party shared by the batch.
                    DocumentBase document = this.InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription).DocumentUIService.DonnerDocumentBaseParId(_paramRepartitionRemiseQuant.ListeDocumentEntrantId[0], Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum.ME, DocumentDetailChargementEnum.E_00000, out br);
                    if (!CheckBusinessResult(br) || document == null)
                        return;

                    // The delivered-party id of that first document must have a value, because
                    // .Value is read directly.
                    e.NewEntity.TiersLivreId = document.DocumentTiers.TiersLivreId.Value;

                    // The total is reset here because it is built up below by adding each
                    // document's discountable amount.
                    e.NewEntity.MontantTotalLignesRemisables = 0;

                    // Recherche de l'article de remise pour déterminer la TVA à appliquer
                    BusinessResult backResultArticle;
                    // The discount article is used only to find the VAT rate applied to the
                    // discount on each document.
                    Lanlavik.GC.GestionCom.Produits.ProduitBase articleRemise = DonnerArticleRemiseDefaut(out backResultArticle);
                    if (!CheckBusinessResult(backResultArticle))
                        return;

                    // A missing article is only a warning, so processing continues and every
                    // detail later gets a VAT rate of 0.
                    if (articleRemise == null)
                        backResultArticle.AddWarning(
                            BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.ArticleRistourneNonTrouve,
                            BusinessErrorResGestionCom.RepartitionRemiseQuantitative.ArticleRistourneNonTrouve);

                    // Reports the warning added above; a null article does not stop the loading of
                    // documents.
                    CheckBusinessResult(backResultArticle);

                    //Recherche des documents candidats
                    var liste = this.InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription).DocumentUIService.ChargerListeDocuments(_paramRepartitionRemiseQuant.ListeDocumentEntrantId,
                        Lanlavik.GC.GestionCom.Documents.DocumentChargementEnum.WEM_MEMU_ME,
                          DocumentDetailChargementEnum.ME_001E_00E0_002I_000X, out br);

                    // Any failure while loading the candidate documents stops the default values,
                    // leaving the entity partly filled (delivered party and zero total).
                    if (!CheckBusinessResult(br))
                        return;

                    // Collects the distinct product ids of all lines of documents that have
                    // DocumentInformation; the HashSet drops repeats, so two lines of the same
                    // product give one id.
                    var listeProduit = new HashSet<Guid>(liste.Where(doc => doc.DocumentInformation != null)
                                                                       .SelectMany(doc => doc.Lignes)
                                                                       .Where(lgn => lgn.Produit != null)
                                                                       .Select(lgn => lgn.Produit.ProduitId));

                    BusinessResult brProduits;
                    IEnumerable<ProduitBase> listeProduitInfos;
                    // The product service is called only when there are products; otherwise an
                    // empty list and a new BusinessResult let the checks below go on unchanged.
                    if (!EnumerableHelper.IsNullOrEmpty(listeProduit))
                        listeProduitInfos = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitBaseUIService.ChargerListeProduit(listeProduit.ToList(),
                                                                                                    Lanlavik.GC.GestionCom.Produits.ProduitBaseChargementEnum.ProduitDominanteInfosUnites, null, false, out brProduits);
                    else
                    {
                        listeProduitInfos = new List<ProduitBase>();
                        brProduits = new BusinessResult();
                    }

                    if (!CheckBusinessResult(brProduits))
                        return;

                    // The products are keyed by Id so that
                    // DonnerDocumentDetailsRemisablesQuantitativement can look up each line's
                    // product; a product returned twice would make ToDictionary throw.
                    Dictionary<Guid, ProduitBase> dicoListeProduitInfos = listeProduitInfos.ToDictionary(prd => prd.Id);

                    // One detail is built per loaded document, carrying its discountable lines,
                    // their amount for the document's billing mode and the VAT of the discount.
                    foreach (DocumentBase document2 in liste)
                    {
                        //Lignes remisables
                        RepartitionRemiseQuantitativeDetailUI repartition = new RepartitionRemiseQuantitativeDetailUI();
                        repartition.DocumentId = document2.Id;
                        repartition.DocumentDetailsRemisablesQuantitativements.AddRange(DocumentBaseRules.DonnerDocumentDetailsRemisablesQuantitativement(document2.Lignes, dicoListeProduitInfos));
                        // The sum uses the document's own billing mode (HT or TTC), so each
                        // detail's amount follows its document.
                        repartition.MontantTotalLignesRemisables = DocumentBaseRules.DonnerSommeMontantDocumentDetailLignesPourModeFacturation(repartition.DocumentDetailsRemisablesQuantitativements, document2.DocumentInformation.TypeFacturation);
                        // The entity total is the sum of the details, for example 120 + 80 = 200
                        // for two documents.
                        if (repartition.MontantTotalLignesRemisables != 0)
                            e.NewEntity.MontantTotalLignesRemisables += repartition.MontantTotalLignesRemisables;

                        // si l'article de remise est null, on configure un taux de TVA à 0.
                        TVA tvaRemise = null;
                        if (articleRemise != null)
                        {
                            BusinessResult backTVA;
                            
                            // The VAT is looked up per document because it depends on the
                            // document's company, VAT situation, taxation country and shipping
                            // date.
                            tvaRemise = DonnerTVAPourProduitParSocieteIdEtDocumentInformation(articleRemise, document2.SocieteId, document2.DocumentInformation, out backTVA);
                            if (!CheckBusinessResult(backTVA))
                                return;
                        }

                        // Covers both a missing discount article and a VAT that could not be
                        // resolved, so every detail has a non-null TVA.
                        if (tvaRemise == null)
                        {
                            tvaRemise = new TVA();
                            tvaRemise.Taux = 0;
                        }

                        repartition.TVARemise = tvaRemise;

                        // Details keep the order of the loaded list, which PasserEtapeRepartion
                        // follows when it fills capped discounts.
                        e.NewEntity.Details.Add(repartition);
                    }
                    // The entity's billing mode comes from the first document;
                    // PasserEtapeRepartion uses it to choose between RemiseTTC and RemiseHT for
                    // all details.
                    if (liste.Count > 0)
                    {
                        e.NewEntity.TypeFacturation = liste[0].DocumentInformation.TypeFacturation;
                    }
                }
            }
            finally
            {
                this.EndAggregateBusinessResult();
            }
                       
        }


        #region Méthodes Association de module

        /// <summary>
        /// Méthode de validation pour réparition remise quantitative (onglet 1)
        /// </summary>
        /// <returns>True si la validation est ok, false sinon</returns>
        public bool ValiderPassageEtapeRepartition()
        {
            // The checks form an else-if chain, so at most one of these errors is reported per
            // call, in the order category, amount, candidate documents.
            bool res = true;
            BusinessResult br = new BusinessResult();
            if (this.CurrentItem != null)
            {                
                // A tariff category code must be entered and must be a quantity-discount category.
                if (String.IsNullOrEmpty(this.CurrentItem.CodeCategorieTarifaire) || !CategorieTarifaireInteropRules.EstCategorieTarifaireRemiseQuantitative(this.CurrentItem.CategorieTarifaire))
                    br.AddError(() => this.CurrentItem.CodeCategorieTarifaire,
                                                    BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemiseSelectionnee,
                                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.AucuneCategorieTarifaireRemiseSelectionnee);
                else if (this.CurrentItem.MontantTotalLignesRemisables == 0)
                        br.AddError(
                                BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemisableDoitEtreDifferentZero,
                                BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemisableDoitEtreDifferentZero);
                else if (this.CurrentItem.NombreDocumentCandidat==0)
                {
                    // With no candidate document, the message depends on the mode: in capped mode
                    // with no detail whose document's party is the delivered party, it says no
                    // document is invoiced to that party; otherwise it reports no candidate at
                    // all.
                    if (this.CurrentItem.TypeAffectation == ExpeditionCst.TypeChoixAffectationRemiseEnum.Plafonne
                           && !this.CurrentItem.Details.Any(detail => detail.Document.DocumentTiers.TiersId.Equals(this.CurrentItem.TiersLivreId)))
                        br.AddError(
                                                        BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.AucunDocumentFactureAuTiersLivre,
                                                        BusinessErrorResGestionCom.RepartitionRemiseQuantitative.AucunDocumentFactureAuTiersLivre);

                    else
                        br.AddError(
                                BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.AucunDocumentCandidat,
                                BusinessErrorResGestionCom.RepartitionRemiseQuantitative.AucunDocumentCandidat);
                }

                
                // Errors are shown through CheckBusinessResult and the step is refused.
                if (!br.IsSuccess)
                {
                    res = false;
                    this.CheckBusinessResult(br);
                }
            }
            else
            {
                // Without a current item the step is refused and no message is shown.
                res = false;
            }

            return res;
        }


        /// <summary>
        /// Méthode pour passer à l'étape 2 (affectation)
        /// </summary>
        public void PasserEtapeRepartion()
        {
            // Collects the warning raised when the discount cannot be fully distributed.
            BusinessResult br = new BusinessResult();

            // Calcul de la somme des quantités en fonction des total récupérés précédemment
            decimal montant;
            double totalQuantiteARepartir = 0;            
            // Total quantity used as the base of the proportional split; only customizable details
            // with a quantity count, for example 10 + 20 = 30.
            totalQuantiteARepartir = this.CurrentItem.Details.Where(rmd => rmd.RemisePersonnalisable && rmd.QuantiteEnUniteRemiseQuant.HasValue).Sum(rmd => rmd.QuantiteEnUniteRemiseQuant.Value);
            
            // Every customizable detail is first set back to zero, so running this step again
            // starts from scratch instead of adding to the earlier split.
            foreach (var item in this.CurrentItem.Details)
            {
                item.BeginEdit();
                if (item.RemisePersonnalisable)
                {
                    item.RemiseHT = 0;
                    item.RemiseTTC = 0;
                }
                item.EndEdit();
            }
            // pour commencer la répartition que lorsque la remise est supérieure à 0
            if(this.CurrentItem.MontantRemise.HasValue && this.CurrentItem.MontantRemise.Value > 0)
            {              
                
                // on initialise le montant de la remise à répartir
                montant = this.CurrentItem.MontantRemise.Value;
                
                // The amount left to distribute goes down as each detail receives its share;
                // details that are not customizable are skipped and keep their values.
                foreach (var item in this.CurrentItem.Details)
                {
                    if (item.RemisePersonnalisable)
                    {
                        item.BeginEdit();
                        // Capped mode fills documents invoiced to the delivered party in list
                        // order, each up to its remaining due: a discount of 150 over dues of 100
                        // and 80 gives 100 then 50. Otherwise each share is MontantRemise times
                        // quantity over total quantity, capped at the remaining due: 300 over
                        // quantities 10 and 20 (total 30) gives 100 and 200.
                        if (this.CurrentItem.TypeAffectation == ExpeditionCst.TypeChoixAffectationRemiseEnum.Plafonne)
                        {                            
                            // on vérifie que c'est des documents facturé au tiers livré
                            if (item.Document.DocumentTiers.TiersFactureId.HasValue && item.Document.DocumentTiers.TiersFactureId.Value.Equals(this.CurrentItem.TiersLivreId))
                            {                                
                                // le mode de facturation est en TTC
                                if (this.CurrentItem.TypeFacturation == DocumentCst.TypeFacturationEnum.TTC)
                                {                                   
                                    // TTC mode writes only RemiseTTC, capped at the remaining TTC
                                    // due excluding the discount.
                                    if (montant > item.MontantRestantDuTTCHorsRemise)
                                        item.RemiseTTC = item.MontantRestantDuTTCHorsRemise;
                                    else
                                        item.RemiseTTC = montant;
                                    // on retire du montant celui que l'on vient de répartir
                                    montant -= item.RemiseTTC.Value;
                                }
                                else
                                {                                   
                                    // HT mode writes only RemiseHT, capped at the remaining HT due
                                    // excluding the discount.
                                    if (montant > item.MontantRestantDuHTVARemiseHorsRemise)
                                        item.RemiseHT = item.MontantRestantDuHTVARemiseHorsRemise;
                                    else
                                       item.RemiseHT = montant;
                                    // on retire du montant celui que l'on vient de répartir
                                    montant -= item.RemiseHT.Value;
                                    
                                }

                            }
                        }
                        else
                        {
                            // méthode proportionnelle pour obtenir le montant à affecter        
                            decimal montantAffect = this.CurrentItem.MontantRemise.Value * Convert.ToDecimal(item.QuantiteEnUniteRemiseQuant / totalQuantiteARepartir, CultureInfo.CurrentUICulture);
                            // le mode de facturation est en TTC
                            if (this.CurrentItem.TypeFacturation == DocumentCst.TypeFacturationEnum.TTC)
                            {                                
                                // si le montant populire est supèrieur au montant du restant dû TTC
                                if (montantAffect > item.MontantRestantDuTTCHorsRemise)
                                    item.RemiseTTC = item.MontantRestantDuTTCHorsRemise;
                                else
                                    item.RemiseTTC = montantAffect;

                                // on retire du montant celui que l'on vient de répartir
                                montant -= item.RemiseTTC.Value;
                            }
                            else
                            {                                
                                // si le montant populire est supèrieur au montant du restant dû HT
                                if (montantAffect > item.MontantRestantDuHTVARemiseHorsRemise)
                                    item.RemiseHT = item.MontantRestantDuHTVARemiseHorsRemise;
                                else
                                    item.RemiseHT = montantAffect;
                              
                                // on retire du montant celui que l'on vient de répartir
                                montant -= item.RemiseHT.Value;
                            }
                        }
                        // The loop stops once nothing is left to distribute, so later details keep
                        // the zero set at the start.
                        item.EndEdit();
                        
                        // on ne passe plus dans la boucle car le montant de la remise à été atteint et n'est donc plus supérieur à 0
                        if (montant <= 0)
                            break;
                    }
                }
                // si la remise n'a pas été répartie entièrement
                if (montant>0)
                {                    
                    // calcul de la somme déjà répartie                                     
                    decimal sommeMontantRepartit = this.CurrentItem.MontantRemise.Value-montant;
                    // Shows the amount actually distributed, formatted with Devise: 150 requested
                    // over dues of 100 and 20 leaves 30 and shows 120.
                    if(this.CurrentItem.TypeAffectation == ExpeditionCst.TypeChoixAffectationRemiseEnum.Plafonne)
                        br.AddWarning(
                                BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeTiersLivre,
                                BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeTiersLivre, sommeMontantRepartit.ToString(Lanlavik.GC.Common.StringFormatHelperGC.FormatTextMonetaire(Devise, true), CultureInfo.CurrentUICulture));
                    else
                        br.AddWarning(
                                BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeDocuments,
                                BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurSommeDocuments, sommeMontantRepartit.ToString(Lanlavik.GC.Common.StringFormatHelperGC.FormatTextMonetaire(Devise, true), CultureInfo.CurrentUICulture));
                    // The warning is raised after the amounts have been written to the details, so
                    // the partial split stays visible.
                    this.ThrowBusinessResult(br);
                }
            }
        }

        /// <summary>
        /// Méthode pour affecter les remises
        /// </summary>
        public bool AffecterRemise()
        {
            // Gathers the errors of all details and then the interop result.
            BusinessResult br = new BusinessResult();                                 
            DocumentRepartitionRemise remiseDocument;
            List<DocumentRepartitionRemise> liste = new List<DocumentRepartitionRemise>();                                               
            
            // The entity is validated before the amounts are read.
            this.CurrentItem.Validate(CultureInfo.CurrentUICulture);            

            // Only customizable details are checked and sent; the others are ignored.
            foreach (var item in this.CurrentItem.Details)
            {
                if (item.RemisePersonnalisable)
                {
                    // Document label used in messages: localized document type, a space, then the
                    // document number.
                    string docName = EnumHelper.GetResourceString(item.Document.TypeDocument) + " " + item.Document.NrDocument;
                    // gestion des contrôles
                    if(item.Document.DocumentInformation.TypeFacturation == DocumentCst.TypeFacturationEnum.TTC)
                    {
                        // The checks follow each document's own billing mode, not the entity's,
                        // and read only the amount of that mode.
                        if (item.RemiseTTC.Value < 0)
                            br.AddError(
                                    () => item.RemiseTTC,
                                    BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseNegatif,
                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseNegatif, docName);

                        // A negative remaining due means the discount is larger than what the
                        // document still owes.
                        if (item.MontantRestantDuActuel < 0)
                            br.AddError(
                                    () => item.RemiseTTC,
                                    BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurMontantDocument,
                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurMontantDocument, docName);
                        
                    }
                    else
                    {
                        if (item.RemiseHT.Value < 0)
                            br.AddError(
                                    () => item.RemiseHT,
                                    BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseNegatif,
                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseNegatif, docName);

                        // Same check as in TTC mode, with the error attached to RemiseHT.
                        if (item.MontantRestantDuActuel < 0)
                            br.AddError(
                                    () => item.RemiseHT,
                                    BusinessErrorKindsGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurMontantDocument,
                                    BusinessErrorResGestionCom.RepartitionRemiseQuantitative.MontantRemiseSuperieurMontantDocument, docName);
                        
                    }
                    // Because br is shared, once any detail has an error no later detail is added
                    // to the list, and nothing is sent.
                    if (br.IsSuccess)
                    {
                        // Both RemiseHT and RemiseTTC are read with .Value, so both must have a
                        // value for each customizable detail.
                        remiseDocument = new DocumentRepartitionRemise { DocumentId = item.DocumentId, RemiseHT = item.RemiseHT.Value, RemiseTTC = item.RemiseTTC.Value };
                        liste.Add(remiseDocument);
                    }
                }
            }

            // The documents are updated only when every check passed; the interop result is merged
            // so its errors also decide the outcome.
            if (br.IsSuccess)
            {
                //maj backoffice
                BusinessResult brDocInterop;
                DocumentInteropUIManagerProxy.Instance.MajRemiseDocument(liste, out brDocInterop);
                br.Merge(brDocInterop);                
            }

            // The result is taken before ThrowBusinessResult so the caller can still tell success
            // from failure.
            bool res = br.IsSuccess;
            this.ThrowBusinessResult(br);
            return res;            
        }
        #endregion

        #region Méthodes locales
        /// <summary>
        /// Méthode de calcul de la TVA produit en fonciton du document
        /// </summary>
        /// <param name="produit">L'article de remise</param>
        /// <param name="societeId">La société du document</param>
        /// <param name="documentInformation">Les infos du document</param>
        /// <param name="br">Résultat métier retourné</param>
        /// <returns>La TVA de l'article</returns>
        private TVA DonnerTVAPourProduitParSocieteIdEtDocumentInformation(Lanlavik.GC.GestionCom.Produits.ProduitBase produit, Guid societeId, DocumentInformation documentInformation, out BusinessResult br)
        {
            // Starts as success; it stays so, with a null TVA, when no accounting info matches the
            // document.
            br = new BusinessResult();

            // Stays null unless every lookup below succeeds and at least one rate is found.
            TVA produitTVA = null;

            // élément de TVA associé à la situation TVA du document
            ProduitInfosComptables tvaProduit = produit.ListeProduitInfosComptablesNullable.Find(item => String.Equals(item.SituationTVA, documentInformation.SituationTVA, StringComparison.OrdinalIgnoreCase)
                && String.Equals(item.PaysId, documentInformation.PaysTaxationId, StringComparison.OrdinalIgnoreCase));

            // The accounting info is chosen by the document's VAT situation and taxation country,
            // both compared without case.
            if (tvaProduit != null)
            {
                // Resolution goes company, then its dossier's fiscal year, then the sales VAT for
                // that year; each step runs only if every earlier one succeeded and returned a
                // value.
                BusinessResult<EntrepriseFacturante> brEntrepriseFacturante = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(societeId);
                br.Merge(brEntrepriseFacturante);
                if (br.IsSuccess && brEntrepriseFacturante.Value != null )
                {
                    BusinessResult<ExoComptaSocie> brExerciceSociete = this.InstanceFor<Lanlavik.GC.Common.ExoComptaSocieUIService>(Lanlavik.GC.Common.ExoComptaSocieUIService.DefaultDescription).DonnerExercice(brEntrepriseFacturante.Value.Dossier.Code);
                    br.Merge(brExerciceSociete);
                    if (br.IsSuccess && brExerciceSociete.Value != null)
                    {
                        // Looks up the reference sales VAT valid at the document's shipping date.
                        CriteresListeTva criteres = new CriteresListeTva()
                        {
                            Exercice = brExerciceSociete.Value,
                            Societe = brEntrepriseFacturante.Value,
                            TVAEtalon = true,
                            TypeTva = TypeTVA.Vente,
                            DateReference = documentInformation.DtExpedition
                        };

                        // #46796 Ajout de l'exercice lorsqu'il est null 
                        if(string.IsNullOrWhiteSpace(criteres.Exercice.CodeExercice))
                        {
                            // An empty fiscal-year code is replaced by the document's own code,
                            // which changes the returned year object itself.
                            criteres.Exercice.CodeExercice = documentInformation.Exercice;
                        }
                        

                        // The VAT is read by the product's sales VAT code for the matched
                        // situation and country.
                        BusinessResult<Lanlavik.GC.GestionCom.Compta.TaxeValeurAjoutee> brTaxe = this.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireTva(tvaProduit.TVAVenteCode, criteres);
                        br.Merge(brTaxe);
                        // A TVA is built only when the read VAT has an identification with at
                        // least one rate; the first rate is used and a null rate gives 0.
                        if (br.IsSuccess && brTaxe.Value != null && brTaxe.Value.Identification != null && !EnumerableHelper.IsNullOrEmpty(brTaxe.Value.Identification.ListeValeurTauxTVA) )
                        {
                            produitTVA = new TVA()
                            {
                                CodeTVA = brTaxe.Value.Code,
                                Exercice = brTaxe.Value.Exercice.ToString(),
                                Libelle = brTaxe.Value.Identification.Libelle,
                                SocieteId = societeId,
                                Taux = Convert.ToDouble(brTaxe.Value.Identification.ListeValeurTauxTVA.FirstOrDefault().Taux ?? 0)
                            };
                        }
                    }
                }
            }
            else
            {

                // No matching accounting info gives a success result with a null TVA, which the
                // caller turns into a rate of 0.
                br = new BusinessResult();
            }

            return produitTVA;
        }

        /// <summary>
        /// Méthode de recherche de l'article de remise par défaut
        /// </summary>
        /// <param name="br">Le résultat métier retourné</param>
        /// <returns>L'article de remise trouvé</returns>
        private ProduitBase DonnerArticleRemiseDefaut(out BusinessResult br)
        {
            // Returns null with a success result when there is no entry company, no document
            // parameters or no discount article id.
            ProduitBase produit = null;
            ParamDocument paramDocument = null;
            // This result is replaced right away by the one from DonnerSocieteEntreeDossier.
            br = new BusinessResult();
            // Appel avec la société d'entrée du dossier
            EntrepriseFacturante societeEntreeDossier = this.DonnerSocieteEntreeDossier(out br);
            if (br.IsSuccess && societeEntreeDossier != null)
            {
                BusinessResult brInterne;
                // Document parameters are read for the entry company; they hold the id of the
                // default discount article.
                paramDocument = this.InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription).ParamDocumentUIService.DonnerElement(societeEntreeDossier.Id, out brInterne);
                br.Merge(brInterne);
            }

            // The product is loaded only if the earlier steps succeeded and an article id is set,
            // with its tariff, VAT and unit info so its accounting info can be read.
            if (br.IsSuccess && paramDocument != null && !GuidHelper.IsNullOrEmpty(paramDocument.ArticleRemiseId))
            {
                BusinessResult brInterne;
                produit = this.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(paramDocument.ArticleRemiseId.Value, ProduitBaseChargementEnum.ProduitInfosTarifTvaUnite, out brInterne);
                br.Merge(brInterne);
            }

            return produit;
        }

        /// <summary>
        /// Méthode accesseur de la société d'entrée du dossier
        /// </summary>
        /// <param name="br">Le résultat métier retourné</param>
        /// <returns>Les informations de la société</returns>
        private EntrepriseFacturante DonnerSocieteEntreeDossier(out BusinessResult br)
        {
            EntrepriseFacturante societeEntreeDossier = null;
            Guid societeEntreeId;
            // br is never changed before the test below, so only the Guid test decides whether the
            // company is loaded.
            br = new BusinessResult();

            //Récupération de l'id sur le contexte
            societeEntreeId = Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;

            // An empty entry-company id gives null with a success result; otherwise the service
            // result replaces br.
            if (br.IsSuccess && !GuidHelper.IsNullOrEmpty(societeEntreeId))
                societeEntreeDossier = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(societeEntreeId, out br);

            // Null when no id is set in the context or the service finds no company.
            return societeEntreeDossier;
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// Renseigne le champs Devise de l'entité
        /// </summary>
        public Lanlavik.GC.Common.Devise Devise { get; set; }
        #endregion

        /// <summary>
        /// Méthode d'initialisation des paramètres nécessaires pour l'écran
        /// </summary>
        /// <param name="paramRepartitionRemiseQuant">Les paramètres</param>
        public void InitialiserParametreEchangeExpedition(ParamRepartitionRemiseQuantitative paramRepartitionRemiseQuant)
        {
            // Must be called before the view creates the entity, since the default-values handler
            // reads these parameters.
            this._paramRepartitionRemiseQuant = paramRepartitionRemiseQuant;
        }


        #endregion
    }
}
