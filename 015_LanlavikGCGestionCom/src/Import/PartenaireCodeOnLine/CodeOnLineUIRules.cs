using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Classe outil pour traiter Code OnLine cot client
    /// </summary>
    public static class CodeOnLineUIRules
    {
        #region Const

        /// <summary>
        /// Nombre de produit à envoyer par lot à Codeonline
        /// </summary>
        private const int NbProduitParLot = 50;
        private const string _idNoeudUrlTest = "UrlTestCodeOnLine";
        private const string _idNoeudUrlTokenTest = "UrlTestTokenCodeOnLine";
        private const string _idNoeudUrlAppairageTest = "UrlTestAppairageCodeOnLine";
        private const string _idNoeudUrlProd = "UrlProdCodeOnLine";
        private const string _idNoeudUrlTokenProd = "UrlProdTokenCodeOnLine";
        private const string _idNoeudUrlAppairage = "UrlProdAppairageCodeOnLine";
        private const string _environnementProd = "PROD";
        private const string _environnementTest = "TEST";
        private const string _idNoeudUrlCustomerDataServiceDSITest = "UrlCustomerDataServiceDSITest";
        private const string _idNoeudUrlCustomerDataServiceDSIProd = "UrlCustomerDataServiceDSIProd";

        #endregion

        #region Méthodes privées

        /// <summary>
        ///  Obtenir la configuration a partir du fichier Xml CodeOnLineUrlConfig.xml
        /// </summary>
        /// <returns>Document xml</returns>
        private static XDocument ObtenirConfiguration()
        {
            // The file path is relative to the application base directory, not the current
            // directory. XDocument.Load throws if the file is missing or holds malformed XML.
            return XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Import\PartenaireCodeOnLine\CodeOnLineUrlConfig.xml"));
        }

        /// <summary>
        /// Donner l'identifiant de config de l'url webservice Code onLine
        /// </summary>
        /// <param name="urlDemandee">Type de l'url demandee</param>
        /// <param name="environnementDeTravail">Environnement courant</param>
        /// <returns>Id URL webservice selon la config et l'url demandee</returns>
        private static string DonnerUrlWebServiceCodeOnLineConfig(CodeOnLineTypeURL urlDemandee, string environnementDeTravail)
        {
            // The comparison ignores case. Any value other than PROD, including an empty one,
            // selects the test addresses.
            if (string.Equals(environnementDeTravail, _environnementProd, StringComparison.OrdinalIgnoreCase))
            {
                switch (urlDemandee)
                {
                    case CodeOnLineTypeURL.Appairage:
                        return _idNoeudUrlAppairage;
                    case CodeOnLineTypeURL.Token:
                        return _idNoeudUrlTokenProd;
                    case CodeOnLineTypeURL.SiteCodeOnLine:
                        return _idNoeudUrlProd;
                    default:
                        throw new NotImplementedException("Nouveau type d'url non prévu");
                }
            }
            else
            {
                switch (urlDemandee)
                {
                    case CodeOnLineTypeURL.Appairage:
                        return _idNoeudUrlAppairageTest;
                    case CodeOnLineTypeURL.Token:
                        return _idNoeudUrlTokenTest;
                    case CodeOnLineTypeURL.SiteCodeOnLine:
                        return _idNoeudUrlTest;
                    default:
                        throw new NotImplementedException("Nouveau type d'url non prévu");
                }
            }
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        ///  Donner l'url web service Code onLine à partir du fichier Xml CodeOnLineUrlConfig.xml
        /// </summary>
        /// <param name="urlDemandee">url demandée</param>
        /// <returns>Url Wsdl</returns>
        public static string DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL urlDemandee)
        {
            string result = string.Empty;

            XDocument config = ObtenirConfiguration();
            if (config != null)
            {
                // The environment is the value of the first attribute of the root, whatever that
                // attribute is called. When the root has no attribute, TEST is used.
                string environnementDeTravail = config.Root.FirstAttribute != null
                    ? config.Root.FirstAttribute.Value
                    : _environnementTest;
                string idRecherche = DonnerUrlWebServiceCodeOnLineConfig(urlDemandee, environnementDeTravail);
                // Takes the first URL element whose id matches, ignoring case. When no element
                // matches, the method returns an empty string.
                XElement element =
                    config.Root.Elements("URL")
                          .FirstOrDefault(elt => elt.Attribute("id") != null && string.Equals(elt.Attribute("id").Value, idRecherche, StringComparison.OrdinalIgnoreCase));
                if (element != null)
                {
                    result = element.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Donner l'url web service du pordeur de catalogue à partir du fichier Xml CodeOnLineUrlConfig.xml
        /// </summary>
        /// <param name="estURLDemandeProd">Recherche la Prod ou la Test</param>
        /// <returns>Url web service DSI</returns>
        public static string DonnerUrlWebServiceDSI(bool estURLDemandeProd)
        {
            string result = string.Empty;

            XDocument config = ObtenirConfiguration();
            if (config != null)
            {
                // The test address is the default. Only a true argument selects production.
                string idRecherche = _idNoeudUrlCustomerDataServiceDSITest;
                if (estURLDemandeProd)
                {
                    idRecherche = _idNoeudUrlCustomerDataServiceDSIProd;
                }
                // Same lookup as for the exchange service URLs. A missing node gives an empty
                // string.
                XElement element =
                    config.Root.Elements("URL")
                          .FirstOrDefault(elt => elt.Attribute("id") != null && string.Equals(elt.Attribute("id").Value, idRecherche, StringComparison.OrdinalIgnoreCase));
                if (element != null)
                {
                    result = element.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Donner l'url d'appairage Code OnLine à partir de l'url web service. On insert le GLN de Système à Importer
        /// </summary>
        /// <returns>Url d'appairage</returns>
        public static string DonnerUrlAppairageCodeOnLine()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}/delegation?gln={1}", DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.Appairage), "YOUR_GLN");
        }

        /// <summary>
        /// Charger la liste details des produits cot sytème d'import qui sont éligible à l'échange Code Online
        /// </summary>
        /// <param name="codeFiltreArticle">Code Filtre Travaux sur article</param>
        /// <returns>Liste des produits éligibles</returns>
        public static BusinessResult<IEnumerable<Guid>> ChargerListeProduitsAvecTypeSelection(string codeFiltreArticle)
        {
            BusinessResult<IEnumerable<Guid>> result;
            // An empty or null filter code loads the full list of eligible products instead of
            // filtering.
            if (!string.IsNullOrEmpty(codeFiltreArticle))
            {
                result = ArticleInteropServiceProxy.Instance.AppliquerFiltreTravauxArticle(codeFiltreArticle);
                if (result.IsSuccess)
                {
                    // The eligibility filter runs only on the ids returned by a successful filter
                    // call. On failure, that failure result is returned as it is.
                    result = Lanlavik.ServiceModel.ServiceProviderHelper<ICodeOnLineService>.Instance.FiltrerListeProduit(result.Value);
                }
            }
            else
            {
                result = Lanlavik.ServiceModel.ServiceProviderHelper<ICodeOnLineService>.Instance.ChargerListeProduit();
            }
            return result;
        }

        /// <summary>
        /// Ajouter les produits du ligne envoyée en erreur dans le reponseEnvoiError des produitrejetés
        /// </summary>
        private static void TraiterLotEnErreur(ReponseEnvoiProduitsCodeOnLine reponseEnvoiEnErreur, int nrLotEnCours, ProduitsCodeOnLineEnvoi produitsAEnvoyer)
        {
            Requires.NotNull(reponseEnvoiEnErreur, "reponseEnvoiEnErreur");

            // Index of the first product of the batch that failed. For example, a failure on batch
            // 2 gives 2 * 50 = 100. That product and every later one go into the rejected list as
            // not sent, including the rest of the failed batch itself.
            int idxPremierProdRejete = nrLotEnCours * NbProduitParLot;
            if (idxPremierProdRejete < produitsAEnvoyer.Produits.Count)
            {
                for (int idxProduit = idxPremierProdRejete; idxProduit < produitsAEnvoyer.Produits.Count; idxProduit++)
                {
                    reponseEnvoiEnErreur.ProduitsRejetes.Add(new ProduitCodeOnLineEnvoiErreur()
                    {
                        SynchronisationId = produitsAEnvoyer.Produits[idxProduit].SynchronisationId,
                        Nom = produitsAEnvoyer.Produits[idxProduit].Nom,
                        LabelErreur = ObtenirResource("ErreurProduitNonEnvoye")
                    });
                }
            }
        }

        /// <summary>
        /// Envoyer les lots de produits à Code OnLine
        /// </summary>
        /// <param name="produitsAEnvoyer">Produits à envoyer</param>
        /// <param name="wait">object Wait</param>
        /// <param name="nbEtapesWait">Nb étapes pour barre progression</param>
        /// <returns>Le résultat du lot envoyé</returns>
        private static BusinessResult<ReponseEnvoiProduitsCodeOnLine> EnvoyerLotsProduit(ProduitsCodeOnLineEnvoi produitsAEnvoyer, Wait wait, int nbEtapesWait)
        {
            BusinessResult<ReponseEnvoiProduitsCodeOnLine> reponseLotsTotal = new BusinessResult<ReponseEnvoiProduitsCodeOnLine>();
            // Integer division gives only the full batches. For example, 120 products give 2 here,
            // and the remainder check below raises it to 3.
            int nbLot = produitsAEnvoyer.Produits.Count / NbProduitParLot;

            // The wait bar is restarted with one extra step per batch, and the current position is
            // put back, so progress continues from where the earlier steps left it.
            int position = wait.Position;
            wait.Stop();
            wait.Start(Lanlavik.WaitOptions.Default, nbEtapesWait + nbLot, null, ObtenirResource("WaitEnvoiProduit"));
            wait.Position = position;

            string token, urlService;

            // If the connection cannot be set up, no batch is sent and the result is returned with
            // no value.
            BusinessResult connexionBR = CodeOnLineWebServiceHelper.InitialiserEnvoyerListeProduitsCodeOnLine(produitsAEnvoyer.Gln, out token, out urlService);
            reponseLotsTotal.Merge(connexionBR);
            if (!reponseLotsTotal.IsSuccess)
            {
                return reponseLotsTotal;
            }

            // The copy serves as the batch envelope and keeps the same GLN and other fields. Only
            // its product list is emptied and refilled for each batch, while the original list
            // stays whole and is used for indexing and for the rejected products.
            ProduitsCodeOnLineEnvoi cloneProduitsAEnvoyer = produitsAEnvoyer.DeepCopy();
            if (produitsAEnvoyer.Produits.Count % NbProduitParLot != 0)
            {
                nbLot++;
            }

            for (int i = 0; i < nbLot; i++)
            {
                cloneProduitsAEnvoyer.Produits.Clear();
                for (int j = 0; j < NbProduitParLot; j++)
                {
                    // This stops a short last batch at the end of the list. For example, with 120
                    // products, batch 2 holds indices 100 to 119.
                    if (i * NbProduitParLot + j > produitsAEnvoyer.Produits.Count - 1)
                    {
                        break;
                    }

                    cloneProduitsAEnvoyer.Produits.Add(produitsAEnvoyer.Produits[i * NbProduitParLot + j]);
                }

                BusinessResult<ReponseEnvoiProduitsCodeOnLine> reponseLot = CodeOnLineWebServiceHelper.EnvoyerLotProduitsCodeOnLine(cloneProduitsAEnvoyer, token, urlService);
                reponseLotsTotal.Merge(reponseLot);
                // Running count shown to the user. The last batch shows the full total, because it
                // may hold fewer than 50 products.
                int nbProdEnvoyes = i == nbLot - 1 ? produitsAEnvoyer.Produits.Count : (i + 1) * NbProduitParLot;
                wait.Status = ObtenirResource("WaitEnvoiProduit") + (nbLot == 1 ? string.Empty : " (" + nbProdEnvoyes + "/" + produitsAEnvoyer.Produits.Count + ")");
                wait.ProgressOne();
                // The first non-null batch reply becomes the running total. Later replies append
                // their synchronised and rejected products to it.
                if (reponseLotsTotal.Value == null)
                {
                    reponseLotsTotal.Value = reponseLot.Value;
                }
                else if (reponseLot.Value != null)
                {
                    reponseLotsTotal.Value.ProduitsRejetes.AddRange(reponseLot.Value.ProduitsRejetes);
                    reponseLotsTotal.Value.ProduitsSynchronises.AddRange(reponseLot.Value.ProduitsSynchronises);
                }

                // Sending stops at the first failed batch. Results of the batches already sent are
                // kept, and every unsent product is reported as rejected.
                if (!reponseLotsTotal.IsSuccess)
                {
                    // A value must exist before the unsent products can be added to it, even when
                    // no batch has replied yet.
                    reponseLotsTotal.Value = reponseLotsTotal.Value ?? new ReponseEnvoiProduitsCodeOnLine()
                    {
                        ProduitsRejetes = new List<ProduitCodeOnLineEnvoiErreur>(),
                        ProduitsSynchronises = new List<ProduitCodeOnLineEnvoi>()
                    };

                    TraiterLotEnErreur(reponseLotsTotal.Value, i, produitsAEnvoyer);
                    break;
                }
            }

            return reponseLotsTotal;
        }

        /// <summary>
        /// Envoyer des produits Code OnLine à partir des produits selections
        /// </summary>
        /// <param name="gln">gln a envoyé</param>
        /// <param name="listeproduitId">Liste d'Id produits</param>
        /// <returns>Etat du traitement envoi Code OnLine</returns>
        public static BusinessResult<CodeOnLineEnvoi> EnvoyerProduitsVersCodeOnline(string gln, IEnumerable<Guid> listeproduitId)
        {
            BusinessResult<CodeOnLineEnvoi> traitementResultat = new BusinessResult<CodeOnLineEnvoi>();

            Wait wait = new Wait();
            // Base step count for the wait bar. The batch send adds one step per batch on top of
            // it.
            int nbEtapesWait = 4;
            wait.Start(WaitOptions.Default, nbEtapesWait, null, ObtenirResource("WaitRecupDonneesProduit"));
            try
            {
                wait.ProgressOne();
                BusinessResult<ProduitsCodeOnLineEnvoi> dataProduitsEnvoiBR = ServiceModel.ServiceProviderHelper<ICodeOnLineService>.Instance.DonnerListeProduitCodeOnlineParListeProduitId(listeproduitId.ToList());
                traitementResultat.Merge(dataProduitsEnvoiBR);
                if (!traitementResultat.IsSuccess)
                {
                    return traitementResultat;
                }

                // The GLN is set on the product set before the control and the send, since both
                // use it.
                dataProduitsEnvoiBR.Value.Gln = gln;

                BusinessResult dataProduitBR;
                var listeArticle = ArticleInteropServiceProxy.Instance.ChargerListeArticleParId(listeproduitId.ToList(), out dataProduitBR);
                traitementResultat.Merge(dataProduitBR);
                if (!traitementResultat.IsSuccess)
                {
                    return traitementResultat;
                }

                foreach (var produit in dataProduitsEnvoiBR.Value.Produits)
                {
                    // Products with no matching article keep the GTIN and web link that came from
                    // the service.
                    var articleExistant = listeArticle.Find(x => produit.SynchronisationId.Equals(x.ProduitId));
                    if (articleExistant != null)
                    {
                        produit.GTIN = articleExistant.GTIN;
                        produit.LienWeb = articleExistant.SiteWeb;
                    }
                }

                /// ===========================
                /// Controle avant d'envoyer
                /// ===========================
                List<CodeOnLineRapportLigneMessageSynchro> controles = CodeOnLineRules.ControlerListeProduitsCodeOnlinePourEnvoi(dataProduitsEnvoiBR.Value);
                // Any control line blocks the whole send, so nothing goes to the service. Each
                // line counts as one failure in the report.
                if (controles.IsNotNullOrEmpty())
                {
                    traitementResultat.Value = ConstruireRapportControleAvantEnvoi(controles);
                    return traitementResultat;
                }

                // === Envoyer les produits a Code OnLine  ===
                BusinessResult<ReponseEnvoiProduitsCodeOnLine> reponseEnvoiBr = EnvoyerLotsProduit(dataProduitsEnvoiBR.Value, wait, nbEtapesWait);
                traitementResultat.Merge(reponseEnvoiBr);

                // === Mettre a jour les nouveaux GTIN des produits ===
                List<Tuple<Guid, string>> listeIdProduitsAvecNouveauGTIN;
                // Without a reply value there are no new GTINs to save, and the report is built
                // from the violations alone.
                if (reponseEnvoiBr.Value != null)
                {
                    listeIdProduitsAvecNouveauGTIN = CodeOnLineRules.DonnerListeIdProduitsAvecNouveauGTIN(dataProduitsEnvoiBR.Value, reponseEnvoiBr.Value);
                    if (listeIdProduitsAvecNouveauGTIN.Any())
                    {
                        wait.Status = ObtenirResource("WaitMajGTIN");
                        wait.ProgressOne();
                        BusinessResult majGTINBr = ArticleInteropServiceProxy.Instance.MajGTINArticle(listeIdProduitsAvecNouveauGTIN);
                        traitementResultat.Merge(majGTINBr);
                    }
                }
                else
                {
                    listeIdProduitsAvecNouveauGTIN = new List<Tuple<Guid, string>>();
                }

                // === Construire le rapport ===
                traitementResultat.Value = ConstruireRapportEnvoiProduits(reponseEnvoiBr.Value, listeIdProduitsAvecNouveauGTIN, traitementResultat);
                // The violations have already been copied into the report as error lines, so they
                // are cleared here. The caller then receives a successful result and reads the
                // outcome from the report only.
                traitementResultat.Violations.Clear();
                wait.ProgressOne();
            }
            finally
            {
                // The wait bar is closed on every exit path, including the early returns and
                // exceptions.
                wait.Stop();
            }

            return traitementResultat;
        }

        private static CodeOnLineEnvoi ConstruireRapportControleAvantEnvoi(List<CodeOnLineRapportLigneMessageSynchro> lignesControle)
        {
            CodeOnLineEnvoi codeOnLineEnvoi = new CodeOnLineEnvoi();
            codeOnLineEnvoi.LignesRapport.AddRange(lignesControle);
            codeOnLineEnvoi.NbProduitsEnvoiEchec = lignesControle.Count;
            return codeOnLineEnvoi;
        }

        /// <summary>
        /// Construire le rapport de la synchronisation Code OnLine
        /// </summary>
        /// <param name="reponseEnvoi">Réponse de l'envoi Code OnLine</param>
        /// <param name="listesIdProduitsAvecNouveauGTIN">Liste des ids produits avec la nouvelle valeur du tag GTIN même si le nouveau tag est vide</param>
        /// <param name="br">Resulat de la synchro</param>
        private static CodeOnLineEnvoi ConstruireRapportEnvoiProduits(ReponseEnvoiProduitsCodeOnLine reponseEnvoi, List<Tuple<Guid, string>> listesIdProduitsAvecNouveauGTIN, BusinessResult br)
        {
            // The business result is required, while the reply may be null when no batch replied.
            Requires.NotNull(br, "br");

            CodeOnLineEnvoi codeOnLineEnvoi = new CodeOnLineEnvoi();
            CodeOnLineRapportLigneMessageSynchro ligneRapport;
            bool businessResultAvecViolations = false;

            // Ajouter les violations du businessResult dans le rapport
            if (br.HasViolations())
            {
                foreach (var bv in br.Violations)
                {
                    ligneRapport = new CodeOnLineRapportLigneMessageSynchro() { TypeMessage = CodeOnLineRapportTypeLigneMessageSynchro.Erreur, Texte = bv.Message };
                    codeOnLineEnvoi.LignesRapport.Add(ligneRapport);
                    businessResultAvecViolations = true;
                }
            }

            if (reponseEnvoi != null)
            {
                // === Ajouter les produits synchronises dans le rapport ===
                if (reponseEnvoi.ProduitsSynchronises.Any())
                {
                    foreach (var produitSynchonise in reponseEnvoi.ProduitsSynchronises)
                    {
                        codeOnLineEnvoi.NbProduitsEnvoiReussi++;
                        ligneRapport = new CodeOnLineRapportLigneMessageSynchro() { ProduitId = produitSynchonise.SynchronisationId, TypeMessage = CodeOnLineRapportTypeLigneMessageSynchro.Information };
                        // Products that received a new GTIN get a distinct message. Ids are
                        // compared with GuidHelper.IsEqual.
                        if (listesIdProduitsAvecNouveauGTIN.Any(p => GuidHelper.IsEqual(p.Item1, produitSynchonise.SynchronisationId)))
                        {
                            ligneRapport.Texte = ObtenirResource("ProduitRecuNouveauGTIN");
                        }
                        else
                        {
                            ligneRapport.Texte = ObtenirResource("ProduitMisAJour");
                        }

                        codeOnLineEnvoi.LignesRapport.Add(ligneRapport);
                    }

                    // The time of the last send is set only when at least one product was
                    // synchronised.
                    codeOnLineEnvoi.HeureDernierEnvoi = DateTime.Now;
                }

                // === Ajouter les produits rejetes dans le rapport ===
                foreach (var produitRejete in reponseEnvoi.ProduitsRejetes)
                {
                    codeOnLineEnvoi.NbProduitsEnvoiEchec++;
                    codeOnLineEnvoi.LignesRapport.Add(new CodeOnLineRapportLigneMessageSynchro() { ProduitId = produitRejete.SynchronisationId, TypeMessage = CodeOnLineRapportTypeLigneMessageSynchro.Erreur, Texte = produitRejete.LabelErreur });
                }
            }

            // Ajouter une ligne générique de type erreur dans le rapport, si le service renvoi des BusinessViolation alors que la réponse n'est pas signalée comme rejetée du côté service
            if (businessResultAvecViolations && codeOnLineEnvoi.NbProduitsEnvoiEchec == 0)
            {
                // When the result carries violations but no product was counted as rejected, -1
                // marks the failure count so the report still shows an error with no product-level
                // line behind it.
                codeOnLineEnvoi.NbProduitsEnvoiEchec = -1;
            }

            return codeOnLineEnvoi;
        }

        /// <summary>
        /// Donner le message de la ressource
        /// </summary>
        /// <param name="codeRessource">Code ressource</param>
        /// <returns>message de la ressource</returns>
        private static string ObtenirResource(string codeRessource)
        {
            // Every resource code is looked up under the SaisieCodeOnLineForm key prefix.
            return ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm." + codeRessource);
        }

        /// <summary>
        /// Donner l'Environnement de travail (PROD ou TEST) actuel
        /// </summary>
        /// <returns>Environnement de travail</returns>
        public static string DonnerContexteEnvironnement()
        {
            string result = string.Empty;
            XDocument config = ObtenirConfiguration();
            if (config != null)
            {
                // When the root has no attribute, this reports TEST.
                result = config.Root.FirstAttribute != null
                                ? config.Root.FirstAttribute.Value
                                : _environnementTest;
            }

            return result;
        }

        #endregion
    }
}
