/*
 * Loads the reference lists offered by the ParamsDocItalie entry screen and builds the partial
 * entity saved at each step of the entry wizard. Each Charger method calls a UI service, provider
 * or proxy, stores the result in a module property and reports errors through CheckBusinessResult.
 * RecupererElementParamDocItalieASauvegarder copies the view's Id plus the rows of the single list
 * that matches the current step, committing any row still being edited first, so a save carries
 * one step's changes. ChangerEtapeCreation turns the breadcrumb step into a creation step.
 * Mandataires are added one client at a time by RecupererMandataire, and
 * AttraperErreurParamMandataire moves a generic missing-mandataire error onto each offending row.
 */
using Lanlavik.Data;
using System;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Metadata;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    using Common = Lanlavik.GC.Common;
    public partial class SaisieParamsDocItalieModule: UIItemModuleGC<ParamsDocItalieUI, ParamsDocItalieUIView> 
    {
        /// <summary>
        /// Several names differ between the two enums: ParamDocClient maps to ClientPayeur,
        /// ParamDocArticle to ClientArticle, ParamDocTaxe to ReglementTaxe and ParamDocDocument to
        /// DocumentTaxe. There is no default branch, so any other EtapeFilArianeEnum value leaves
        /// EtapeCreationParamDocItalie unchanged. The Mandataires creation step is never set from
        /// here.
        /// </summary>
        private void ChangerEtapeCreation(EtapeFilArianeEnum etapeFilAriane)
        {
            switch (etapeFilAriane)
            {
                case EtapeFilArianeEnum.ParamDocGenerale:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ParamDocGenerale;
                    break;
                case EtapeFilArianeEnum.ParamDocClient:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ClientPayeur;
                    break;
                case EtapeFilArianeEnum.ParamDocArticle:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ClientArticle;
                    break;
                case EtapeFilArianeEnum.ParamDocReglement:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ModeReglement;
                    break;
                case EtapeFilArianeEnum.ParamDocTaxe:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ReglementTaxe;
                    break;
                case EtapeFilArianeEnum.ParamDocTVA:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ParamDocTVA;
                    break;
                case EtapeFilArianeEnum.ParamDocDocument:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.DocumentTaxe;
                    break;
                case EtapeFilArianeEnum.ParamDocReenvoi:
                    EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.ParamDocReenvoi;
                    break;
            }
        }

        /// <summary>
        /// Static because it uses only the singleton form proxy and no state of the module.
        /// </summary>
        private static void FermerFenetre()
        {
            UIFormProxy<SaisieParamsDocItalieFormProxy>.Instance.FermerFenetre();
        }

        /// <summary>
        /// Returns a new ParamsDocItalie holding only the Id of the view and the data of the list
        /// tied to the given step; every other list is left as the constructor creates it. For
        /// every step except ParamDocGenerale, only the items that the list property's
        /// GetModifiedItems reports are added. A step without a case, such as ParamDocReenvoi,
        /// yields an entity that carries just the Id.
        /// </summary>
        private static ParamsDocItalie RecupererElementParamDocItalieASauvegarder(ParamsDocItalieView paramsDocItalieView,
            EtapeCreationParamDocItalieEnum etape)
        {
            ParamsDocItalie paramsDocItalieASauvegarder = new ParamsDocItalie();
            paramsDocItalieASauvegarder.Id = paramsDocItalieView.Id;
            switch (etape)
            {
                case EtapeCreationParamDocItalieEnum.ClientArticle:
                    // The current row is closed with EndEdit before the modified items are
                    // collected, so that values still pending in an open edit are committed first.
                    // The same pattern repeats in each list branch below.
                    if (paramsDocItalieView.ListeParamDocItalieArticle.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieArticle.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieArticle.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieArticle.AddRange(ParamsDocItalieView.ListeParamDocItalieArticleProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieArticle));
                    break;
                case EtapeCreationParamDocItalieEnum.ClientPayeur:
                    if (paramsDocItalieView.ListeParamDocItalieClient.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieClient.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieClient.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieClient.AddRange(ParamsDocItalieView.ListeParamDocItalieClientProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieClient));
                    break;
                case EtapeCreationParamDocItalieEnum.DocumentTaxe:
                    if (paramsDocItalieView.ListeParamDocItalieDocument.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieDocument.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieDocument.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieDocument.AddRange(ParamsDocItalieView.ListeParamDocItalieDocumentProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieDocument));
                    break;
                case EtapeCreationParamDocItalieEnum.Mandataires:
                    if (paramsDocItalieView.ListeParamDocItalieMandataire.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieMandataire.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieMandataire.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieMandataire.AddRange(ParamsDocItalieView.ListeParamDocItalieMandataireProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieMandataire));
                    break;
                case EtapeCreationParamDocItalieEnum.ModeReglement:
                    if (paramsDocItalieView.ListeParamDocItalieReglement.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieReglement.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieReglement.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieReglement.AddRange(ParamsDocItalieView.ListeParamDocItalieReglementProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieReglement));
                    break;
                case EtapeCreationParamDocItalieEnum.ParamDocGenerale:
                    // The general step has no editable grid here: the whole
                    // ListeParamDocItalieSociete of UpdatingEntity is copied, changed or not.
                    paramsDocItalieASauvegarder.ListeParamDocItalieSociete.AddRange(paramsDocItalieView.UpdatingEntity.ListeParamDocItalieSociete);
                    break;
                case EtapeCreationParamDocItalieEnum.ReglementTaxe:
                    if (paramsDocItalieView.ListeParamDocItalieTaxe.CurrentItem != null && 
                        paramsDocItalieView.ListeParamDocItalieTaxe.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListeParamDocItalieTaxe.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListeParamDocItalieTaxe.AddRange(ParamsDocItalieView.ListeParamDocItalieTaxeProperty
                        .GetModifiedItems(paramsDocItalieView.ListeParamDocItalieTaxe));
                    break;
                case EtapeCreationParamDocItalieEnum.ParamDocTVA:
                    // This list uses the "List" prefix rather than "Liste", both on the view and
                    // on the entity.
                    if (paramsDocItalieView.ListParamDocItalieTVA.CurrentItem != null &&
                        paramsDocItalieView.ListParamDocItalieTVA.CurrentItem.IsEditing)
                    {
                        paramsDocItalieView.ListParamDocItalieTVA.CurrentItem.EndEdit();
                    }
                    paramsDocItalieASauvegarder.ListParamDocItalieTVA.AddRange(ParamsDocItalieView.ListParamDocItalieTVAProperty
                        .GetModifiedItems(paramsDocItalieView.ListParamDocItalieTVA));
                    break;
            }

            return paramsDocItalieASauvegarder;
        }

        private void ChargerListeSociete()
        {
            BusinessResult businessResult;
            // The list is assigned before the result is checked, so after a failure it holds
            // whatever DonnerListe returned through the out parameter's call.
            ListeSocieteAParametrer = new List<EntrepriseFacturante>(
                InstanceFor<EntrepriseFacturanteUIService>()
                    .DonnerListe(out businessResult));
            CheckBusinessResult(businessResult);
        }

        private void ChargerListeTaxe()
        {
            // Only taxes filtered on Complement document type and AvecPercussion tax type are
            // offered; on failure the previous ListeTaxeAParametrer is kept.
            BusinessResult<IEnumerable<Taxe>> businessResultListeTaxe = InstanceFor<TaxeUIService>().
                DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Complement, TypeTaxeEnum.AvecPercussion);
            if (CheckBusinessResult(businessResultListeTaxe))
            {
                ListeTaxeAParametrer = new List<Taxe>(businessResultListeTaxe.Value);
            }
        }

        private void ChargerListeClient()
        {
            // Clients flagged as unusable are excluded. The two load flags are OR-combined so
            // Structure and Instruction data come back in one call.
            ClientFournisseurLookupFilter clientLookupFilter = new ClientFournisseurLookupFilter { AfficherInutilisables = false };
            BusinessResult<List<ClientListe>> businessResultListeClients = InstanceFor<ClientListeUIService>()
                .ChargerListe(clientLookupFilter, InfosAChargerClientFournisseurListeEnum.Structure
                                                  | InfosAChargerClientFournisseurListeEnum.Instruction);
            // The list is replaced only when the call succeeds and returns a non-null value;
            // otherwise the previous list stays.
            if (CheckBusinessResult(businessResultListeClients) && businessResultListeClients.Value != null)
            {
                ListeClientAParametrer = businessResultListeClients.Value;
            }
        }

        private void ChargerListeArticleCommentaire()
        {
            // TypeProduitListe is set after InitialiserProduitListeFilterParDefaut, so the
            // defaults cannot overwrite it.
            ProduitListeFilter criteresFiltres = new ProduitListeFilter();
            criteresFiltres.AfficherProduitsNonGereStock = true;
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(criteresFiltres);
            criteresFiltres.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.AvecTVAVenteComplement;

            BusinessResult businessResultListeArticle;
            ListeArticleCommentaireAParametrer = ServiceProviderHelper<IStockService>.Instance.
                ChargerListeProduit(criteresFiltres, out businessResultListeArticle);
            // The comment product is removed by its code. The static Equals also copes with a null
            // Code. This runs before the result is reported, so the filtered list is kept even
            // when the load reported errors.
            ListeArticleCommentaireAParametrer.RemoveAll(x => 
                Equals(x.Code, ProduitCst.CodeProduitCst.COMMENTAIRE));

            CheckBusinessResult(businessResultListeArticle);
        }

        private void ChargerListeModeReglement()
        {
            BusinessResult businessResultModeReglement;
            // Same pattern as ChargerListeSociete: the list is copied into a new List and the out
            // result is checked afterwards.
            ListeModeReglementAParametrer = new List<ModeReglement>(
                InstanceFor<ReglementDataProvider>()
                    .ModeReglementUIService.DonnerListe(out businessResultModeReglement));
            CheckBusinessResult(businessResultModeReglement);
        }

        /// <summary>
        /// Returns the lookup result unchecked; RecupererMandataire decides what to do with
        /// success, failure or a null value.
        /// </summary>
        private BusinessResult<ClientListe> ChargerMandataire(Guid clientId)
        {
            BusinessResult<ClientListe> businessResultMandataireAAjouter = InstanceFor<ClientListeUIService>()
                .DonnerElement(clientId);
            return businessResultMandataireAAjouter;
        }

        /// <summary>
        /// Validates that a start date is set, then loads the documents for the period. It returns
        /// either the validation result, which carries a DonneeObligatoire error bound to DtDebut,
        /// or the result produced by the document service.
        /// </summary>
        private BusinessResult ChargerListeDocument()
        {
            BusinessResult businessResult = new BusinessResult();
            if (!CurrentItem.ParamDocItalieDocumentFilter.DtDebut.HasValue)
            {
                businessResult.AddError(() => CurrentItem.ParamDocItalieDocumentFilter.DtDebut,
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessErrorResGestionCom.ParamDocItalie.DateDebutObligatoire);
            }
            if (CheckBusinessResult(businessResult))
            {
                // Both TTC amount bounds are passed as 0 together with the start date.
                DocumentFiltre documentFiltre = new DocumentFiltre
                                                {
                                                    DtDebut = 
                                                        CurrentItem.ParamDocItalieDocumentFilter.DtDebut,
                                                        MontantTTCMini = 0,
                                                        MontantTTCMaxi = 0
                                                };
                // When no end date is entered and a current exercise exists, the exercise end is
                // used. For example, with DtDebut set, DtFin empty and ExerciceCourant ending on
                // its last day, the filter covers DtDebut up to that day. In every other case the
                // entered DtFin is used, which stays null when both are missing.
                if (!CurrentItem.ParamDocItalieDocumentFilter.DtFin.HasValue && 
                    ExerciceCourant != null)
                {
                    documentFiltre.DtFin = ExerciceCourant.DtFin;
                }
                else
                {
                    documentFiltre.DtFin = CurrentItem.ParamDocItalieDocumentFilter.DtFin;
                }

                // The out parameter replaces businessResult, so the caller receives the service's
                // result and not the earlier validation result, which had no errors at this point.
                ListeDocumentAParametrer = DocumentInteropServiceProxy.Instance.ChargerListeDocument(documentFiltre, out businessResult);
            }
            return businessResult;
        }

        /// <summary>
        /// Reads the VAT list of each company in ListeSocieteAParametrer, one call per company; the
        /// lists read are not stored by this method. When no criteria can be determined for a
        /// company, the fresh empty result is checked instead and no call is made.
        /// </summary>
        private void ChargerCacheTVAVente()
        {
            foreach (var entrepriseFacturante in ListeSocieteAParametrer)
            {
                CriteresListeTva criteresListeTva = DeterminerCriteresListeTva(entrepriseFacturante.Id);
                BusinessResult<List<TaxeValeurAjoutee>> businessResultListeTVA = new BusinessResult<List<TaxeValeurAjoutee>>();
                if (criteresListeTva != null)
                {
                    businessResultListeTVA = InstanceFor<TvaBusinessDataProvider>().LireListeTva(criteresListeTva);
                }

                // A null result stops the loop. A failing result is reported through
                // CheckBusinessResult and also ends the method, so companies after the first
                // failure are not read.
                if (businessResultListeTVA == null)
                {
                    break;
                }
                else
                {
                    if (!CheckBusinessResult(businessResultListeTVA))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one client as a mandataire. A failed or empty lookup leaves everything unchanged
        /// and is not passed to CheckBusinessResult.
        /// </summary>
        private void RecupererMandataire(Guid clientId)
        {
            BusinessResult<ClientListe> businessResultChargerMandataire = ChargerMandataire(clientId);
            if (businessResultChargerMandataire.IsSuccess && businessResultChargerMandataire.Value != null)
            {
                // A null list and an empty list are both replaced by a fresh List, so
                // AjouterClientALaListe always receives an instance.
                if (ListeMandataireAParametrer.IsNullOrEmpty())
                {
                    ListeMandataireAParametrer = new List<ClientListe>();
                }
                BusinessResult<List<ClientListe>> businessResultListeMandataire = ParamsDocItalieRules.
                    AjouterClientALaListe(businessResultChargerMandataire.Value, ListeMandataireAParametrer);
                // The rule result is merged into the lookup result, so one CheckBusinessResult
                // call reports the violations of both.
                businessResultChargerMandataire.Merge(businessResultListeMandataire);

                if (CheckBusinessResult(businessResultChargerMandataire) && businessResultListeMandataire.Value != null)
                {
                    // The list returned by the rule replaces the module list. A
                    // ParamDocItalieSociete initialised for the same client id is then appended to
                    // the entity's society parameters, which are re-sorted through CurrentItem so
                    // the new row takes its place in order.
                    ListeMandataireAParametrer = businessResultListeMandataire.Value;
                    ParamDocItalieSociete paramDocItalieSocieteMandataire = ParamsDocItalieRules
                        .InitialiserMandataire(clientId);
                    CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete.Add(paramDocItalieSocieteMandataire);
                    CurrentItem.ParamsDocItalie.TrierParamSociete();
                }
            }
        }

        /// <summary>
        /// Mutates the given result in place, so it must run before that result is reported. When
        /// the generic MandataireObligatoire violation is present, it is cleared and re-added on
        /// each mandataire row whose MandataireIdSelectionne is null or empty. That attaches the
        /// error to the grid cell itself, with the row's CodeTypeDocEtNumero passed as the message
        /// argument. If no row is empty, the violation is simply removed.
        /// </summary>
        private void AttraperErreurParamMandataire(BusinessResult businessResult)
        {
            if (businessResult.HasViolations(BusinessErrorKindsGestionCom.ParamDocItalie.MandataireObligatoire))
            {
                businessResult.Clear(BusinessErrorKindsGestionCom.ParamDocItalie.MandataireObligatoire);
                foreach (var paramDocItalieMandataireView in CurrentItem.ParamsDocItalie.ListeParamDocItalieMandataire)
                {
                    if (paramDocItalieMandataireView.MandataireIdSelectionne.IsNullOrEmpty())
                    {
                        // The path goes from the parent entity to its
                        // ListeParamDocItalieMandataire property, then to the row's UpdatingEntity
                        // and finally to the MandataireIdSelectionne property. The two property
                        // names are plain strings and must match the real property names.
                        businessResult.EntitiesRef[CurrentItem.ParamsDocItalie.UpdatingEntity]
                            .PropertiesRef["ListeParamDocItalieMandataire"]
                            .EntityChildRef[paramDocItalieMandataireView.UpdatingEntity]
                            .PropertiesRef["MandataireIdSelectionne"].Violations
                            .Add(BusinessErrorKindsGestionCom.ParamDocItalie.MandataireObligatoire, 
                            BusinessViolationLevel.Error, 
                            BusinessErrorResGestionCom.ParamDocItalie.MandataireObligatoire, 
                            paramDocItalieMandataireView.CodeTypeDocEtNumero);
                    }
                }
            }
        }
    }
}
