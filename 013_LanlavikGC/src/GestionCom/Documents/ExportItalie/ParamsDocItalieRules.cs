/*
 * Holds the static rules behind a multi-step setup of Italian document-export parameters. The
 * Initialiser* methods give new company, agent, client, article, tax, payment-mode, VAT,
 * agent-document and document entries their default values. The Recuperer* lookups return a stored
 * entry or a blank one. Controler runs the per-step checks in a fixed order: company, clients,
 * articles, payment modes, VAT, taxes, agent, documents. It merges errors into one BusinessResult
 * and stops at the first failing step, whose enum value it puts in Value. The Afficher* methods
 * build the enum choices offered to the user, adding or swapping values once the work date reaches
 * the cutoff the code tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Ecritures;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.Data.Entities;
using Lanlavik.GC.Common.Compta;
using Lanlavik.Data.Business;


namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public static class ParamsDocItalieRules
    {
        /// <summary>
        /// Seven characters long, so a client given this code with FPR12 passes the seven-character
        /// length rule in ControlerChampsParamClient. ControlerInfosFacturationClient also compares
        /// against it, ignoring case, to waive the fiscal-identifier requirement.
        /// </summary>
        private const string _codeSDIvirtuel = "XXXXXXX"; //Code SDI: XXXXXXX: qui permet de transmettre la facture via l'adresse PEC estelle même

        #region Regles facultatives

        /// <summary>
        /// Resets an entry to the defaults of a new company or agent. A fresh Id is generated on
        /// every call, so calling it on a stored entry gives that entry a new identity. An empty or
        /// null id leaves the current SocieteId or ClientId as it is rather than clearing it.
        /// </summary>
        public static void InitialiserParamSociete(ParamDocItalieSociete paramDocItalieSociete, Guid? societeId, Guid? clientId)
        {
            Requires.NotNull(paramDocItalieSociete, "paramDocItalieSociete");

            paramDocItalieSociete.Id = Guid.NewGuid();

            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                paramDocItalieSociete.SocieteId = societeId;
            }

            if (!GuidHelper.IsNullOrEmpty(clientId))
            {
                paramDocItalieSociete.ClientId = clientId;
            }

            // These flags decide later paths. EstConcerneExportDoc true makes
            // ControlerParamSocieteEtape1 check the entry. EstInscritRegistreSociete false skips
            // the register-only checks in ControlerParamSociete and ControlerSociete. The four
            // values together are what EstSocietePourExportItalie accepts once SocieteId is set.
            paramDocItalieSociete.EstConcerneExportDoc = true;
            paramDocItalieSociete.EstInscritRegistreSociete = false;
            paramDocItalieSociete.EstNonResidenteItalie = false;
            paramDocItalieSociete.UtiliseRepresentantFiscal = false;

            //Valeurs par défaut spécifiques aux nouvelles sociétés
            paramDocItalieSociete.NombreMembreDirecteur = null;
            paramDocItalieSociete.TypeLiquidation = null;
            // RegimeFiscal is required whether or not the entry is registered, so leaving it null
            // here makes ControlerParamSociete report RegimeFiscalObligatoire until the user picks
            // a value.
            paramDocItalieSociete.RegimeFiscal = null;
        }

        /// <summary>
        /// Returns the first stored entry whose SocieteId equals societeId. When nothing matches it
        /// returns a new ParamDocItalieSociete with default values instead of null, so callers
        /// never null-check the result but must treat an unmatched result as blank. The returned
        /// object is the list element itself, so edits to it change the list.
        /// </summary>
        public static ParamDocItalieSociete RecupererParamSocieteEnregistre(List<ParamDocItalieSociete> listeParamDocItalieSociete,
                                                                            Guid societeId)
        {
            Requires.NotNull( listeParamDocItalieSociete, "listeParamDocItalieSociete");

            var paramDocItalieSocieteRecupereBase = new ParamDocItalieSociete();

            var paramDocItalieSocieteRecupere = listeParamDocItalieSociete.Find( x => GuidHelper.IsEqual(x.SocieteId, societeId));
            if (paramDocItalieSocieteRecupere != null)
            {
                paramDocItalieSocieteRecupereBase = paramDocItalieSocieteRecupere;
            }

            return paramDocItalieSocieteRecupereBase;
        }

        /// <summary>
        /// Initie une boite avec les champs obligatoires du tiers mandataire
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public static ParamDocItalieSociete InitialiserMandataire(Guid clientId)
        {
            // An empty Guid throws ArgumentNullException. Because SocieteId stays unset on the
            // built entry, ControlerParamSocieteEtape1 checks it through its client branch,
            // against the agent list passed to Controler.
            if (GuidHelper.IsNullOrEmpty(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            var paramDocItalieSocieteMandataire = new ParamDocItalieSociete();
            InitialiserParamSociete(paramDocItalieSocieteMandataire, null, clientId);

            return paramDocItalieSocieteMandataire;
        }


        /// <summary>
        /// Fills a client entry with transmission defaults. TiersId is only overwritten by a
        /// non-empty client Id. The country is compared with Equals against the Italian constant,
        /// so any other value, including null, counts as foreign.
        /// </summary>
        public static void InitialiserParamClient(ParamDocItalieClient paramDocItalieClient,
                                                  ClientListe client)
        {
            Requires.NotNull(paramDocItalieClient, "paramDocItalieClient");
            Requires.NotNull( client, "client");

            if (!GuidHelper.IsNullOrEmpty(client.Id))
            {
                paramDocItalieClient.TiersId = client.Id;
            }

            //Si le client n'est pas italien => initialiser format trans à FPR12 et code SDI à "XXXXXXX"
            if (!Equals(client.Pays, CommonCst.Pays.Italie))
            {
                // Foreign client: FPR12 with the seven-character virtual SDI code passes both the
                // SDI presence check and the FPR12 length check. It also waives the
                // fiscal-identifier check in ControlerInfosFacturationClient.
                paramDocItalieClient.FormatTransmission = ITATypeFormatTransmissionEnum.FPR12;
                paramDocItalieClient.CodeSDI = _codeSDIvirtuel;
            }
            else
            {
                // Italian client: both fields are cleared, discarding any previous values.
                // ControlerChampsParamClient then reports FormatTransmission and CodeSDI as
                // mandatory until the user enters them.
                paramDocItalieClient.FormatTransmission = null;
                paramDocItalieClient.CodeSDI = string.Empty;
            }
        }

        /// <summary>
        /// Same lookup pattern as RecupererParamSocieteEnregistre, keyed on TiersId. It returns the
        /// first match by Guid or a fresh blank entry, never null, and a match is the list element
        /// itself.
        /// </summary>
        public static ParamDocItalieClient RecupererParamClientEnregistre(List<ParamDocItalieClient> listeParamDocItalieClient, Guid clientId)
        {
            Requires.NotNull( listeParamDocItalieClient, "listeParamDocItalieClient");

            var paramDocItalieClientRecupereBase = new ParamDocItalieClient();

            var paramDocItalieClientRecupere = listeParamDocItalieClient.Find(x => GuidHelper.IsEqual(x.TiersId, clientId));
            if (paramDocItalieClientRecupere != null)
            {
                paramDocItalieClientRecupereBase = paramDocItalieClientRecupere;
            }

            return paramDocItalieClientRecupereBase;
        }

        /// <summary>
        /// ArticleId is only set from a non-empty Guid. TypeCommentaire is reset to null, which
        /// ControlerParamArticle reports as TypeCommentaireObligatoire for any article found in its
        /// checked list, so the user must choose a comment type.
        /// </summary>
        public static void InitialiserParamArticle(ParamDocItalieArticle paramDocItalieArticle, Guid articleId)
        {
            Requires.NotNull(paramDocItalieArticle, "paramDocItalieArticle");

            if (!GuidHelper.IsNullOrEmpty(articleId))
            {
                paramDocItalieArticle.ArticleId = articleId;
            }

            paramDocItalieArticle.TypeCommentaire = null;
        }

        /// <summary>
        /// Copies the tax code, which later becomes the key for RecupererParamTaxeEnregistre and
        /// ControlerParamTaxe. TypeTaxe is cleared so ControlerParamTaxe reports it as mandatory;
        /// TypeCodeCPR and TypeCodeRIT are left untouched.
        /// </summary>
        public static void InitialiserParamTaxe(ParamDocItalieTaxe paramDocItalieTaxe, Taxe taxe)
        {
            Requires.NotNull(paramDocItalieTaxe, "paramDocItalieTaxe");
            Requires.NotNull( taxe, "taxe");

            paramDocItalieTaxe.CodeTaxe = taxe.Code;
            paramDocItalieTaxe.TypeTaxe = null;
        }

        /// <summary>
        /// Lookup keyed on ArticleId: the first stored match or a new blank ParamDocItalieArticle,
        /// never null.
        /// </summary>
        public static ParamDocItalieArticle RecupererParamArticleCommentaireEnregistre(List<ParamDocItalieArticle> listeParamDocItalieArticleCommentaireRecupereBase, Guid articleId)
        {
            Requires.NotNull(listeParamDocItalieArticleCommentaireRecupereBase, "listeParamDocItalieArticleCommentaireRecupereBase");

            var paramDocItalieArticleCommentaireRecupereBase = new ParamDocItalieArticle();

            var paramDocItalieArticleCommentaireRecupere = listeParamDocItalieArticleCommentaireRecupereBase.Find(x=> GuidHelper.IsEqual(x.ArticleId, articleId));
            if (paramDocItalieArticleCommentaireRecupere != null)
            {
                paramDocItalieArticleCommentaireRecupereBase = paramDocItalieArticleCommentaireRecupere;
            }

            return paramDocItalieArticleCommentaireRecupereBase;
        }

        /// <summary>
        /// Builds one VAT parameter per exercise VAT code, in the order of listeTVAExercice. Each
        /// VAT is matched against listeParam on company Guid and a case-insensitive code, so stored
        /// code "tn" matches exercise code "TN" of the same company. A match is edited in place, so
        /// the returned list shares objects with listeParam. A missing one is created with only
        /// CodeTVA and SocieteId. listeParam is scanned again for each VAT.
        /// </summary>
        public static List<ParamDocItalieTVA> InitialiserListeParamItalieCodeTVA(IEnumerable<ParamDocItalieTVA> listeParam,
                                                                                 IEnumerable<TaxeValeurAjoutee> listeTVAExercice,
                                                                                 DateTime dateTravail)
        {
            Requires.NotNull( listeTVAExercice, "listeTVAExercice");

            List<ParamDocItalieTVA> listeParamTVA = new List<ParamDocItalieTVA>();

            foreach (TaxeValeurAjoutee tva in listeTVAExercice)
            {
                var paramTVA = listeParam.FirstOrDefault(p=> GuidHelper.IsEqual(p.SocieteId, tva.Societe) && string.Equals(p.CodeTVA, tva.Code, StringComparison.OrdinalIgnoreCase));
                // New entries skip the rate-based clearing below because those branches are
                // else-if; their rate-specific fields start out null anyway.
                if (paramTVA == null)
                {
                    paramTVA = new ParamDocItalieTVA()
                    {
                        CodeTVA = tva.Code,
                        SocieteId = tva.Societe
                    };
                }
                else if (tva != null && tva.Identification != null && !EnumerableHelper.IsNullOrEmpty(tva.Identification.ListeValeurTauxTVA) && (tva.Identification.ListeValeurTauxTVA.First().Taux != 0))
                {
                    //Le list de ValeurTauxTVA correspond au numerateur et au denominateur pour raboter la TVA.
                    //Pour ITALIE on a pas le taux de TVA avec un chiffre apres la virgule?!
                    //Donc si Taux, rien ne sert de definir le type de TVA ou norme article
                    paramTVA.TypeNatureTVA = null;
                    // With a non-zero first rate, ControlerParamDocItalieTVA never asks for nature
                    // or norm, so both are cleared. For example, a stored entry for a rate of 22
                    // ends with both fields null and only TypeEligibiliteTVA kept.
                    paramTVA.RefNorme = null;
                }
                else if (tva != null && tva.Identification != null && !EnumerableHelper.IsNullOrEmpty(tva.Identification.ListeValeurTauxTVA) && (tva.Identification.ListeValeurTauxTVA.First().Taux == 0))
                {
                    // A zero first rate is the opposite case: the eligibility type is cleared,
                    // while nature and norm are kept because ControlerParamDocItalieTVA requires
                    // them for a zero rate. Both branches read only the first element of
                    // ListeValeurTauxTVA.
                    paramTVA.TypeEligibiliteTVA = null;
                }

                //Gestion changement de règlementation à partir du 1er janvier 2021
                if (dateTravail >= new DateTime(2021, 1, 1))
                {
                    // From the cutoff date, AfficherValeursTypeNatureTVA no longer offers N1, N2
                    // or N5, so a stored value among them is cleared. With a zero rate,
                    // ControlerParamDocItalieTVA then reports the nature as mandatory, which
                    // forces a choice from the newer list. This runs for new and reused entries
                    // alike.
                    if (paramTVA.TypeNatureTVA == ITATypeNatureTVAEnum.N1 || paramTVA.TypeNatureTVA == ITATypeNatureTVAEnum.N2 || paramTVA.TypeNatureTVA == ITATypeNatureTVAEnum.N5)
                    {
                        paramTVA.TypeNatureTVA = null;
                    }
                }


                listeParamTVA.Add(paramTVA);
            }

            return listeParamTVA;
        }

        /// <summary>
        /// Lookup keyed on the tax code through object Equals, so the comparison is ordinal and
        /// case-sensitive, unlike the VAT matching. taxe must be non-null because taxe.Code is read
        /// inside the predicate. Returns the stored element or a blank entry.
        /// </summary>
        public static ParamDocItalieTaxe RecupererParamTaxeEnregistre(List<ParamDocItalieTaxe> listeParamDocItalieTaxeRecupererBase, Taxe taxe)
        {
            Requires.NotNull(listeParamDocItalieTaxeRecupererBase, "listeParamDocItalieTaxeRecupererBase");

            var paramDocItalieTaxeRecupereBase = new ParamDocItalieTaxe();

            var paramDocItalieTaxeRecupere = listeParamDocItalieTaxeRecupererBase.Find(x => Equals(x.CodeTaxe, taxe.Code));
            if (paramDocItalieTaxeRecupere != null)
            {
                paramDocItalieTaxeRecupereBase = paramDocItalieTaxeRecupere;
            }

            return paramDocItalieTaxeRecupereBase;
        }

        /// <summary>
        /// Both Requires calls reject null, but an empty string passes them and then leaves
        /// CodeModeReglement unchanged. ModalitePaiement is cleared so ControlerParamModeReglement
        /// reports it until a modality is chosen.
        /// </summary>
        public static void InitialiserParamReglement(ParamDocItalieReglement paramDocItalieReglement, string codeModeReglement)
        {
            Requires.NotNull(paramDocItalieReglement, "paramDocItalieReglement");
            Requires.NotNull(codeModeReglement, "codeModeReglement");

            if (!StringHelper.IsNullOrEmpty(codeModeReglement))
            {
                paramDocItalieReglement.CodeModeReglement = codeModeReglement;
            }

            paramDocItalieReglement.ModalitePaiement = null;
        }

        /// <summary>
        /// Lookup on the payment-mode code through object Equals, which is ordinal and
        /// case-sensitive. Returns the first match or a blank ParamDocItalieReglement, never null.
        /// </summary>
        public static ParamDocItalieReglement RecupererParamReglementEnregistre(List<ParamDocItalieReglement> listeParamDocItalieReglementRecupereBase, string codeModeReglement)
        {
            Requires.NotNull(listeParamDocItalieReglementRecupereBase, "listeParamDocItalieReglementRecupereBase");
            Requires.NotNull(codeModeReglement, "codeModeReglement");

            var paramDocItalieReglementRecupereBase = new ParamDocItalieReglement();

            var paramDocItalieReglementRecupere = listeParamDocItalieReglementRecupereBase.Find(x => Equals(x.CodeModeReglement, codeModeReglement));
            if (paramDocItalieReglementRecupere != null)
            {
                paramDocItalieReglementRecupereBase = paramDocItalieReglementRecupere;
            }

            return paramDocItalieReglementRecupereBase;
        }

        /// <summary>
        /// An empty documentId throws ArgumentNullException before anything is written; past that
        /// point DocumentId is set. MandataireId is left as it is, and if it stays empty
        /// ControlerParamMandataire reports MandataireObligatoire for this document.
        /// </summary>
        public static void InitialiserParamMandataire(ParamDocItalieMandataire paramDocItalieMandataire, Guid documentId)
        {
            Requires.NotNull(paramDocItalieMandataire, "paramDocItalieMandataire");
            if (GuidHelper.IsNullOrEmpty(documentId))
            {
                throw new ArgumentNullException("documentId");
            }

            if (!GuidHelper.IsNullOrEmpty(documentId))
            {
                paramDocItalieMandataire.DocumentId = documentId;
            }
        }

        /// <summary>
        /// Returns the very list instance it receives, unfiltered, after rejecting null.
        /// </summary>
        public static List<ParamDocItalieDocument> RecupererDocumentAGenererAuNomMandataire(List<ParamDocItalieDocument> listeParamDocItalieDocument)
        {
            Requires.NotNull(listeParamDocItalieDocument, "listeParamDocItalieDocument");

            return listeParamDocItalieDocument;
        }

        /// <summary>
        /// Same lookup pattern keyed on DocumentId, except that an empty documentId throws
        /// ArgumentNullException instead of simply finding nothing.
        /// </summary>
        public static ParamDocItalieMandataire RecupererParamMandataireEnregistre(List<ParamDocItalieMandataire> listeParamDocItalieMandataireRecupereBase, Guid documentId)
        {
            Requires.NotNull(listeParamDocItalieMandataireRecupereBase, "listeParamDocItalieMandataireRecupereBase");
            if (GuidHelper.IsNullOrEmpty(documentId))
            {
                throw new ArgumentNullException("documentId");
            }

            var paramDocItalieMandataireRecupereBase = new ParamDocItalieMandataire();

            var paramDocItalieMandataireRecupere = listeParamDocItalieMandataireRecupereBase.Find(x => GuidHelper.IsEqual(x.DocumentId, documentId));
            if (paramDocItalieMandataireRecupere != null)
            {
                paramDocItalieMandataireRecupereBase = paramDocItalieMandataireRecupere;
            }

            return paramDocItalieMandataireRecupereBase;
        }

        #endregion

        #region règles contrôle de paramétrage

        /// <summary>
        /// Entry point of the wizard validation. With doitToutContrôler true every step runs except
        /// the agent step, which runs only when etapeCreationParamDocItalie is exactly
        /// ParamDocumentAGenererAuMandataire. Otherwise only the step matching
        /// etapeCreationParamDocItalie runs. The first step that leaves errors returns at once with
        /// Value set to that step, so later steps go unchecked. For example, a full check with a
        /// missing payment modality fails with Value ParamReglements, and VAT is never examined.
        /// </summary>
        public static BusinessResult<EtapeCreationParamDocItalieEnum> Controler(ParamsDocItalie paramsDocItalieAControler,
                                                                                EtapeCreationParamDocItalieEnum etapeCreationParamDocItalie,
                                                                                List<ClientListe> listeMandataireAControler,
                                                                                List<EntrepriseFacturante> listeSocieteAControler,
                                                                                List<ClientListe> listeClientAControler,
                                                                                List<ProduitListe> listeArticleCommentaireAControler,
                                                                                List<Taxe> listeTaxeAControler,
                                                                                List<TaxeValeurAjoutee> listeTVA,
                                                                                bool doitToutContrôler)
        {
            Requires.NotNull(paramsDocItalieAControler, "paramsDocItalieAControler");

            // The company and client steps share a helper that already sets Value on failure, so a
            // failed result is returned unchanged. On success it becomes the accumulator that the
            // later steps merge into.
            var resultatAction = ControlerParamSocieteClient(doitToutContrôler,
                                                             etapeCreationParamDocItalie,
                                                             paramsDocItalieAControler,
                                                             listeMandataireAControler, 
                                                             listeSocieteAControler,
                                                             listeClientAControler);

            if (!resultatAction.IsSuccess)
            {
                return resultatAction;
            }

            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamArticleCommentaire)
            {
                resultatAction.Merge(ControlerParamArticle(paramsDocItalieAControler.ListeParamDocItalieArticle, listeArticleCommentaireAControler));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamArticleCommentaire;
                    return resultatAction;
                }
            }
            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamReglements)
            {
                resultatAction.Merge(ControlerParamModeReglement(paramsDocItalieAControler.ListeParamDocItalieReglement));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamReglements;
                    return resultatAction;
                }
            }
            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamTVA)
            {
                // ControlerListeParamDocItalieTVA needs listeTVA to hold, for each VAT parameter,
                // an entry with the same company and code. It uses First and throws
                // InvalidOperationException otherwise.
                resultatAction.Merge(ControlerListeParamDocItalieTVA(paramsDocItalieAControler.ListParamDocItalieTVA, listeTVA));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamTVA;
                    return resultatAction;
                }
            }
            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamTaxes)
            {
                resultatAction.Merge(ControlerParamTaxe(paramsDocItalieAControler.ListeParamDocItalieTaxe, listeTaxeAControler));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamTaxes;
                    return resultatAction;
                }
            }
            // This step ignores doitToutContrôler, so a full check never validates the agent
            // entries.
            if (etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamDocumentAGenererAuMandataire)
            {
                resultatAction.Merge(ControlerParamMandataire(paramsDocItalieAControler.ListeParamDocItalieMandataire));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamDocumentAGenererAuMandataire;
                    return resultatAction;
                }
            }
            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ListeDocumentAGenerer)
            {
                resultatAction.Merge(ControlerParamDocument(paramsDocItalieAControler.ListeParamDocItalieDocument));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ListeDocumentAGenerer;
                    return resultatAction;
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// Runs the company step, then the client step, with the same stop-at-first-failure rule as
        /// Controler. listeMandataireAControler is passed on as the client list of
        /// ControlerParamSocieteEtape1, so client-backed company entries are looked up among the
        /// agents. listeClientAControler is used only for the client step.
        /// </summary>
        private static BusinessResult<EtapeCreationParamDocItalieEnum> ControlerParamSocieteClient(bool doitToutContrôler,
                                                                                                   EtapeCreationParamDocItalieEnum etapeCreationParamDocItalie,
                                                                                                   ParamsDocItalie paramsDocItalieAControler,
                                                                                                   List<ClientListe> listeMandataireAControler,
                                                                                                   List<EntrepriseFacturante> listeSocieteAControler,
                                                                                                   List<ClientListe> listeClientAControler)
        {
            var resultatAction = new BusinessResult<EtapeCreationParamDocItalieEnum>();

            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamSocieteEtape1)
            {
                resultatAction.Merge(ControlerParamSocieteEtape1(paramsDocItalieAControler.ListeParamDocItalieSociete,
                                                                  listeMandataireAControler,
                                                                  listeSocieteAControler));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamSocieteEtape1;
                    return resultatAction;
                }
            }
            if (doitToutContrôler || etapeCreationParamDocItalie == EtapeCreationParamDocItalieEnum.ParamClients)
            {
                resultatAction.Merge(ControlerParamClient(paramsDocItalieAControler.ListeParamDocItalieClient, listeClientAControler));

                if (!resultatAction.IsSuccess)
                {
                    resultatAction.Value = EtapeCreationParamDocItalieEnum.ParamClients;
                    return resultatAction;
                }
            }
            return resultatAction;
        }
        //Pour controle check box sauvegarde
        public static List<ITATypeTaxeEnum> AfficherValeursTypeTaxe(DateTime dateTravail)
        {
            // Three tax types are always offered; from the cutoff date four more are appended
            // after them. Every value here other than NON makes EstTaxeRitenuta true, so
            // ControlerParamTaxe then requires a RIT code.
            var listeItaTypeTaxe = new List<ITATypeTaxeEnum>();
            listeItaTypeTaxe.Add(ITATypeTaxeEnum.NON);
            listeItaTypeTaxe.Add(ITATypeTaxeEnum.IMPONIBILE);
            listeItaTypeTaxe.Add(ITATypeTaxeEnum.IMPOSTA);

            if (dateTravail >= new DateTime(2021, 1, 1))
            {
                listeItaTypeTaxe.Add(ITATypeTaxeEnum.RITENUTA);
                listeItaTypeTaxe.Add(ITATypeTaxeEnum.SANZIONI);
                listeItaTypeTaxe.Add(ITATypeTaxeEnum.INTERESSI);
                listeItaTypeTaxe.Add(ITATypeTaxeEnum.ALTRO);
            }

            return listeItaTypeTaxe;
        }

        /// <summary>
        /// Starts from every value Enum.GetValues returns, in that order, and before the cutoff
        /// date removes five codes. List.Remove returns false without throwing when a value is
        /// absent.
        /// </summary>
        public static List<ITATypeCodeRITEnum> AfficherValeursTypeCodeRIT(DateTime dateTravail)
        {
            var listeItaTypeCodeRIT = new List<ITATypeCodeRITEnum>();
            foreach (ITATypeCodeRITEnum valeur in Enum.GetValues(typeof(ITATypeCodeRITEnum)))
            {
                listeItaTypeCodeRIT.Add(valeur);
            }

            if (dateTravail < new DateTime(2021, 1, 1))
            {
                listeItaTypeCodeRIT.Remove(ITATypeCodeRITEnum.AltriRedditi_PF);
                listeItaTypeCodeRIT.Remove(ITATypeCodeRITEnum.Art18_Ordinaria);
                listeItaTypeCodeRIT.Remove(ITATypeCodeRITEnum.Art16_Pensioni);
                listeItaTypeCodeRIT.Remove(ITATypeCodeRITEnum.Art17_Retribative);
                listeItaTypeCodeRIT.Remove(ITATypeCodeRITEnum.Art17_Consulenza);
            }

            return listeItaTypeCodeRIT;
        }

        /// <summary>
        /// Checks each company entry flagged EstConcerneExportDoc. An entry with a SocieteId is
        /// checked with the company's dossier code and legal category. Otherwise an entry with a
        /// ClientId is checked against the client list with the client code and no legal form.
        /// Entries whose id is not in the lookup are skipped without error. ToDictionary throws
        /// ArgumentException if two elements share an Id, and errors from all entries accumulate.
        /// </summary>
        private static BusinessResult ControlerParamSocieteEtape1(List<ParamDocItalieSociete> listeParamDocItalieSociete,
                                                                              List<ClientListe> listeClientAControler,
                                                                              List<EntrepriseFacturante> listeSocieteAControler)
        {
            var resultatAction = new BusinessResult();
            var dictionnaireSociete = new Dictionary<Guid, EntrepriseFacturante>();
            var dictionnaireClient = new Dictionary<Guid, ClientListe>();

            if (!EnumerableHelper.IsNullOrEmpty(listeSocieteAControler))
            {
                dictionnaireSociete = listeSocieteAControler.ToDictionary(x => x.Id);
            }

            if (!EnumerableHelper.IsNullOrEmpty(listeClientAControler))
            {
                dictionnaireClient = listeClientAControler.ToDictionary(x => x.Id);
            }

            foreach (var paramDocItalieSociete in listeParamDocItalieSociete)
            {
                if (paramDocItalieSociete.EstConcerneExportDoc)
                {
                    if (!GuidHelper.IsNullOrEmpty(paramDocItalieSociete.SocieteId))
                    {
                        EntrepriseFacturante societeAControler;
                        // TryGetValue leaves societeAControler null when the id is absent, and the
                        // null test below turns that into a silent skip.
                        dictionnaireSociete.TryGetValue(paramDocItalieSociete.SocieteId.Value, out societeAControler);
                        if (societeAControler != null)
                        {
                            // The company path passes the legal category, so the director-count
                            // rule in ControlerParamSociete can apply. It then also checks the
                            // company record itself through ControlerSociete.
                            resultatAction.Merge(ControlerParamSociete(paramDocItalieSociete, societeAControler.Dossier.Code,
                                                                        societeAControler.Dossier.Entreprise.Description.CategorieJuridique));
                            resultatAction.Merge(ControlerSociete(societeAControler, paramDocItalieSociete.EstInscritRegistreSociete));
                        }
                    }
                    else if (!GuidHelper.IsNullOrEmpty(paramDocItalieSociete.ClientId) && !EnumerableHelper.IsNullOrEmpty(listeClientAControler))
                    {
                        ClientListe clientAControler;
                        dictionnaireClient.TryGetValue(paramDocItalieSociete.ClientId.Value, out clientAControler);
                        if (clientAControler != null)
                        {
                            // A null legal form never equals the three checked forms, so
                            // client-backed entries are never required to give
                            // NombreMembreDirecteur.
                            resultatAction.Merge(ControlerParamSociete(paramDocItalieSociete, clientAControler.Code, null));
                            resultatAction.Merge(ControlerClient(clientAControler));
                        }
                    }
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// Validates the fields entered for one entry, using code only in the messages. When
        /// EstInscritRegistreSociete is true, the register fields are required: number, province,
        /// liquidation type, and the director count for the three listed legal forms. RegimeFiscal
        /// is required in every case. For example, a registered SA entry with all fields empty
        /// yields five errors, while an unregistered one yields only the RegimeFiscal error.
        /// </summary>
        private static BusinessResult ControlerParamSociete(ParamDocItalieSociete paramDocItalieSociete, string code, string formeJuridique)
        {
            var resultatAction = new BusinessResult();
            if (paramDocItalieSociete.EstInscritRegistreSociete)
            {
                if (StringHelperGc.IsNullOrEmptyWithTrim(paramDocItalieSociete.NrEnregistrementRegistre))
                {
                    resultatAction.AddError(() => paramDocItalieSociete.NrEnregistrementRegistre,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.NrEnregistrementRegistreObligatoire, code);
                }
                if (StringHelperGc.IsNullOrEmptyWithTrim(paramDocItalieSociete.ProvinceOfficeRegistre))
                {
                    resultatAction.AddError(() => paramDocItalieSociete.ProvinceOfficeRegistre,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.ProvinceOfficeRegistreObligatoire, code);
                }
	            if (paramDocItalieSociete.TypeLiquidation == null)
	            {
		            resultatAction.AddError(() => paramDocItalieSociete.TypeLiquidation,
			            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeLiquidationObligatoire, code);
	            }
	            if (paramDocItalieSociete.NombreMembreDirecteur == null)
                {

                    if (Equals(formeJuridique, CommonCst.FormeJuridique.SARL) ||
                        Equals(formeJuridique, CommonCst.FormeJuridique.SA) ||
                        Equals(formeJuridique, CommonCst.FormeJuridique.SCAAC))
                    {
                        resultatAction.AddError(() => paramDocItalieSociete.NombreMembreDirecteur,
                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.NombreMembreDirecteurObligatoire, code);
                    }
                }
            }
            if (paramDocItalieSociete.RegimeFiscal == null)
            {
                resultatAction.AddError(() => paramDocItalieSociete.RegimeFiscal,
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.RegimeFiscalObligatoire, code);
            }
            return resultatAction;
        }

        /// <summary>
        /// Checks data held on the company record rather than on the wizard entry. Share capital is
        /// required only for a registered company of one of the three listed legal forms. The
        /// intra-community VAT number is always required, and both messages carry the dossier code.
        /// </summary>
        private static BusinessResult ControlerSociete(EntrepriseFacturante societeAControler, bool estInscritRegistreSociete)
        {
            var resultatAction = new BusinessResult();

            if (estInscritRegistreSociete)
            {
                if (societeAControler.Dossier.Entreprise.Description.MontantCapital == null)
                {
                    if (Equals(societeAControler.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SARL) ||
                        Equals(societeAControler.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SA) ||
                        Equals(societeAControler.Dossier.Entreprise.Description.CategorieJuridique, CommonCst.FormeJuridique.SCAAC))
                    {
                        resultatAction.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.CapitalSocialObligatoire, societeAControler.Dossier.Code);
                    }
                }
            }
            if (StringHelper.IsNullOrEmpty(societeAControler.Dossier.Entreprise.NrTvaIntracommunautaire))
            {
                resultatAction.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.NrTVAObligatoire, societeAControler.Dossier.Code);
            }

            return resultatAction;
        }

        /// <summary>
        /// A client that is not a natural person needs company information with a VAT number. A
        /// missing InfosEntreprise object counts as a missing number, and natural persons are never
        /// flagged here.
        /// </summary>
        private static BusinessResult ControlerClient(ClientListe clientAControler)
        {
            var resultatAction = new BusinessResult();

            //L'ancien programme testait sur les clients locaux (critère personnel = 1) 
            if (clientAControler.TypeTiers != TypeDenomination.Physique &&
                (clientAControler.InfosEntreprise == null || StringHelper.IsNullOrEmpty(clientAControler.InfosEntreprise.NrTva)))
            {
                resultatAction.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.NrTVAObligatoire, clientAControler.Code);
            }

            return resultatAction;
        }

        /// <summary>
        /// Checks each client entry whose TiersId is non-empty and found in listeClientAControler:
        /// first the fiscal-identifier rule, then the transmission fields and the PEC address.
        /// Entries for clients not in the list give no error. With a null or empty list the
        /// dictionary stays empty, so no entry is checked.
        /// </summary>
        private static BusinessResult ControlerParamClient(List<ParamDocItalieClient> listParamDocItalieClient, List<ClientListe> listeClientAControler)
        {
            var resultatAction = new BusinessResult();

            var dictionnaireClient = new Dictionary<Guid, ClientListe>();
            if (!EnumerableHelper.IsNullOrEmpty(listeClientAControler))
            {
                dictionnaireClient = listeClientAControler.ToDictionary(x => x.Id);
            }

            foreach (var paramDocItalieClient in listParamDocItalieClient)
            {
                if (!GuidHelper.IsNullOrEmpty(paramDocItalieClient.TiersId))
                {
                    ClientListe clientAControler;
                    dictionnaireClient.TryGetValue(paramDocItalieClient.TiersId, out clientAControler);
                    if (clientAControler != null)
                    {
                        resultatAction.Merge(ControlerInfosFacturationClient(paramDocItalieClient, clientAControler));
                        resultatAction.Merge(ControlerChampsParamClient(paramDocItalieClient, clientAControler));
                    }                 
                }
            }
            return resultatAction;
        }

        #region ControlerChampsParamClient



        /// <summary>
        /// Controle des champs de l'onglet PARAM DOC ITALIE du client
        /// </summary>
        /// <param name="paramDocItalieClient"></param>
        /// <param name="client"></param>
        /// <returns></returns>
        private static BusinessResult ControlerChampsParamClient(ParamDocItalieClient paramDocItalieClient, ClientListe client)
        {
            // Runs independent checks so that all problems of one client are reported together:
            // missing format, missing SDI code, SDI length against the format, then the PEC
            // address. The length rule reads CodeSDI.Length as stored: FPA12 needs exactly 6
            // characters and FPR12 exactly 7. For example, the seven-character virtual code passes
            // with FPR12 but fails with FPA12. With a null format, neither length test fires.
            var resultatAction = new BusinessResult();

            var formatTransmission = paramDocItalieClient.FormatTransmission;


            // 1 Controler le format transmission si il est  null si il l'est pas on reteste les autres controles 
            if (formatTransmission == null)
            {
                resultatAction.AddError(() => paramDocItalieClient.FormatTransmission,
                       BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.FormatTransmissionObligatoire, client.Code);
            }

            //2 controler si code SDI n'est pas null si il l'est pas on reteste les autres controles 
            if (StringHelperGc.IsNullOrEmptyWithTrim(paramDocItalieClient.CodeSDI))
            {
                resultatAction.AddError(() => paramDocItalieClient.CodeSDI,
                       BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.CodeSDIObligatoire, client.Code);
            }

            //On teste seulement si le champ code SDI est renseigné sinon message obligatoire signalé en dessus            
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramDocItalieClient.CodeSDI))
            {
                     //3-4 Teste si format transmission FPA12 et taille 6
                     if (formatTransmission == ITATypeFormatTransmissionEnum.FPA12 &&
                        paramDocItalieClient.CodeSDI.Length != 6)
                     {
                        resultatAction.AddError(() => paramDocItalieClient.CodeSDI, BusinessErrorKindsGestionCom.ParamDocItalie.FormatIncorrect,
                              BusinessErrorResGestionCom.ParamDocItalie.CodeSDIFormatIncorrectAvecFPA12, client.Code);
                     }


               //3-5 Teste si format transmission FPR12 et taille 7
                       if (formatTransmission == ITATypeFormatTransmissionEnum.FPR12 &&
                        paramDocItalieClient.CodeSDI.Length != 7)
                       {
                        resultatAction.AddError(() => paramDocItalieClient.CodeSDI, BusinessErrorKindsGestionCom.ParamDocItalie.FormatIncorrect,
                              BusinessErrorResGestionCom.ParamDocItalie.CodeSDIFormatIncorrectAvecFPR12, client.Code);
                       }
            }

            // The PEC check runs even when the checks above failed, and its errors are added to
            // theirs.
            resultatAction.Merge(ControlerAdressePEC(paramDocItalieClient, client));

            return resultatAction;
        }

        /// <summary>
        /// Flags an inconsistency when the PEC address equals the fixed placeholder address in the
        /// comparison, ignoring case, and the client is not a natural person. Any other address, or
        /// a natural-person client, gives an empty result.
        /// </summary>
        private static BusinessResult ControlerSiClientEstParticulier(string adressePec, ClientListe client)
        {
            var resultatAction = new BusinessResult();

            if (string.Equals(adressePec, "xx@xx.it", StringComparison.OrdinalIgnoreCase) &&
                client.TypeTiers != TypeDenomination.Physique)
            {
                resultatAction.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.TypeTiersIncoherent,
                                        BusinessErrorResGestionCom.ParamDocItalie.TypeTiersIncoherent, client.Code);
            }
            return resultatAction;

        }
        #endregion ControlerChampsParamClient

        #region ControlerInfosFacturationClient

        /// <summary>
        /// Requires some fiscal identifier. An error is raised only when NrIdentification is blank,
        /// there is no non-blank company VAT number, and CodeSDI is not the virtual code (case
        /// ignored). For example, a foreign client initialised by InitialiserParamClient keeps the
        /// virtual code and passes with neither identifier, while an Italian client with no
        /// identifiers fails. The error targets the whole entry rather than one field.
        /// </summary>
        private static BusinessResult ControlerInfosFacturationClient(ParamDocItalieClient paramDocItalieClient, ClientListe client)
        {
            var resultatAction = new BusinessResult();

            if (StringHelperGc.IsNullOrEmptyWithTrim(client.NrIdentification))
            {
                if (client.InfosEntreprise == null || StringHelperGc.IsNullOrEmptyWithTrim(client.InfosEntreprise.NrTva))
                {
                    if (!string.Equals(paramDocItalieClient.CodeSDI, _codeSDIvirtuel, StringComparison.OrdinalIgnoreCase))
                    {
                        resultatAction.AddError(() => paramDocItalieClient,
                          BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.NrCodeFiscalOuCodeIdentificationFiscaleObligatoire, client.Code);
                    }
                }
            }
            return resultatAction;
        }


        /// <summary>
        /// controle l'adresse PEC si elle est mentionnee
        /// </summary>
        /// <param name="paramDocItalieClient"></param>
        /// <param name="client"></param>
        /// <returns></returns>
        private static BusinessResult ControlerAdressePEC(ParamDocItalieClient paramDocItalieClient, ClientListe client)
        {
            var resultatAction = new BusinessResult();

            // The PEC address is optional: an empty or blank value skips every check below.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(paramDocItalieClient.AdressePEC))
            {
                BusinessResult resultatMail;
                // CheckEmail returns its verdict through the out BusinessResult, which is merged
                // so its messages reach the caller.
                Lanlavik.Data.BusinessHelper.CheckEmail(paramDocItalieClient.AdressePEC, out resultatMail);

                //on merge le resultat du test de l'email si il n est pas ok on affiche message
                resultatAction.Merge(resultatMail);

                //Cela signifie que l'email saisi est associée à une clé de violation: donc le format n'est pas conforme

                if (!resultatMail.IsSuccess)
                {
                    // When the email check fails, Clear is called with this value, and then a
                    // PEC-specific FormatIncorrect error carrying the client code is added.
                    resultatAction.Clear(2003);

                    resultatAction.AddError(() => paramDocItalieClient.AdressePEC,
                                   BusinessErrorKindsGestionCom.ParamDocItalie.FormatIncorrect, BusinessErrorResGestionCom.ParamDocItalie.AdressePECFormatIncorrect, client.Code);
                }

                //2- on controle si le client est au format PARTICULIER sur "OUI"
                resultatAction.Merge(ControlerSiClientEstParticulier(paramDocItalieClient.AdressePEC, client));
            }

            return resultatAction;
        }

        #endregion ControlerInfosFacturationClient

        /// <summary>
        /// Checks each article entry whose ArticleId is in listeArticleCommentaireAControler. A
        /// comment type must be chosen, and the article itself must have a code and a short label.
        /// Entries for articles not in the list are skipped. Messages use article.Code, which is
        /// itself empty when the code error fires.
        /// </summary>
        private static BusinessResult ControlerParamArticle(List<ParamDocItalieArticle> listeParamDocItalieArticle, List<ProduitListe> listeArticleCommentaireAControler)
        {
            var resultatAction = new BusinessResult();

            var dictionnaireArticleCommentaire = new Dictionary<Guid, ProduitListe>();
            if (!EnumerableHelper.IsNullOrEmpty(listeArticleCommentaireAControler))
            {
                dictionnaireArticleCommentaire = listeArticleCommentaireAControler.ToDictionary(x => x.Id);
            }

            foreach (var paramDocItalieArticle in listeParamDocItalieArticle)
            {
                if (!GuidHelper.IsNullOrEmpty(paramDocItalieArticle.ArticleId))
                {
                    ProduitListe article;
                    dictionnaireArticleCommentaire.TryGetValue(paramDocItalieArticle.ArticleId, out article);
                    if (article != null)
                    {
                        if (paramDocItalieArticle.TypeCommentaire == null)
                        {
                            resultatAction.AddError(() => paramDocItalieArticle.TypeCommentaire, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeCommentaireObligatoire, article.Code);
                        }
                        if (StringHelperGc.IsNullOrEmptyWithTrim(article.Code))
                        {
                            resultatAction.AddError(() => article.Code,
                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.CodeCommentaireObligatoire, article.Code);
                        }
                        if (StringHelperGc.IsNullOrEmptyWithTrim(article.LibCourt))
                        {
                            resultatAction.AddError(() => article.LibCourt,
                            BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.LibelleObligatoire, article.Code);
                        }
                    }
                }
            }
            return resultatAction;
        }

        /// <summary>
        /// Every payment-mode entry must have a modality. No lookup list is involved here, so all
        /// entries are checked and each message carries the entry's payment-mode code.
        /// </summary>
        private static BusinessResult ControlerParamModeReglement(List<ParamDocItalieReglement> listParamDocItalieReglement)
        {
            var resultatAction = new BusinessResult();
            foreach (var paramDocItalieReglement in listParamDocItalieReglement)
            {
                if (paramDocItalieReglement.ModalitePaiement == null)
                {
                    resultatAction.AddError(() => paramDocItalieReglement.ModalitePaiement,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.ModalitePaiementObligatoire, paramDocItalieReglement.CodeModeReglement);
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// For each VAT parameter, finds the exercise VAT with the same company and
        /// case-insensitive code. The parameter is then validated against the first rate of that
        /// VAT. First throws InvalidOperationException when no VAT matches or the rate list is
        /// empty. The list is complete when the parameters came from
        /// InitialiserListeParamItalieCodeTVA with the same VAT list.
        /// </summary>
        public static BusinessResult ControlerListeParamDocItalieTVA(List<ParamDocItalieTVA> listeParamDocItalieTVA,
                                                                     List<TaxeValeurAjoutee> listeTVA)
        {
            Requires.NotNull( listeParamDocItalieTVA, "listeParamDocItalieTVA");

            var resultatAction = new BusinessResult();
            foreach (var paramDocItalieTVA in listeParamDocItalieTVA)
            {
                TaxeValeurAjoutee tvaCourante = listeTVA.First(t => GuidHelper.IsEqual(t.Societe, paramDocItalieTVA.SocieteId) && string.Equals(t.Code, paramDocItalieTVA.CodeTVA, StringComparison.OrdinalIgnoreCase));

                resultatAction.Merge(ControlerParamDocItalieTVA(paramDocItalieTVA, tvaCourante.Identification.ListeValeurTauxTVA.First().Taux));
            }

            return resultatAction;
        }

        /// <summary>
        /// The rate decides which fields are required: a non-null, non-zero rate needs
        /// TypeEligibiliteTVA, and a zero rate needs TypeNatureTVA and a non-empty RefNorme. A null
        /// rate matches neither branch and gives no error. For example, a rate of 22 with no
        /// eligibility type yields one error, and a rate of 0 with nothing filled yields two. The
        /// EstDemande* methods expose the same split.
        /// </summary>
        public static BusinessResult ControlerParamDocItalieTVA(ParamDocItalieTVA paramDocItalieTVA, Decimal? tauxTVA)
        {
            var resultatAction = new BusinessResult();

            if (paramDocItalieTVA.TypeEligibiliteTVA == null && tauxTVA != null && tauxTVA != 0m)
            {
                resultatAction.AddError(() => paramDocItalieTVA.TypeEligibiliteTVA,
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeEligibiliteTVAObligatoire, paramDocItalieTVA.CodeTVA);
            }
            else if (tauxTVA == 0m)
            {
                if (paramDocItalieTVA.TypeNatureTVA == null)
                {
                    resultatAction.AddError(() => paramDocItalieTVA.TypeNatureTVA,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeNatureTVAObligatoire, paramDocItalieTVA.CodeTVA);
                }
                if (EnumerableHelper.IsNullOrEmpty(paramDocItalieTVA.RefNorme))
                {
                    resultatAction.AddError(() => paramDocItalieTVA.RefNorme,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.RefNormeObligatoire, paramDocItalieTVA.CodeTVA);
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// Checks each tax entry whose CodeTaxe is non-null and present in listeTaxeAControler,
        /// keyed by Code; ToDictionary throws ArgumentException on duplicate codes. Having both a
        /// CPR and a RIT code is an error whatever the type. A missing type is also an error. NON
        /// needs a CPR code, and every other type offered by AfficherValeursTypeTaxe needs a RIT
        /// code. None of these messages carries the tax code.
        /// </summary>
        private static BusinessResult ControlerParamTaxe(List<ParamDocItalieTaxe> listeParamDocItalieTaxe,
                                                         List<Taxe> listeTaxeAControler)
        {
            var resultatAction = new BusinessResult();

            var dictionnaireTaxe = new Dictionary<string, Taxe>();
            if (!EnumerableHelper.IsNullOrEmpty(listeTaxeAControler))
            {
                dictionnaireTaxe = listeTaxeAControler.ToDictionary(x => x.Code);
            }

            foreach (var paramDocItalieTaxe in listeParamDocItalieTaxe)
            {
                if (paramDocItalieTaxe.CodeTaxe != null)
                {
                    Taxe taxeAControler;
                    dictionnaireTaxe.TryGetValue(paramDocItalieTaxe.CodeTaxe, out taxeAControler);
                    if (taxeAControler != null)
                    {
                        //On ne peut pas avoir le type TypeCodePR et  le TypeCodeRit en meme temps
                        if (paramDocItalieTaxe.TypeCodeCPR != null && paramDocItalieTaxe.TypeCodeRIT != null)
                        {
                            resultatAction.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.TypeCodeIncoherent,
                                BusinessErrorResGestionCom.ParamDocItalie.TypeCodeIncoherent);
                        }
                        if (paramDocItalieTaxe.TypeTaxe == null)
                        {
                            resultatAction.AddError(() => paramDocItalieTaxe.TypeTaxe,
                                BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeTaxeObligatoire);
                        }

                        else if (paramDocItalieTaxe.TypeTaxe == ITATypeTaxeEnum.NON)
                        {
                            if (paramDocItalieTaxe.TypeCodeCPR == null)
                            {
                                resultatAction.AddError(() => paramDocItalieTaxe.TypeCodeCPR,
                                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeCodeCPRObligatoire);
                                continue;
                            }
                        }
                        else if (EstTaxeRitenuta(paramDocItalieTaxe.TypeTaxe.Value))
                        {
                            if (paramDocItalieTaxe.TypeCodeRIT == null)
                            {
                                resultatAction.AddError(() => paramDocItalieTaxe.TypeCodeRIT,
                                      BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeCodeRITObligatoire);
                            }
                        }
                    }
                }
            }

            return resultatAction;
        }

        //Est une taxe Ritenuta
        public static bool EstTaxeRitenuta(ITATypeTaxeEnum typeTaxe)
        {
            // True for all six tax types other than NON that AfficherValeursTypeTaxe can offer, so
            // in ControlerParamTaxe every non-NON type requires a RIT code.
            return typeTaxe == ITATypeTaxeEnum.IMPONIBILE
                || typeTaxe == ITATypeTaxeEnum.IMPOSTA
                || typeTaxe == ITATypeTaxeEnum.RITENUTA 
                || typeTaxe == ITATypeTaxeEnum.SANZIONI 
                || typeTaxe == ITATypeTaxeEnum.INTERESSI 
                || typeTaxe == ITATypeTaxeEnum.ALTRO;
        }

        /// <summary>
        /// Each document entry needs both an action and a document type. A document type stays null
        /// after MettreAJourDocumentActionModifiee when typeDoc is neither of its two handled
        /// codes, which this check then reports.
        /// </summary>
        private static BusinessResult ControlerParamDocument(List<ParamDocItalieDocument> listParamDocItalieDocument)
        {
            var resultatAction = new BusinessResult();

            foreach (var paramDocItalieDocument in listParamDocItalieDocument)
            {
                if (paramDocItalieDocument.ActionARealiser == null)
                {
                    resultatAction.AddError(() => paramDocItalieDocument.ActionARealiser,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.ActionARealiserObligatoire);
                }
                if (paramDocItalieDocument.TypeDocAGenerer == null)
                {
                    resultatAction.AddError(() => paramDocItalieDocument.TypeDocAGenerer,
                        BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamDocItalie.TypeDocumentAGenererObligatoire);
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// Each agent entry needs a MandataireId. The message carries the DocumentId, the only
        /// identifier InitialiserParamMandataire sets.
        /// </summary>
        private static BusinessResult ControlerParamMandataire(List<ParamDocItalieMandataire> listParamDocItalieMandataire)
        {
            var resultatAction = new BusinessResult();

            foreach (var paramDocItalieMandataire in listParamDocItalieMandataire)
            {
                if (GuidHelper.IsNullOrEmpty(paramDocItalieMandataire.MandataireId))
                {
                    resultatAction.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.MandataireObligatoire,
                       BusinessErrorResGestionCom.ParamDocItalie.MandataireObligatoire, paramDocItalieMandataire.DocumentId);
                }
            }

            return resultatAction;
        }

        /// <summary>
        /// Adds the client to the list in place unless an element with the same Id is already
        /// there. In that case an already-exists error is returned and the list is left as it was.
        /// Value always refers to the same list instance, so adding one client twice succeeds the
        /// first time and reports the duplicate the second.
        /// </summary>
        public static BusinessResult<List<ClientListe>> AjouterClientALaListe(ClientListe client, List<ClientListe> listeClientAParametrer)
        {
            Requires.NotNull(client, "client");
            Requires.NotNull(listeClientAParametrer, "listeClientAParametrer");

            var returnResult = new BusinessResult<List<ClientListe>>();

            if (!listeClientAParametrer.Exists(x => GuidHelper.IsEqual(x.Id, client.Id)))
            {
                listeClientAParametrer.Add(client);
            }
            else
            {
                returnResult.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResGestionCom.ParamDocItalie.MandataireExisteDeja);
            }

            returnResult.Value = listeClientAParametrer;

            return returnResult;
        }

        #endregion

        #region AfficherMessageSiSocieteNonExportable

        /// <summary>
        /// Adds warnings, not errors, for companies that cannot be exported: one per true flag,
        /// each carrying the caller-built text that names those companies.
        /// </summary>
        public static BusinessResult AfficherMessageSiSocieteNonExportable(bool estAuMoinsUneSocieteNonResidenteItalie, bool estAuMoinsUneSocieteRepresentantFiscal, string infoSocieteNonResidenteItalieConcat, string infoSocieteUtiliseRepresentantFiscalConcat)
        {
            var resultatAction = new BusinessResult();

            if (estAuMoinsUneSocieteNonResidenteItalie)
            {
                resultatAction.AddWarning(BusinessErrorKindsGestionCom.ParamDocItalie.SocieteNonExportable,
                    BusinessErrorResGestionCom.ParamDocItalie.EstAuMoinsUneSocieteNonResidenteItalie, infoSocieteNonResidenteItalieConcat);
            }
            if (estAuMoinsUneSocieteRepresentantFiscal)
            {
                resultatAction.AddWarning(BusinessErrorKindsGestionCom.ParamDocItalie.SocieteNonExportable,
                    BusinessErrorResGestionCom.ParamDocItalie.EstAuMoinsUneSocieteRepresentantFiscal, infoSocieteUtiliseRepresentantFiscalConcat);
            }

            return resultatAction;
        }

        #endregion

        #region AfficherMessageSiClientNonExportable

        /// <summary>
        /// Same pattern for clients: each non-empty concatenation, in the comma-separated form
        /// built by the two ControlerSiClient* methods below, yields one warning carrying that
        /// text.
        /// </summary>
        public static BusinessResult AfficherMessageSiClientNonExportable(string codeClientRepresentantFiscalConcat, string codeClientOrganisationStableItalieConcat)
        {
            var resultatAction = new BusinessResult();

            if (!StringHelper.IsNullOrEmpty(codeClientRepresentantFiscalConcat))
            {
                resultatAction.AddWarning(BusinessErrorKindsGestionCom.ParamDocItalie.ClientNonExportable,
                    BusinessErrorResGestionCom.ParamDocItalie.EstAuMoinsUnRepresentantFiscal, codeClientRepresentantFiscalConcat);
            }
            if (!StringHelper.IsNullOrEmpty(codeClientOrganisationStableItalieConcat))
            {
                resultatAction.AddWarning(BusinessErrorKindsGestionCom.ParamDocItalie.ClientNonExportable,
                    BusinessErrorResGestionCom.ParamDocItalie.EstAuMoinsUneOrganisationStableItalie, codeClientOrganisationStableItalieConcat);
            }

            return resultatAction;
        }

        #endregion

        #region Règles Liées à Créer Param Doc Italie

        /// <summary>
        /// Returns true as soon as any entry is registered in the loop's outcome, and false for an
        /// empty list.
        /// </summary>
        public static bool VerifierSiAuMoinsUneSocieteInscriteRegistre(List<ParamDocItalieSociete> listeParamDocItalieSociete)
        {
            Requires.NotNull(listeParamDocItalieSociete, "listeParamDocItalieSociete");

            bool au_moins_une_societe_inscrite_registre = false;
            foreach (var paramDocItalieSociete in listeParamDocItalieSociete)
            {
                if (paramDocItalieSociete.EstInscritRegistreSociete)
                {
                    au_moins_une_societe_inscrite_registre = true;
                }
            }

            return au_moins_une_societe_inscrite_registre;
        }

        /// <summary>
        /// Accumulates the codes of clients flagged as fiscal representatives into one
        /// comma-separated string; the caller passes the previous result back in each time. For
        /// example, starting from an empty string, flagged clients C1 then C2 give "C1" then "C1,
        /// C2". An unflagged client returns the input unchanged.
        /// </summary>
        public static string ControlerSiClientEstRepresentantFiscal(ParamDocItalieClient paramDocItalieClient, string code, string codeClientRepresentantFiscalConcat)
        {
            Requires.NotNull(paramDocItalieClient, "paramDocItalieClient");

            if (paramDocItalieClient.EstRepresentantFiscal)
            {
                if (StringHelper.IsNullOrEmpty(codeClientRepresentantFiscalConcat))
                {
                    codeClientRepresentantFiscalConcat = code;
                }
                else
                {
                    codeClientRepresentantFiscalConcat = codeClientRepresentantFiscalConcat + ", " + code;
                }
            }

            return codeClientRepresentantFiscalConcat;
        }

        /// <summary>
        /// Same accumulation as ControlerSiClientEstRepresentantFiscal, driven by
        /// EstOrganisationStableItalie on the client entry passed as paramDocItalieSociete.
        /// </summary>
        public static string ControlerSiClientOrganisationStableItalie(ParamDocItalieClient paramDocItalieSociete, string code, string codeClientOrganisationStableItalieConcat)
        {
            Requires.NotNull(paramDocItalieSociete, "paramDocItalieSociete");

            if (paramDocItalieSociete.EstOrganisationStableItalie)
            {
                if (StringHelper.IsNullOrEmpty(codeClientOrganisationStableItalieConcat))
                {
                    codeClientOrganisationStableItalieConcat = code;
                }
                else
                {
                    codeClientOrganisationStableItalieConcat = codeClientOrganisationStableItalieConcat + ", " + code;
                }
            }

            return codeClientOrganisationStableItalieConcat;
        }

        /// <summary>
        /// A client is supported only when its entry exists and is neither a fiscal representative
        /// nor a stable organisation in Italy; null gives false. InitialiserActionARealiser
        /// receives this as estClientSupporte.
        /// </summary>
        public static bool EstClientSupporte(ParamDocItalieClient paramDocItalieClient)
        {
            return (paramDocItalieClient != null && !paramDocItalieClient.EstRepresentantFiscal &&
                    !paramDocItalieClient.EstOrganisationStableItalie);
        }


        #endregion

        #region Règles Liées à Images Exportées

        /// <summary>
        /// Sets the action and document type for one document from its client, and does nothing
        /// when client is null. An unusable client with no action yet gets JamaisGenerer and Rien,
        /// and the method stops. Otherwise, for a usable client or an unusable one whose type is
        /// still null: an unsupported client gets JamaisGenerer and Rien, overwriting any action,
        /// and a supported one with no type gets one derived from typeDoc. A usable supported
        /// client with a type already set is left unchanged.
        /// </summary>
        public static void InitialiserActionARealiser(ParamDocItalieDocument paramDocItalieDocument, bool estClientSupporte, string typeDoc, Client client)
        {
            Requires.NotNull( paramDocItalieDocument, "paramDocItalieDocument");

            if (client != null && client.Inutilisable)
            {
                if (paramDocItalieDocument.ActionARealiser == null)
                {
                    // The early return keeps the second block from deriving a type for this
                    // document.
                    paramDocItalieDocument.ActionARealiser = ITATypeActionARealiserEnum.JamaisGenerer;
                    paramDocItalieDocument.TypeDocAGenerer = ITATypeDocumentAGenererEnum.Rien;
                    return;
                }
            }
            if (client != null)
            {
                if (!client.Inutilisable || paramDocItalieDocument.TypeDocAGenerer == null)
                {
                    if (!estClientSupporte)
                    {
                        paramDocItalieDocument.ActionARealiser = ITATypeActionARealiserEnum.JamaisGenerer;
                        paramDocItalieDocument.TypeDocAGenerer = ITATypeDocumentAGenererEnum.Rien;
                    }
                    else if (paramDocItalieDocument.TypeDocAGenerer == null)
                    {
                        // Example: action null and typeDoc "FA" give ActiveInvoice, while action
                        // ExporterImagesDejaEnvoyees gives Rien whatever typeDoc is.
                        paramDocItalieDocument.TypeDocAGenerer = MettreAJourDocumentActionModifiee(typeDoc, paramDocItalieDocument.ActionARealiser);
                    }
                }
            }
        }
        /// <summary>
        /// The two resend and already-sent actions force Rien. Otherwise "AV" maps to ActiveNote
        /// and "FA" to ActiveInvoice, by an ordinal, case-sensitive comparison. Any other typeDoc
        /// returns null, which ControlerParamDocument then reports. A null typeDoc is rejected
        /// first.
        /// </summary>
        public static ITATypeDocumentAGenererEnum? MettreAJourDocumentActionModifiee(string typeDoc, ITATypeActionARealiserEnum? action)
        {
            Requires.NotNull(typeDoc, "typeDoc");

            ITATypeDocumentAGenererEnum? TypeDocumentAGenererModification = null;

            if (action == ITATypeActionARealiserEnum.ResendreEtErreurEnteteEn3 || action == ITATypeActionARealiserEnum.ExporterImagesDejaEnvoyees)
            {
                TypeDocumentAGenererModification = ITATypeDocumentAGenererEnum.Rien;
            }
            else if (string.Equals(typeDoc, "AV"))
            {
                TypeDocumentAGenererModification = ITATypeDocumentAGenererEnum.ActiveNote;
            }
            else if (string.Equals(typeDoc, "FA"))
            {
                TypeDocumentAGenererModification = ITATypeDocumentAGenererEnum.ActiveInvoice;
            }

            return TypeDocumentAGenererModification;
        }



        /// <summary>
        /// The type cannot be changed for the three actions that this class pairs with Rien:
        /// JamaisGenerer and the two that MettreAJourDocumentActionModifiee maps to Rien.
        /// </summary>
        public static bool EstTypeDocumentModifiable(ITATypeActionARealiserEnum typeActionARealiser)
        {
            return !(typeActionARealiser == ITATypeActionARealiserEnum.ResendreEtErreurEnteteEn3 ||
                     typeActionARealiser == ITATypeActionARealiserEnum.JamaisGenerer ||
                     typeActionARealiser == ITATypeActionARealiserEnum.ExporterImagesDejaEnvoyees);
        }

        /// <summary>
        /// Only JamaisGenerer locks the action itself; every other action, including the two resend
        /// actions, stays editable.
        /// </summary>
        public static bool InitialiserEstActionModifiable(ITATypeActionARealiserEnum typeAction)
        {
            return !(typeAction == ITATypeActionARealiserEnum.JamaisGenerer);
        }

        /// <summary>
        /// The filter starts at the current exercise's start date when an exercise is given and has
        /// no start otherwise. Already-processed documents are excluded in both cases.
        /// </summary>
        public static ParamDocItalieDocumentFilter InitialiserParamDocumentFilter(ExoComptaSocie exerciceCourant)
        {
            if (exerciceCourant != null)
            {
                return new ParamDocItalieDocumentFilter()
                {
                    DtDebut = exerciceCourant.DtDebut,
                    InclureDocumentsTraites = false
                };
            }
            return new ParamDocItalieDocumentFilter()
            {
                DtDebut = null,
                InclureDocumentsTraites = false
            };
        }

        /// <summary>
        /// A document qualifies when it is posted, its company has a parameter entry accepted by
        /// EstSocietePourExportItalie, and it is neither a quote nor a down-payment document. A
        /// null document gives false. Only entries with a SocieteId can match, so client-backed
        /// agent entries never make a document eligible. listeParamSoc must be non-null whenever
        /// the document is posted.
        /// </summary>
        public static bool DocumentEstSupporte(DocumentBase docBase, List<ParamDocItalieSociete> listeParamSoc)
        {
            if (docBase != null)
            {
                if (docBase.DocumentInformation.EstComptabilise
                    && listeParamSoc.Any(x =>
                                 {
                                     ParamDocItalieSociete param = x;

                                     if (param.SocieteId != null)
                                     {
                                         if (GuidHelper.IsEqual(param.SocieteId.Value, docBase.SocieteId))

                                             return EstSocietePourExportItalie(param);
                                     }
                                     return false;
                                 })
                    && docBase.TypeDocument != DocumentCst.TypeDocumentEnum.Devis
                    && docBase.TypeDocument != DocumentCst.TypeDocumentEnum.Acompte)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Returns the stored entry for the document, or a new one carrying only its DocumentId.
        /// doc is read before the list checks, so it must be non-null.
        /// </summary>
        public static ParamDocItalieDocument RecupererParamDocumentEnBase(List<ParamDocItalieDocument> listeParamDocItalieDocumentRecuperesBase, DocumentListe doc)
        {
            Requires.NotNull(listeParamDocItalieDocumentRecuperesBase, "listeParamDocItalieDocumentRecuperesBase");

            var paramItalieDocumentCourant = new ParamDocItalieDocument
            {
                DocumentId = doc.Id
            };

            if (!EnumerableHelper.IsNullOrEmpty(listeParamDocItalieDocumentRecuperesBase))
            {
                var paramDocItalieDocumentCourant = listeParamDocItalieDocumentRecuperesBase.Find(x => GuidHelper.IsEqual(x.DocumentId, doc.Id));
                if (paramDocItalieDocumentCourant != null)
                {
	                // A stored JamaisGenerer action is reset to null on the list element itself.
	                // InitialiserActionARealiser then re-evaluates it and sets JamaisGenerer again
	                // only for an unusable or unsupported client.
	                if (paramDocItalieDocumentCourant.ActionARealiser == ITATypeActionARealiserEnum.JamaisGenerer)
	                {
		                paramDocItalieDocumentCourant.ActionARealiser = null;
	                }
                    paramItalieDocumentCourant = paramDocItalieDocumentCourant;
                }
            }
            return paramItalieDocumentCourant;
        }

        /// <summary>
        /// A company entry is eligible only with a SocieteId, the export flag on, no fiscal
        /// representative and Italian residence. The defaults from InitialiserParamSociete meet
        /// every condition except SocieteId, which depends on the id passed in.
        /// </summary>
        public static bool EstSocietePourExportItalie(ParamDocItalieSociete paramDocItalieSociete)
        {
            Requires.NotNull(paramDocItalieSociete, "paramDocItalieSociete");

            return paramDocItalieSociete.SocieteId != null && paramDocItalieSociete.EstConcerneExportDoc && !paramDocItalieSociete.UtiliseRepresentantFiscal && !paramDocItalieSociete.EstNonResidenteItalie;
        }

        #endregion

        #region Règes associées TVA

        /// <summary>
        /// These three follow the split in ControlerParamDocItalieTVA: a zero rate asks for nature
        /// and norm reference, any other rate for eligibility type. For example, 0 gives true,
        /// true, false and 10 gives false, false, true.
        /// </summary>
        public static bool EstDemandeNatureTVA(Decimal tauxTVA)
        {
            return tauxTVA == 0m;
        }
        public static bool EstDemandeNormeReferenceTVA(Decimal tauxTVA)
        {
            return tauxTVA == 0m;
        }

        public static bool EstDemandeTypeEligibiliteTVA(Decimal tauxTVA)
        {
            return (tauxTVA != 0m);
        }

        #endregion

        #region Règles associées fonctionnalité principale de la fenetre CreationParamDocItalie

        //Génère le résumé pour la dernière page du wizard
        public static ParamDocItalieResume GenererResumeParamDocItalie(Dictionary<Guid, ParamDocItalieDocument> dicoParamDocItalieDocumentEnBaseParDocumentId, List<ParamDocItalieDocument> listeParamDocItalieNom, List<ParamDocItalieDocument> listeParamDocItalieNonGere)
        {
            // Builds the counts for the wizard's last page. It counts every entry of
            // listeParamDocItalieNom, those whose DocumentId is a key of the stored dictionary,
            // and the unmanaged entries. For example, 5 entries with 2 already stored and 3
            // unmanaged give 5, 2 and 3. The dictionary must be non-null whenever
            // listeParamDocItalieNom has entries, since ContainsKey is called on it.
            Requires.NotNull(listeParamDocItalieNom, "listeParamDocItalieNom");
            Requires.NotNull(listeParamDocItalieNonGere, "listeParamDocItalieNonGere");

            return new ParamDocItalieResume()
            {
                NbAGenererEnMonNom = listeParamDocItalieNom.Count,
                NbDejaGenererEnMonNom = listeParamDocItalieNom.Count(x => dicoParamDocItalieDocumentEnBaseParDocumentId.ContainsKey(x.DocumentId)),
                NbNonGere = listeParamDocItalieNonGere.Count
            };
        }



        #endregion

        #region Fonctions Utilitaires

        /// <summary>
        /// The province is returned only for clients whose country equals the Italian constant. For
        /// other countries, or an empty province, the result is an empty string rather than null.
        /// </summary>
        public static string DonnerProvince(ClientListe client)
        {
            Requires.NotNull(client, "client");

            if (!StringHelper.IsNullOrEmpty(client.Province) && Equals(client.Pays, CommonCst.Pays.Italie))
            {
                return client.Province;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the company VAT number as the fiscal identification code when one is present,
        /// else an empty string. The value is returned exactly as stored.
        /// </summary>
        public static string DonnerCodeIdentificationFiscal(ClientListe client)
        {
            Requires.NotNull(client, "client");

            string codeFiscal = string.Empty;

            if (client.InfosEntreprise != null && !StringHelperGc.IsNullOrEmptyWithTrim(client.InfosEntreprise.NrTva))
            {
                codeFiscal = client.InfosEntreprise.NrTva;
            }

            return codeFiscal;
        }

        /// <summary>
        /// Returns NrIdentification when it is not empty, else an empty string rather than null.
        /// </summary>
        public static string DonnerNrCodeFiscal(ClientListe client)
        {
            Requires.NotNull(client, "client");

            string donnerNrCodeFiscal = string.Empty;
            if (!StringHelper.IsNullOrEmpty(client.NrIdentification))
            {
                donnerNrCodeFiscal = client.NrIdentification;
            }

            return donnerNrCodeFiscal;
        }

        /// <summary>
        /// Concatenates the entries of each requested comment type, in the order of listeCles.
        /// Types with no key or an empty list add nothing, and a type repeated in listeCles adds
        /// its entries twice. Each key converts to the nullable key type for the lookup, so the
        /// dictionary's null key is never read.
        /// </summary>
        public static List<ParamDocItalieArticle> RenvoyerListeCommentairePourListeValeursTypeCommentaire(Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> dictionnaire,
                                                                                                        List<ITATypeCommentaireEnum> listeCles)
        {
            Requires.NotNull(listeCles, "listeCles");
            Requires.NotNull( dictionnaire, "dictionnaire");

            var listeCommentairePourListeValeursTypeCommentaire = new List<ParamDocItalieArticle>();
            foreach (var typeCommentaireEnum in listeCles)
            {
                List<ParamDocItalieArticle> liste;
                dictionnaire.TryGetValue(typeCommentaireEnum, out liste);
                if (!EnumerableHelper.IsNullOrEmpty(liste))
                {
                    listeCommentairePourListeValeursTypeCommentaire.AddRange(liste);
                }
            }

            return listeCommentairePourListeValeursTypeCommentaire;
        }

        /// <summary>
        /// Lists all payment modalities in Enum.GetValues order, with PP2 removed before the cutoff
        /// date.
        /// </summary>
        public static List<ITAModalitePaiementEnum> AfficherValeursModalitePaiement(DateTime dateTravail)
        {
            List<ITAModalitePaiementEnum> listeItaModalitePaiementEnum = new List<ITAModalitePaiementEnum>();

            foreach (ITAModalitePaiementEnum valeur in Enum.GetValues(typeof(ITAModalitePaiementEnum)))
            {
                listeItaModalitePaiementEnum.Add(valeur);
            }

            //Le PP2 n'est pas utilisé avant le 01-01-2021

            if (dateTravail < new DateTime(2021, 1, 1))
            {
                listeItaModalitePaiementEnum.Remove(ITAModalitePaiementEnum.PP2);
            }

            return listeItaModalitePaiementEnum;
        }

        /// <summary>
        /// Three document types are always offered; from the cutoff date the remaining types are
        /// appended after them in this fixed order.
        /// </summary>
        public static List<ITATypeDocumentAGenererEnum> AfficherValeursTypeDocumentAGenerer(DateTime dateTravail)
        {
            List<ITATypeDocumentAGenererEnum> listeItaTypeDocumentAGenererEnum = new List<ITATypeDocumentAGenererEnum>();

            //Valeurs communes avant et après règlementation

            listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.ActiveInvoice);
            listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.ActiveNote);
            listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.HTGeneric);

            //++ Valeurs a partir du 01-01-2021

            if (dateTravail >= new DateTime(2021, 1, 1))
            {
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.BarCode);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaPayrollNote);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaPayrollResult);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaPayrollRun);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaPersonFile);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaPersonStatus);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaProfile);

                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaSchedule);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.PaSocialData);

                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.Receipt);

                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.SelfInvoice);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.SelfInvoiceReverseCharge);

                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.ActiveInvoiceIntegration);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.ActiveNoteIntegration);
                listeItaTypeDocumentAGenererEnum.Add(ITATypeDocumentAGenererEnum.SelfInvoiceIntegration);
            }

            return listeItaTypeDocumentAGenererEnum;
        }

        /// <summary>
        /// Before the cutoff the list holds Rien and the older natures, including N1, N2 and N5.
        /// From the cutoff those natures are replaced by the finer codes, while Rien, N3, N4 and N6
        /// stay. This matches InitialiserListeParamItalieCodeTVA, which clears N1, N2 and N5 from
        /// stored parameters after the cutoff.
        /// </summary>
        public static List<ITATypeNatureTVAEnum> AfficherValeursTypeNatureTVA(DateTime dateTravail)
        {

            List<ITATypeNatureTVAEnum> listeItaTypeNatureTVA = new List<ITATypeNatureTVAEnum>();

            if (dateTravail < new DateTime(2021, 1, 1))
            {
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.Rien);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N1);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N2);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N3);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N5);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N4);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N6);
            }
            else
            {
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.Rien);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N21);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N22);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N31);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N32);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N33);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N34);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N35);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N36);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N3);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N4);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N61);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N62);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N63);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N64);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N65);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N66);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N67);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N68);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N69);
                listeItaTypeNatureTVA.Add(ITATypeNatureTVAEnum.N6);
            }

            return listeItaTypeNatureTVA;
        }

        #endregion

    }
}
