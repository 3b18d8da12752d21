namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using static Lanlavik.ApplicationResources;
    using Lanlavik.CFGIP.GeneralRules.Utils;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Import;
    using Lanlavik.GC.ComptaMat.CommonAjoutSiretBdf;
    using Lanlavik.GC.ComptaMat.CommonAjoutSiretBdfRules;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Parametres.Calendriers;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Import;
    using static Lanlavik.GC.GestionCom.Tiers.TiersRules;

    /// <summary>
    /// Classe statique des règles portant sur la réception des données dans un document
    /// </summary>
    public static class ReceptionDonneesDocumentConnecteurRules
    {
        /// <summary>
        /// Cette méthode décompose le fichier csv en liste de documents et details documents tout en ajoutant les violations appropriés en cas d'erreurs dans le fichier csv
        /// </summary>
        /// <param name="fichierCsv">Le fichier csv a decomposer</param>
        /// <param name="encodageFichier">Encodage du fichier csv</param>
        /// <param name="listeReceptionArticleConnecteur">La liste d'article pouvant ere référé comme article inconnu par le connecteur</param>
        /// <returns>Un businessresult de liste de documents pouvant contenir les erreurs trouvés dans le fichier csv</returns>
        public static BusinessResult<List<BusinessResult<DocumentConnecteur>>> ReceptionnerDocumentConnecteur(FileInfo fichierCsv, System.Text.Encoding encodageFichier, out List<ReceptionArticleConnecteur> listeReceptionArticleConnecteur)
        {
            // The returned result only collects per-document results; line errors are carried on
            // each document, so the outer result stays a success even when lines fail.
            var brListeDocumentConnecteurVerifier = new BusinessResult<List<BusinessResult<DocumentConnecteur>>>();
            brListeDocumentConnecteurVerifier.Value = new List<BusinessResult<DocumentConnecteur>>();
            listeReceptionArticleConnecteur = new List<ReceptionArticleConnecteur>();
            // Starts at 2 because the first physical line of the file is the title row, skipped
            // below; the first data line is therefore line 2 in error messages.
            int numLigne = 2;

            // Always true here since the result was just created with no violations.
            if (brListeDocumentConnecteurVerifier.IsSuccess)
            {
                Requires.NotNull(fichierCsv, "fichierCsv");

                // FileShare.ReadWrite lets the file be read while the connector may still hold it
                // open for writing; numbers are parsed with the current culture.
                using (var reader = new CSVDataReader(new StreamReader(fichierCsv.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encodageFichier), CultureInfo.CurrentCulture))
                {
                    // Separator and delimiter come from the shared import options, so a connector
                    // file using other characters splits into the wrong number of fields and fails
                    // the column count check.
                    reader.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                    reader.TextFieldDelimitor = CommonCst.ImportOptionCSV.DelimiteurChamp;

                    ////Ligne de titre du fichier CSV ignorée
                    reader.Read();

                    // One CSV line carries both the document header fields and one detail line;
                    // several lines with the same document number and client build one document.
                    while (reader.Read())
                    {
                        // The line number is passed so violations can be prefixed with it; it must
                        // be incremented after every line, even failed ones, to stay aligned with
                        // the file.
                        ReceptionnerLigneDocument(reader, listeReceptionArticleConnecteur, brListeDocumentConnecteurVerifier, fichierCsv, numLigne);
                        ////Pour mettre a jour le numero de ligne sur le fichier csv en cas de violations
                        numLigne++;
                    }
                }
            }

            return brListeDocumentConnecteurVerifier;
        }

        /// <summary>
        /// Cette méthode décompose une ligne du fichier csv en documents et details documents tout en ajoutant les violations appropriés en cas d'erreurs dans le fichier csv
        /// </summary>
        /// <param name="readerCSV">La ligne du csv a décomposer</param>
        /// <param name="listeReceptionArticleConnecteur">La liste d'article pouvant ere référé comme article inconnu par le connecteur</param>
        /// <param name="brListeDocuments">La liste de document sur lequel sera ajouté les documents décomposés de la ligne</param>
        /// <param name="fichierCsv">Le fichier csv a decomposer</param>
        /// <param name="numLigne">Le numero de ligne du fichier csv ou la décomposition et lancé</param>
        private static void ReceptionnerLigneDocument(CSVDataReader readerCSV, List<ReceptionArticleConnecteur> listeReceptionArticleConnecteur, BusinessResult<List<BusinessResult<DocumentConnecteur>>> brListeDocuments, FileInfo fichierCsv, int numLigne)
        {
            // Columns 0 to 22 hold the header, 23 onward the detail; the header part is repeated
            // on every line of the same document.
            string[] ligne = readerCSV.Fields;
            var brVerifierLigne = VerifierDocumentConnecteur(ligne);
            // The value exists even when the line is invalid, so the file name is stored for error
            // reporting too.
            if (brVerifierLigne.Value != null)
            {
                brVerifierLigne.Value.NomFichier = fichierCsv.Name;
            }

            // A valid header is matched to an existing document by external number and client
            // code, both case-insensitive; header fields of later lines are ignored once the
            // document exists.
            if (brVerifierLigne.IsSuccess && brVerifierLigne.Value != null)
            {
                var brDocumentVerifierExistant = brListeDocuments.Value.FirstOrDefault(x => string.Equals(x.Value.NumeroDocumentExterne, brVerifierLigne.Value.NumeroDocumentExterne, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Value.CodeClient, brVerifierLigne.Value.CodeClient, StringComparison.OrdinalIgnoreCase));
                if (brDocumentVerifierExistant == null)
                {
                    brDocumentVerifierExistant = brVerifierLigne;
                    // The new document gets its own Guid, later copied to the converted Document,
                    // so documents from the connector can be traced back.
                    brDocumentVerifierExistant.Value.Id = Guid.NewGuid();
                    brListeDocuments.Value.Add(brDocumentVerifierExistant);
                }

                // Once a document has an error, further detail lines for it are no longer parsed,
                // so only the first detail error is reported.
                if (brDocumentVerifierExistant.IsSuccess)
                {
                    var brVerifierLigneDetail = VerifierDocDetailConnecteur(ligne);
                    // Merging the detail result puts detail errors and warnings on the whole
                    // document; one bad line fails the document.
                    brDocumentVerifierExistant.Merge(brVerifierLigneDetail);
                    if (brVerifierLigneDetail.IsSuccess)
                    {
                        if (brVerifierLigneDetail.Value != null)
                        {
                            // Each external article code is listed once for the whole file,
                            // case-insensitive; the first line seen supplies the label, document
                            // number and client.
                            if (!listeReceptionArticleConnecteur.Exists(art => string.Equals(art.CodeArticleExterne, brVerifierLigneDetail.Value.CodeArticle, StringComparison.OrdinalIgnoreCase)))
                            {
                                listeReceptionArticleConnecteur.Add(new ReceptionArticleConnecteur { CodeArticleExterne = brVerifierLigneDetail.Value.CodeArticle, LibelleArticleExterne = brVerifierLigneDetail.Value.DesignationArticle, NumeroDoc = brDocumentVerifierExistant.Value.NumeroDocumentExterne, CodeClient = brDocumentVerifierExistant.Value.CodeClient });
                            }

                            brDocumentVerifierExistant.Value.Details.Add(brVerifierLigneDetail.Value);
                        }
                    }
                }
            }
            else
            {
                // An invalid header still reaches here with a value, so its errors are attached to
                // the matching document or added as a new failed document.
                if (brVerifierLigne.Value != null)
                {
                    AjouterErreurLigneDocumentSurDocument(brListeDocuments, numLigne, brVerifierLigne);
                }
            }
        }

        /// <summary>
        /// Ajoute les erreurs de la brVerifierLigne sur le document correspondant de la liste de document.
        /// Si le document n'existe pas encore, il est ajouté a la liste. 
        /// La methode cherche le document a qui apartient la ligne avec l'aide du numeroDocument et le code client de brVerifierLigne
        /// </summary>
        /// <param name="brListeDocuments">Liste de documents ou sera renseigné les erreurs</param>
        /// <param name="numLigne">Numéro de ligne ou est le document du csv</param>
        /// <param name="brVerifierLigne">Documents a verifier</param>
        private static void AjouterErreurLigneDocumentSurDocument(BusinessResult<List<BusinessResult<DocumentConnecteur>>> brListeDocuments, int numLigne, BusinessResult<DocumentConnecteur> brVerifierLigne)
        {
            bool documentPresente = false;
            foreach (BusinessResult<DocumentConnecteur> doc in brListeDocuments.Value)
            {
                // The document number and the client code both match case-insensitively, as in
                // the lookup in ReceptionnerLigneDocument.
                if (doc != null && doc.Value != null && string.Equals(doc.Value.NumeroDocumentExterne, brVerifierLigne.Value.NumeroDocumentExterne, StringComparison.OrdinalIgnoreCase)
                 && string.Equals(doc.Value.CodeClient, brVerifierLigne.Value.CodeClient, StringComparison.OrdinalIgnoreCase))
                {
                    // Messages are rewritten in place to include the line number, so each
                    // violation is prefixed once per call.
                    foreach (var item in brVerifierLigne.Violations)
                    {
                        item.Message = ApplicationResources.Instance.GetString("Common.Import.ErreursImport.LigneErreurs", numLigne, item.Message);
                    }

                    // Merging makes the matched document fail, so its remaining lines are skipped
                    // by the IsSuccess check in ReceptionnerLigneDocument.
                    doc.Merge(brVerifierLigne);
                    documentPresente = true;
                    break;
                }
            }

            // No matching document yet: the failed line becomes its own entry so its errors are
            // still returned.
            if (!documentPresente)
            {
                foreach (var item in brVerifierLigne.Violations)
                {
                    item.Message = ApplicationResources.Instance.GetString("Common.Import.ErreursImport.LigneErreurs", numLigne, item.Message);
                }

                brListeDocuments.Value.Add(brVerifierLigne);
            }
        }

        /// <summary>
        /// Cette méthode créé un document si le format du document est correct. Retourne un businessresult erreurs du format n'est pas correct
        /// </summary>
        /// <param name="ligneAImporter">Le document a transformer en objet</param>
        /// <returns>Un businessresult contenant un document possédant les informations de la ligne et les erreurs si la ligne est invalide</returns>
        private static BusinessResult<DocumentConnecteur> VerifierDocumentConnecteur(string[] ligneAImporter)
        {
            BusinessResult<DocumentConnecteur> br = new BusinessResult<DocumentConnecteur>();
            br.Value = new DocumentConnecteur();

            // The column count is checked first; every index read below assumes the line has the
            // expected number of fields, so nothing else is read when it fails.
            BusinessResult<string[]> brNbValeurs = ImportEntitesRules.VerifierLigne(ligneAImporter, GestionComCst.Connecteur.NbColonnesFichierDocument);
            br.Merge(brNbValeurs);

            if (br.IsSuccess)
            {
                // NumDoc
                BusinessResult<string> brNumDoc = ImportEntitesRules.VerifierProprieteCode(ligneAImporter[0], 50);
                br.Value.NumeroDocumentExterne = brNumDoc.Value;
                br.Merge(brNumDoc);

                // DtDocOrig
                BusinessResult<System.DateTime?> brDateOrigine = ImportEntitesRules.VerifierProprieteDate(ligneAImporter[1], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DtDocOrig"), true);
                // An invalid or empty date leaves DateDocumentExterne at its default; the error,
                // if any, is carried by the merged result.
                if (brDateOrigine.Value.HasValue)
                {
                    br.Value.DateDocumentExterne = brDateOrigine.Value.Value;
                }

                br.Merge(brDateOrigine);

                // CodeClient
                BusinessResult<string> brCodeClient = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[2], ConnecteurCst.TailleDonnees.TailleCodeTiersAutoriserCSV, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CodeClient"), true);
                br.Value.CodeClient = brCodeClient.Value;
                br.Merge(brCodeClient);

                // AdresseFack
                BusinessResult<string> brAdresseFack = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[3], CommonTailles.TailleCommun100Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.AdresseFac"), false);
                br.Value.AdresseFacturation = brAdresseFack.Value;
                br.Merge(brAdresseFack);

                // CpFac
                BusinessResult<string> brCpFac = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[4], CommonTailles.TailleCommun8Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CpFac"), false);
                br.Value.CPFacturation = brCpFac.Value;
                br.Merge(brCpFac);

                // CommuneFac
                BusinessResult<string> brCommuneFac = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[5], 30, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CommuneFac"), false);
                br.Value.CommuneFacturation = brCommuneFac.Value;
                br.Merge(brCommuneFac);

                // PaysFac
                BusinessResult<string> brPaysFac = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[6], CommonTailles.TailleCommun3Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.PaysFac"), false);
                br.Value.PaysFacturation = brPaysFac.Value;
                br.Merge(brPaysFac);

                // CodeLiv
                BusinessResult<string> brCodeLiv = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[7], ConnecteurCst.TailleDonnees.TailleCodeTiersAutoriserCSV, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CodeLiv"), false);
                br.Value.CodeLiv = brCodeLiv.Value;
                br.Merge(brCodeLiv);

                // AdresseLiv
                BusinessResult<string> brAdresseLiv = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[8], CommonTailles.TailleCommun100Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.AdresseLiv"), false);
                br.Value.AdresseLivraison = brAdresseLiv.Value;
                br.Merge(brAdresseLiv);

                // CpLiv
                BusinessResult<string> brCpLiv = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[9], CommonTailles.TailleCommun8Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CpLiv"), false);
                br.Value.CPLivraison = brCpLiv.Value;
                br.Merge(brCpLiv);

                // CommuneLiv
                BusinessResult<string> brCommuneLiv = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[10], 30, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CommuneLiv"), false);
                br.Value.CommuneLivraison = brCommuneLiv.Value;
                br.Merge(brCommuneLiv);

                // PaysLiv
                BusinessResult<string> brPaysLiv = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[11], CommonTailles.TailleCommun3Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.PaysLiv"), false);
                br.Value.PaysLivraison = brPaysLiv.Value;
                br.Merge(brPaysLiv);

                // TypeFacturation
                BusinessResult<string> brTypeFacturation = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[12], 1, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.TypeFacturation"), true);
                br.Value.TypeFacturation = brTypeFacturation.Value;
                br.Merge(brTypeFacturation);

                // SituationTVA
                BusinessResult<string> brSituationTVA = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[13], CommonTailles.TailleCommun5Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.SituationTVA"), false);
                br.Value.SituationTVA = brSituationTVA.Value;
                br.Merge(brSituationTVA);

                // MdRg
                BusinessResult<string> brMdRg = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[14], 10, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.MdRg"), false);
                br.Value.ModeDeReglement = brMdRg.Value;
                br.Merge(brMdRg);

                // CategorieTarifaire
                BusinessResult<string> brCategorieTarifaire = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[15], 5, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CategorieTarifaire"), false);
                br.Value.CategorieTarifaire = brCategorieTarifaire.Value;
                br.Merge(brCategorieTarifaire);

                // DepotDoc
                BusinessResult<string> brDepot = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[16], 7, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DepotDoc"), false);
                br.Value.Depot = brDepot.Value;
                br.Merge(brDepot);

                // RistournePied
                BusinessResult<decimal?> brRistournePied = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[17], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.RistournePied"), false);
                if (brRistournePied.Value.HasValue)
                {
                    br.Value.RistournePied = brRistournePied.Value.Value;
                }

                br.Merge(brRistournePied);

                // FraisPort 
                BusinessResult<decimal?> brFraisPort = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[18], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.FraisPort"), false);
                // Unlike the other decimals, FraisPort keeps null when empty so later code can
                // tell "no freight" from zero.
                br.Merge(brFraisPort);
                br.Value.FraisPort = brFraisPort.Value;

                // ModeFraisPort
                BusinessResult<string> brModeFraisPort = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[19], 5, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.ModeFraisPort"), false);
                br.Value.ModeFraisPort = brModeFraisPort.Value;
                br.Merge(brModeFraisPort);

                // Transp
                BusinessResult<string> brTransporteur = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[20], 7, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Transp"), false);
                br.Value.Transporteur = brTransporteur.Value;
                br.Merge(brTransporteur);

                // MtDoc
                BusinessResult<decimal?> brMontantDoc = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[21], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.MtDoc"), true);
                if (brMontantDoc.Value.HasValue)
                {
                    br.Value.MontantDocument = brMontantDoc.Value.Value;
                }

                br.Merge(brMontantDoc);

                // MtRDu
                BusinessResult<decimal?> brMontantRestantDu = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[22], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.MtRDu"), true);
                if (brMontantRestantDu.Value.HasValue)
                {
                    br.Value.MontantRestantDu = brMontantRestantDu.Value.Value;
                }

                br.Merge(brMontantRestantDu);
            }

            // Must run after every field is merged, so that all optional-field errors are
            // downgraded together.
            TrierErreursSuiteReception(br);

            return br;
        }

        /// <summary>
        /// Trie les erreurs dans les propriété non obligatoire en warning plutot que d'erreurs
        /// </summary>
        /// <param name="br">Le businessresult</param>
        private static void TrierErreursSuiteReception(BusinessResult br)
        {
            // Collected before Clear, since Clear removes them from the result.
            var listeWarning = br.AllViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte);
            if (!listeWarning.IsNullOrEmpty())
            {
                br.Clear(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte);

                foreach (var warning in listeWarning)
                {
                    br.AddWarning(warning.ErrorKind, warning.Message, warning.Arguments);
                }
            }
        }

        /// <summary>
        /// Cette méthode créé un document détail si celui-ci a un mauvais format, un businessresult contenant les erreurs est retourné
        /// </summary>
        /// <param name="ligneAImporter">Ligne a convertir en document détail</param>
        /// <returns>un document détail encapsulé dans un businessresult avec les violations ou la ligne ne respecte pas son format</returns>
        private static BusinessResult<DetailDocumentConnecteur> VerifierDocDetailConnecteur(string[] ligneAImporter)
        {
            BusinessResult<DetailDocumentConnecteur> br = new BusinessResult<DetailDocumentConnecteur>();
            br.Value = new DetailDocumentConnecteur();
            BusinessResult<string> brStr;
            BusinessResult<decimal?> brDecimal;
            BusinessResult<int?> brInt;
            BusinessResult<DateTime?> brDateTime;
            // Starts mandatory; relaxed below only for the comment article code, which makes
            // designation, unit, quantity, price, VAT rate and amount optional.
            bool estObligatoire = true;

            // CodeArticle
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[23], CommonTailles.TaillePropriete90, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CodeArt"), estObligatoire);
            br.Value.CodeArticle = brStr.Value;
            br.Merge(brStr);

            // The article code is read first because its value decides whether the following
            // columns are mandatory.
            if (!EnumerableHelper.IsNullOrEmpty(br.Value.CodeArticle) && string.Equals(br.Value.CodeArticle, GestionComCst.Connecteur.CodeProduitCommentaire, StringComparison.OrdinalIgnoreCase))
            {
                //// Si on retrouve les arguments dans le document, alors cela signifie que le produit est saisi en mode commentaire
                //// Par conséquent, il n'est pas obligatoire de spécifier les colonnes suivantes : UN, LIGR, PUARTG ... 
                estObligatoire = false;
            }

            // DesignationArticle
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[24], CommonTailles.TaillePropriete255, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DesignArt"), estObligatoire);
            br.Value.DesignationArticle = brStr.Value;
            br.Merge(brStr);

            // DepotLigne
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[25], CommonTailles.TailleCommun8Chars - 1, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DepotLig"), false);
            br.Value.DepotLigne = brStr.Value;
            br.Merge(brStr);

            // Unite
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[26], CommonTailles.TailleCommun5Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Unite"), estObligatoire);
            br.Value.Unite = brStr.Value;
            br.Merge(brStr);

            // QteUnitaire
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[27], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.QteUnitaire"), estObligatoire);
            if (brDecimal.Value.HasValue)
            {
                br.Value.QuantiteUnitaire = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Emballage
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[28], 5, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Emballage"), false);
            br.Value.Emballage = brStr.Value;
            br.Merge(brStr);

            // Conditionnement
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[29], 5, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Conditionnement"), false);
            br.Value.Conditionnement = brStr.Value;
            br.Merge(brStr);

            // PUArticle
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[30], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.PuLig"), estObligatoire);
            if (brDecimal.Value.HasValue)
            {
                br.Value.PUArticle = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // TvaLig
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[31], 2, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.TvaLig"), false);
            br.Value.CodeTVA = brStr.Value;
            br.Merge(brStr);

            // TauxTVA
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[32], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.TauxTVA"), estObligatoire);
            if (brDecimal.Value.HasValue)
            {
                br.Value.TauxTVA = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Montant HT/TTC
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[33], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Montant Ligne"), estObligatoire);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Montant = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // CompteVente
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[34], 10, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.CompteVente"), false);
            br.Value.CompteVente = brStr.Value;
            br.Merge(brStr);

            // NrLot
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[35], 13, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.NrLot"), false);
            br.Value.NumeroLot = brStr.Value;
            br.Merge(brStr);

            // Remise
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[36], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Remise"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Remise = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Quantite
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[37], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Quantite"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Quantite = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // PoidsBrut
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[38], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.PoidsBrut"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.PoidsBrut = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // PoidsNet
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[39], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.PoidsNet"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.PoidsNet = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Tare
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[40], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Tare"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Tare = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Volume
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[41], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Volume"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Volume = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // NbColis
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[42], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.NbColis"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.NbColis = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // QtParColis
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[43], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.QtParColis"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.QuantiteParColis = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Qt2
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[44], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Qt2"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Quantite2 = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // Duree
            brInt = ImportEntitesRules.VerifierProprieteValeurInt(ligneAImporter[45], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Duree"), false);
            if (brInt.Value.HasValue)
            {
                br.Value.Duree = brInt.Value.Value;
            }

            br.Merge(brInt);

            // Surface
            brDecimal = ImportEntitesRules.VerifierProprieteValeurDecimal(ligneAImporter[46], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Surface"), false);
            if (brDecimal.Value.HasValue)
            {
                br.Value.Surface = brDecimal.Value.Value;
            }

            br.Merge(brDecimal);

            // DLUO
            brDateTime = ImportEntitesRules.VerifierProprieteDate(ligneAImporter[47], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DLUO"), false);
            if (brDateTime.Value.HasValue)
            {
                br.Value.DLUO = brDateTime.Value.Value;
            }

            br.Merge(brDateTime);

            // DLC
            brDateTime = ImportEntitesRules.VerifierProprieteDate(ligneAImporter[48], ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.DLC"), false);
            if (brDateTime.Value.HasValue)
            {
                br.Value.DLC = brDateTime.Value.Value;
            }

            br.Merge(brDateTime);

            // GTIN
            brStr = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[49], CommonTailles.TailleCommun14Chars, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.GTIN"), false);
            br.Value.GTIN = brStr.Value;
            br.Merge(brStr);

            // Activite
            brStr = ImportEntitesRules.VerifierProprieteCodeReference(ligneAImporter[50], 6, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Activite"), false);
            br.Value.Activite = brStr.Value;
            br.Merge(brStr);

            // Decoupe
            brStr = ImportEntitesRules.VerifierProprieteCodeReference(ligneAImporter[51], 2, ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.NomChampDocument.Decoupe"), false);
            br.Value.Decoupe = brStr.Value;
            br.Merge(brStr);

            // Downgrades optional-field errors to warnings, as for the header; must stay after the
            // last merge.
            TrierErreursSuiteReception(br);

            return br;
        }

        /// <summary>
        /// Lie chaque document du fichier a un tiers et contrôle que tout les tiers référé dans le fichier existe
        /// </summary>
        /// <param name="listDocument">document a vérifier</param>
        /// <param name="listeClient">la liste des tiers de l'entreprise</param>
        /// <param name="connecteur">L'objet connecteur permettant la récupération de document</param>
        /// <param name="dicoTiersConnecteur">Tiers pouvant exister dans la base mais pas encore pour l'entreprise</param>
        /// <param name="listeCorrespondanceTiers">Liste des correspondances des tiers avec ce connecteur</param>
        public static void ControlerDocumentConnecteur(List<BusinessResult<DocumentConnecteur>> listDocument, List<InfosClientDocumentConnecteur> listeClient, Connecteur connecteur, Dictionary<string, TiersAImporter> dicoTiersConnecteur, List<CorrespondanceTiersConnecteur> listeCorrespondanceTiers)
        {
            Requires.NotNull(listDocument, "listDocument");
            Requires.NotNull(listeClient, "listeClient");
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(dicoTiersConnecteur, "dicoTiersConnecteur");
            Requires.NotNull(listeCorrespondanceTiers, "listeCorrespondanceTiers");

            foreach (var doc in listDocument.Where(x => x.IsSuccess && x.Value != null))
            {
                // Without payment generation the remaining amount is forced to the document
                // amount, for example 120 due on a 120 document even if the file says 0.
                if (doc.Value.MontantRestantDu != doc.Value.MontantDocument && !connecteur.ParamReceptionDocuments.GenererReglement)
                {
                    doc.Value.MontantRestantDu = doc.Value.MontantDocument;
                }

                string codeClient = doc.Value.CodeClient;
                // An explicit client mapping for this connector wins over a code match; if the
                // mapping points to an id missing from the list, no code fallback is tried.
                var correspondanceTierExistant = listeCorrespondanceTiers.FirstOrDefault(x => string.Equals(x.CodeExterne, codeClient, StringComparison.OrdinalIgnoreCase));

                InfosClientDocumentConnecteur clientEnregistrer = null;
                if (correspondanceTierExistant != null)
                {
                    clientEnregistrer = listeClient.FirstOrDefault(x => x.ClientId.IsEqual(correspondanceTierExistant.TiersId));
                }
                else
                {
                    clientEnregistrer = listeClient.FirstOrDefault(x => string.Equals(x.CodeClient, codeClient, StringComparison.OrdinalIgnoreCase));
                }

                if (clientEnregistrer != null)
                {
                    RemplirDocumentConnecteurAvecTiersEnregistrer(clientEnregistrer, doc);
                }
                else
                {
                    TiersAImporter client;

                    // Tiers to import are keyed by upper-case code in the current culture, so the
                    // lookup must use the same casing.
                    if (dicoTiersConnecteur.TryGetValue(codeClient.ToUpper(CultureInfo.CurrentCulture), out client))
                    {
                        RemplirDocumentConnecteurAvecTiersAImporter(client, doc);
                    }
                    else
                    {
                        doc.AddError(BusinessErrorKindsGestionCom.Connecteur.ClientInexistant, BusinessErrorResGestionCom.Connecteur.ClientCSVInexistant, codeClient);
                    }
                }

                if (doc.Value.FraisPort.HasValue)
                {
                   // A non-zero freight amount needs a freight mode; zero or empty freight needs
                   // none.
                   if (doc.Value.FraisPort.Value != decimal.Zero && string.IsNullOrEmpty(doc.Value.ModeFraisPort))
                    {
                        doc.AddError(BusinessErrorKindsGestionCom.Connecteur.ModeFraisPortManquant, BusinessErrorResGestionCom.Connecteur.ModeFraisPortManquant);
                    }
                }

                //// feature 00812774
                foreach (var detail in doc.Value.Details)
                {
                    // A detail with a positive amount but zero unit quantity gets 1 so the line
                    // keeps a usable quantity; for example 0 x with amount 50 becomes 1 x.
                    if (detail.QuantiteUnitaire == 0 && detail.Montant > 0)
                    {
                        //// détail doit être assez signifiant que pour ne pas avoir de souci de valeur de retour si on rentre 0, et prix 0.
                        detail.QuantiteUnitaire = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Ajout des informations du tiers au document, seulement celle non renseigné
        /// </summary>
        /// <param name="client">Les informations contenus dans le tiers</param>
        /// <param name="brDocument">L'information du document ou sera répandus les informations</param>
        private static void RemplirDocumentConnecteurAvecTiersEnregistrer(InfosClientDocumentConnecteur client, BusinessResult<DocumentConnecteur> brDocument)
        {
            // Only empty document values take the client's; name and first name are always
            // overwritten.
            if (string.IsNullOrEmpty(brDocument.Value.SituationTVA))
            {
                brDocument.Value.SituationTVA = client.SituationTVA;
            }

            if (string.IsNullOrEmpty(brDocument.Value.CategorieTarifaire))
            {
                brDocument.Value.CategorieTarifaire = client.CategorieTarifaire;
            }

            if (string.IsNullOrEmpty(brDocument.Value.ModeDeReglement))
            {
                brDocument.Value.ModeDeReglement = client.ModeReglement;
            }

            brDocument.Value.NomClient = client.NomClient;
            brDocument.Value.PrenomClient = client.PrenomClient;
        }

        /// <summary>
        /// Ajout des informations du tiers au document, seulement celle non renseigné
        /// </summary>
        /// <param name="tiersAImporter">Les informations contenus dans le tiers</param>
        /// <param name="brDocument">L'information du document ou seront répandus les informations</param>
        private static void RemplirDocumentConnecteurAvecTiersAImporter(TiersAImporter tiersAImporter, BusinessResult<DocumentConnecteur> brDocument)
        {
            #region Modification suite à FC 01424125
            // The cast assumes every TiersAImporter passed here is a ClientFournisseurAImporter;
            // another subtype throws InvalidCastException.
            ClientFournisseurAImporter client = (ClientFournisseurAImporter)tiersAImporter;

            if (string.IsNullOrEmpty(brDocument.Value.SituationTVA))
            {
                brDocument.Value.SituationTVA = client.InformationsFacturation.SituationTVA;
            }

            if (string.IsNullOrEmpty(brDocument.Value.CategorieTarifaire))
            {
                brDocument.Value.CategorieTarifaire = client.InformationsFacturation.CategorieTarifaire;
            }

            if (string.IsNullOrEmpty(brDocument.Value.ModeDeReglement))
            {
                brDocument.Value.ModeDeReglement = client.InformationsFacturation.ModeReglement;
            }

            // Name source depends on the denomination type: natural person uses usage name, sole
            // trader the company denomination, others the company name; the first name always
            // comes from the natural person part.
            if (client.TypeDenomination == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.PersPhysique)
            {
                brDocument.Value.NomClient = client.PersonnePhysique.Description.NomUsage;
                brDocument.Value.PrenomClient = client.PersonnePhysique.Prenom;
            }
            else if (client.TypeDenomination == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.EntrepriseIndividuelle)
            {
                brDocument.Value.NomClient = client.Entreprise.Description.Denomination;
                brDocument.Value.PrenomClient = client.PersonnePhysique.Prenom;
            }
            else
            {
                brDocument.Value.NomClient = client.Entreprise.Description.Nom;
                brDocument.Value.PrenomClient = client.PersonnePhysique.Prenom;
            }
            #endregion
        }

        /// <summary>
        /// Cette fonction converti une liste de DocumentConnecteur en une liste de document, list de documentconnecteur doit tout d'abord etre controler par la methode ControlerDocumentConnecteur
        /// </summary>
        /// <param name="connecteur">Objet connecteur pour récupérer les paramètres de génération de documents</param>
        /// <param name="listeDocumentConnecteur">la liste à convertir</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <returns>La liste converti en document</returns>
        public static List<BusinessResult<Document>> ConvertirListeDocumentConnecteurEnListeDocument(Connecteur connecteur, IEnumerable<DocumentConnecteur> listeDocumentConnecteur, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(listeDocumentConnecteur, "listeDocumentConnecteur");
            Requires.NotNull(fournisseurDonneesDocumentConnecteur, "fournisseurDonneesDocumentConnecteur");

            var listeDocument = new List<BusinessResult<Document>>();
            foreach (var documentconnecteur in listeDocumentConnecteur)
            {
                ClientListe client = null;
                ClientListe clientLiv = null;

                // With an empty client list, client and delivered client stay null and each
                // document ends with a missing-client error.
                if (!fournisseurDonneesDocumentConnecteur.ListeClient.IsNullOrEmpty())
                {
                    client = DonnerClientDocumentConnecteur(documentconnecteur.CodeClient, fournisseurDonneesDocumentConnecteur);
                    clientLiv = DonnerClientLivrerDocumentConnecteur(documentconnecteur.CodeLiv, client, fournisseurDonneesDocumentConnecteur);
                }

                var doc = ConvertirDocumentConnecteurEnDocument(connecteur, fournisseurDonneesDocumentConnecteur.ListeTransporteur, documentconnecteur, client, clientLiv, fournisseurDonneesDocumentConnecteur.ListeModeReglement, fournisseurDonneesDocumentConnecteur.ListeTitre);
                foreach (var detailDocumentConnecteur in documentconnecteur.Details)
                {
                    var brDocDetail = ConvertirDetailDocumentConnecteurEnDocDetail(connecteur, detailDocumentConnecteur, doc.Value.TypeFacturation, client, fournisseurDonneesDocumentConnecteur);

                    doc.Merge(brDocDetail);

                    // Once the document has an error, later details are still converted and merged
                    // for their messages but no longer added.
                    if (doc.IsSuccess)
                    {
                        doc.Value.Details.Add(brDocDetail.Value);
                    }
                }

                // Added after the details so every detail error is reported together with the
                // missing client.
                if (client == null)
                {
                    doc.AddError(BusinessErrorKindsGestionCom.Connecteur.ClientInexistant, BusinessErrorResGestionCom.Connecteur.ClientInexistant, documentconnecteur.CodeClient);
                }

                listeDocument.Add(doc);
            }

            return listeDocument;
        }

        /// <summary>
        /// Retrouve le client participant a un document furnit par un connecteur
        /// </summary>
        /// <param name="codeClientDocument">Code du client a retourné</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <returns>un client si retrouvé</returns>
        internal static ClientListe DonnerClientDocumentConnecteur(string codeClientDocument, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur)
        {
            ClientListe clientDocumentConnecteur = null;
            var correspondanceTiers = fournisseurDonneesDocumentConnecteur.ListeCorrespondanceTiers.FirstOrDefault(x => string.Equals(codeClientDocument, x.CodeExterne, StringComparison.OrdinalIgnoreCase));

            if (correspondanceTiers != null)
            {
                clientDocumentConnecteur = fournisseurDonneesDocumentConnecteur.ListeClient.FirstOrDefault(x => x.Id.IsEqual(correspondanceTiers.TiersId));
            }
            else
            {
                var tiersConnecteur = fournisseurDonneesDocumentConnecteur.ListeTiersConnecteur.FirstOrDefault(x => string.Equals(codeClientDocument, x.Code, StringComparison.OrdinalIgnoreCase));

                // An empty update code means the stored tiers id is still current.
                if (tiersConnecteur != null && EnumerableHelper.IsNullOrEmpty(tiersConnecteur.CodeTiersMaj))
                {
                    ////Ce tiers a déjà générer un document pour cette entreprise
                    clientDocumentConnecteur = fournisseurDonneesDocumentConnecteur.ListeClient.FirstOrDefault(x => x.Id.IsEqual(tiersConnecteur.TiersId));
                }
                else if (tiersConnecteur != null && !EnumerableHelper.IsNullOrEmpty(tiersConnecteur.CodeTiersMaj))
                {
                    ////Le tiers a un identifiant différent de celui enregistré avant mise à jour annuaire national
                    clientDocumentConnecteur = fournisseurDonneesDocumentConnecteur.ListeClient.FirstOrDefault(x => x.Id.IsEqual(tiersConnecteur.TiersIdMaj));
                }
                else
                {
                    ////Ce tiers créé un document pour la premiere fois ou est un tiers créé par connecteur
                    clientDocumentConnecteur = fournisseurDonneesDocumentConnecteur.ListeClient.FirstOrDefault(x => string.Equals(x.Code, codeClientDocument, StringComparison.OrdinalIgnoreCase));
                }
            }

            return clientDocumentConnecteur;
        }

        /// <summary>
        /// Retrouve le client livré participant a un document furnit par un connecteur
        /// </summary>
        /// <param name="codeClientLivrerDocument">Code du tiers a livrer a retourné</param>
        /// <param name="clientDocumentConnecteur">La donnée de retour dans le cas ou le tiers a livrer ne peut etre retrouvé</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <returns>un client si retrouvé</returns>
        internal static ClientListe DonnerClientLivrerDocumentConnecteur(string codeClientLivrerDocument, ClientListe clientDocumentConnecteur, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur)
        {
            ClientListe client = null;
            if (!string.IsNullOrWhiteSpace(codeClientLivrerDocument))
            {
                client = DonnerClientDocumentConnecteur(codeClientLivrerDocument, fournisseurDonneesDocumentConnecteur);
            }

            if (client == null)
            {
                client = clientDocumentConnecteur;
            }

            return client;
        }

        /// <summary>
        /// Cette fonction converti un DocumentConnecteur en un document
        /// </summary>
        /// <param name="connecteur">Le connecteur associé a la réception de ce document</param>
        /// <param name="listeTransporteur">Liste des transporteurs pouvant être associés au document</param>
        /// <param name="documentConnecteur">Le document a convertir</param>
        /// <param name="client">Le client participant au document</param>
        /// <param name="clientLiv">Le client livré participant au document</param>
        /// <param name="listeModeReglement">Liste des modes de réglement associable au document</param>
        /// <param name="listeTitres">Liste des titres associables au document</param>
        /// <returns>Noveau document créé</returns>
        private static BusinessResult<Document> ConvertirDocumentConnecteurEnDocument(Connecteur connecteur, IEnumerable<Transporteur> listeTransporteur, DocumentConnecteur documentConnecteur, ClientListe client, ClientListe clientLiv, IEnumerable<ModeReglement> listeModeReglement, IEnumerable<Lanlavik.CFGIP.General.Parametres.Tiers.Titre> listeTitres)
        {
            var brDocument = new BusinessResult<Document>();
            Document documentConverti = new Document();
            // Keeps the Id assigned at reception so the document can be matched with its connector
            // source.
            documentConverti.Id = documentConnecteur.Id;
            documentConverti.ReferenceClient = documentConnecteur.NumeroDocumentExterne;
            documentConverti.TypeDocument = connecteur.ParamReceptionDocuments.TypeDocumentGenere;
            documentConverti.CodeConnecteur = connecteur.Code;
            documentConverti.SocieteId = connecteur.ParamReceptionDocuments.EntrepriseAffecteeId;
            documentConverti.SiteId = connecteur.ParamReceptionDocuments.SiteAffecteId;
            ////On remplie les adresses du document via la connecteur si l'information est absente, on prend le client a défaut
            if (client != null)
            {
                ConvertirAdresseDocumentConnecteurEnAdresseDocument(connecteur, documentConnecteur, client, clientLiv, documentConverti, listeTitres);
                documentConverti.CategorieTarifaire = string.IsNullOrEmpty(documentConnecteur.CategorieTarifaire) ? client.InfosFacturation.CategorieTarifaire : documentConnecteur.CategorieTarifaire;
                // The file's payment mode is kept only if it is a known code (case-sensitive
                // match); otherwise the client's default is used.
                documentConverti.ModeReglement = !string.IsNullOrEmpty(documentConnecteur.ModeDeReglement) && listeModeReglement.Select(x => x.Code).Contains(documentConnecteur.ModeDeReglement) ? documentConnecteur.ModeDeReglement : client.InfosFacturation.ModeReglement;
                // EDI fields come from whichever tiers is delivered, and only when that tiers has
                // invoice dematerialisation on.
                if (documentConverti.TiersLivreId.IsEqual(client.Id))
                {
                    if (client.InfosEDI != null && client.InfosEDI.DematerialisationFactures)
                    {
                        documentConverti.EDIDtAvisExpedition = documentConnecteur.DateDocumentExterne;
                        documentConverti.EDIDtCommandeClient = documentConnecteur.DateDocumentExterne;
                        documentConverti.EDIGLNCommandeClient = client.InfosEDI.GLNCommande;
                        documentConverti.EDINrCommandeClient = documentConnecteur.NumeroDocumentExterne;
                    }
                }
                else if (clientLiv != null && documentConverti.TiersLivreId.IsEqual(clientLiv.Id))
                {
                    if (clientLiv.InfosEDI != null && clientLiv.InfosEDI.DematerialisationFactures)
                    {
                        documentConverti.EDIDtAvisExpedition = documentConnecteur.DateDocumentExterne;
                        documentConverti.EDIDtCommandeClient = documentConnecteur.DateDocumentExterne;
                        documentConverti.EDIGLNCommandeClient = clientLiv.InfosEDI.GLNCommande;
                        documentConverti.EDINrCommandeClient = documentConnecteur.NumeroDocumentExterne;
                    }
                }
            }

            documentConverti.Dt = documentConnecteur.DateDocumentExterne;
            // Freight defaults to 0 here; the billing-type step below may overwrite it.
            documentConverti.MontantPort = documentConnecteur.FraisPort.HasValue ? documentConnecteur.FraisPort.Value : 0;
            documentConverti.ModeFraisPort = documentConnecteur.ModeFraisPort;
            RenseignerInfosFonctionTypeFacturationDocument(documentConnecteur, client, documentConverti);

            RenseignerMontantRemiseDocument(connecteur, documentConnecteur, documentConverti);

            documentConverti.SituationTVA = documentConnecteur.SituationTVA;
            if (client != null)
            {
                // Set again after the address step, which already sets the same id when a client
                // exists.
                documentConverti.TiersId = client.Id;
            }

            brDocument.Merge(RenseignerTransporteurDocument(connecteur, listeTransporteur, documentConnecteur, documentConverti));
            // The value is set after merging, so the document is returned even when the
            // transporter step adds a warning.
            brDocument.Value = documentConverti;

            return brDocument;
        }

        /// <summary>
        /// Renseigne les champs de type facturation et montant pied et frais de port si le connecteur de document a rentré les informations
        /// </summary>
        /// <param name="documentConnecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="client">Le client qui participe a ce document</param>
        /// <param name="document">Le document sur lequel on va venir écrire les informations</param>
        private static void RenseignerInfosFonctionTypeFacturationDocument(DocumentConnecteur documentConnecteur, ClientListe client, Document document)
        {
            // With no billing type in the file, the client's type decides: HT clients get "H",
            // every other case including no client gets "T".
            if (documentConnecteur.TypeFacturation.IsNullOrEmpty())
            {
                if (client != null && client.InfosFacturation != null && client.InfosFacturation.TypeFacturation == TiersCst.TypeFacturationEnum.Ht)
                {
                    document.TypeFacturation = "H";
                    document.MontantHT = documentConnecteur.MontantHTDocument;
                    document.MontantTTC = documentConnecteur.MontantDocument;

                    // Freight is only overwritten when the HT freight has a value; in the "T"
                    // branch that check still guards but the TTC freight is the one copied.
                    if (documentConnecteur.FraisPortHT.HasValue)
                    {
                        document.MontantPort = documentConnecteur.FraisPortHT.Value;
                    }
                }
                else
                {
                    document.TypeFacturation = "T";
                    document.MontantTTC = documentConnecteur.MontantDocument;

                    if (documentConnecteur.FraisPortHT.HasValue)
                    {
                        document.MontantPort = documentConnecteur.FraisPort.Value;
                    }
                }
            }
            else
            {
                document.TypeFacturation = documentConnecteur.TypeFacturation;

                // With a type from the file, the single document amount goes to HT for "H" (any
                // case) and to TTC for any other value.
                if (string.Equals(document.TypeFacturation, "H", StringComparison.OrdinalIgnoreCase))
                {
                    document.MontantHT = documentConnecteur.MontantDocument;
                }
                else
                {
                    document.MontantTTC = documentConnecteur.MontantDocument;
                }
            }
        }

        /// <summary>
        /// Contrôle si le type facturation du document passé en argument
        /// </summary>
        /// <param name="connecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="documentConnecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="document">Le document sur lequel on va venir écrire les informations</param>
        private static void RenseignerMontantRemiseDocument(Connecteur connecteur, DocumentConnecteur documentConnecteur, Document document)
        {
            // Only the Consult connector uses the HT discount for "H" documents; other connectors
            // always take the plain discount, whatever the billing type.
            if (connecteur.TypeConnecteur == TypeConnecteurEnum.Consult)
            {
                if (string.Equals(document.TypeFacturation, "H", StringComparison.OrdinalIgnoreCase))
                {
                    if (documentConnecteur.RistournePiedHT.HasValue)
                    {
                        document.MontantRemise = documentConnecteur.RistournePiedHT.Value;
                    }
                }
                else
                {
                    if (documentConnecteur.RistournePied.HasValue)
                    {
                        document.MontantRemise = documentConnecteur.RistournePied.Value;
                    }
                }
            }
            else
            {
                if (documentConnecteur.RistournePied.HasValue)
                {
                    document.MontantRemise = documentConnecteur.RistournePied.Value;
                }
            }
        }

        /// <summary>
        /// Renseigne le transporteur du documents
        /// </summary>
        /// <param name="connecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="listeTransporteur">La liste des transporteurs dont le document peut être rélié</param>
        /// <param name="documentConnecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="document">Le document sur lequel on va venir écrire les informations</param>
        /// <returns>un businessresult contenant les violations si transporteur non existant dans gamma</returns>
        private static BusinessResult RenseignerTransporteurDocument(Connecteur connecteur, IEnumerable<Transporteur> listeTransporteur, DocumentConnecteur documentConnecteur, Document document)
        {
            BusinessResult brDocument = new BusinessResult();
            // An empty transporter code, or any Consult connector, always gets the connector's
            // default transporter.
            if (string.IsNullOrEmpty(documentConnecteur.Transporteur) || connecteur.TypeConnecteur == TypeConnecteurEnum.Consult)
            {
                document.TransporteurId = connecteur.ParamReceptionDocuments.TransporteurId;
            }
            else
            {
                Transporteur transporteur = listeTransporteur.FirstOrDefault(x => string.Equals(x.Code, documentConnecteur.Transporteur, StringComparison.OrdinalIgnoreCase));

                if (transporteur != null)
                {
                    document.TransporteurId = transporteur.Id;
                }
                else
                {
                    document.TransporteurId = connecteur.ParamReceptionDocuments.TransporteurId;
                    brDocument.AddWarning(BusinessErrorKindsGestionCom.Connecteur.TransporteurAbsentOuInvalide, BusinessErrorResGestionCom.Connecteur.TransporteurAbsentOuInvalide);
                }
            }

            return brDocument;
        }

        /// <summary>
        /// Remplir les adresses d'un document avec les informations connecteurs si précisés, et à défaut les coordonnées des clients
        /// </summary>
        /// <param name="connecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="documentConnecteur">Le document dont on va venir lire si les informations ont été rentré</param>
        /// <param name="client">Le client qui participe a ce document</param>
        /// <param name="clientLiv">Le client livré lié a ce document</param>
        /// <param name="document">Le document sur lequel on va venir écrire les informations</param>
        /// <param name="listeTitres">Liste des titres du client</param>
        internal static void ConvertirAdresseDocumentConnecteurEnAdresseDocument(Connecteur connecteur, DocumentConnecteur documentConnecteur, ClientListe client, ClientListe clientLiv, Document document, IEnumerable<Lanlavik.CFGIP.General.Parametres.Tiers.Titre> listeTitres)
        {
            AdressePostale adresseFacturation = new AdressePostale();
            AdressePostale adresseLivraison = new AdressePostale();
            // Precondition: client is not null; callers only invoke this when a client was found.
            Guid tiersId = client.Id;

            adresseFacturation.Nom = client.Nom;
            adresseFacturation.Prenom = client.Prenom;
            adresseFacturation.Titre = RecupererCodeTitreDepuisId(client.TitreId, listeTitres);
            // The file's billing address is used only when street, town, postal code and country
            // are all filled; one empty field makes the whole address come from the client.
            if (string.IsNullOrEmpty(documentConnecteur.AdresseFacturation) || string.IsNullOrEmpty(documentConnecteur.CommuneFacturation) || string.IsNullOrEmpty(documentConnecteur.CPFacturation) || string.IsNullOrEmpty(documentConnecteur.PaysFacturation))
            {
                adresseFacturation.Libelle = client.Adresse;
                adresseFacturation.Ville = client.Commune;
                adresseFacturation.CodePostal = client.CodePostal;
                adresseFacturation.Pays = client.Pays;
                adresseFacturation.Telephone1 = client.Tel1;
            }
            else
            {
                adresseFacturation.Libelle = documentConnecteur.AdresseFacturation;
                adresseFacturation.Ville = documentConnecteur.CommuneFacturation;
                adresseFacturation.CodePostal = documentConnecteur.CPFacturation;
                adresseFacturation.Pays = documentConnecteur.PaysFacturation;
                adresseFacturation.Telephone1 = documentConnecteur.Telephone1;
            }

            document.AdresseLivraison = new AdressePostale();
            Guid tiersLivreId = Guid.Empty;
            if (clientLiv != null)
            {
                tiersLivreId = clientLiv.Id;
                adresseLivraison.Nom = clientLiv.Nom;
                adresseLivraison.Prenom = clientLiv.Prenom;
                adresseLivraison.Titre = RecupererCodeTitreDepuisId(clientLiv.TitreId, listeTitres);
                // Delivery uses the file address only with all four parts filled, as for billing.
                if (!string.IsNullOrEmpty(documentConnecteur.AdresseLivraison) && !string.IsNullOrEmpty(documentConnecteur.CommuneLivraison) && !string.IsNullOrEmpty(documentConnecteur.CPLivraison) && !string.IsNullOrEmpty(documentConnecteur.PaysLivraison))
                {
                    adresseLivraison.Libelle = documentConnecteur.AdresseLivraison;
                    adresseLivraison.Ville = documentConnecteur.CommuneLivraison;
                    adresseLivraison.CodePostal = documentConnecteur.CPLivraison;
                    adresseLivraison.Pays = documentConnecteur.PaysLivraison;
                    adresseLivraison.Telephone1 = documentConnecteur.Telephone1;
                }
                else
                {
                    adresseLivraison.Libelle = clientLiv.Adresse;
                    adresseLivraison.Ville = clientLiv.Commune;
                    adresseLivraison.CodePostal = clientLiv.CodePostal;
                    adresseLivraison.Pays = clientLiv.Pays;
                    adresseLivraison.Telephone1 = clientLiv.Tel1;
                }
            }
            else
            {
                // Without a delivered client, the billing client is delivered, using its default
                // delivery coordinates when it has them.
                tiersLivreId = client.Id;
                if (client.CoordonneesLivraisonDefaut != null)
                {
                    adresseLivraison.Nom = client.CoordonneesLivraisonDefaut.Nom;
                    adresseLivraison.Prenom = client.CoordonneesLivraisonDefaut.Prenom;
                    adresseLivraison.Libelle = client.CoordonneesLivraisonDefaut.Adresse;
                    adresseLivraison.Ville = client.CoordonneesLivraisonDefaut.Commune;
                    adresseLivraison.CodePostal = client.CoordonneesLivraisonDefaut.CodePostal;
                    adresseLivraison.Pays = client.CoordonneesLivraisonDefaut.Pays;
                    adresseLivraison.Telephone1 = client.CoordonneesLivraisonDefaut.TelFixe;
                    adresseLivraison.Titre = RecupererCodeTitreDepuisId(client.CoordonneesLivraisonDefaut.TitreId, listeTitres);
                }
                else
                {
                    adresseLivraison.Nom = client.Nom;
                    adresseLivraison.Prenom = client.Prenom;
                    adresseLivraison.Libelle = client.Adresse;
                    adresseLivraison.Ville = client.Commune;
                    adresseLivraison.CodePostal = client.CodePostal;
                    adresseLivraison.Pays = client.Pays;
                    adresseLivraison.Telephone1 = client.Tel1;
                    adresseLivraison.Titre = RecupererCodeTitreDepuisId(client.TitreId, listeTitres);
                }
            }

            if (!string.IsNullOrEmpty(documentConnecteur.NomClientFacturation) || !string.IsNullOrEmpty(documentConnecteur.PrenomClientFacturation))
            {
                adresseFacturation.Nom = documentConnecteur.NomClientFacturation;
                adresseFacturation.Prenom = documentConnecteur.PrenomClientFacturation;
            }
            ////Remplir les informations du nom et prenom du tiers livré sur le document pendant l'import
            if (!string.IsNullOrEmpty(documentConnecteur.NomClientLivraison) || !string.IsNullOrEmpty(documentConnecteur.PrenomClientLivraison))
            {
                adresseLivraison.Nom = documentConnecteur.NomClientLivraison;
                adresseLivraison.Prenom = documentConnecteur.PrenomClientLivraison;
            }

            document.TiersId = tiersId;
            document.TiersLivreId = tiersLivreId;

            ////inversement des adresses de livraison et facturation si l'utilisateur a demandé d'idem la de l'adresse de facturation vers l'adresse de livraison
            if (connecteur.ParamReceptionDocuments.TypeDocumentGenere == DocumentCst.TypeDocumentEnum.Despacho)
            {
                document.AdresseFacturation = adresseFacturation;
                document.AdresseLivraison = adresseLivraison;
            }
            else
            {
                document.AdresseFacturation = adresseLivraison;
                document.AdresseLivraison = adresseFacturation;
            }
        }

        /// <summary>
        /// Retrouve le code du titre a partir d'un titreid envoyé
        /// </summary>
        /// <param name="titreId">En paramêtre nullable pour eviter de faire un gros if plus tard si titreId a une valeur null ou Guid.Empty</param>
        /// <param name="listeTitres">Liste des titres de l'entreprise</param>
        /// <returns>Le code du titre envoyé</returns>
        private static string RecupererCodeTitreDepuisId(Guid? titreId, IEnumerable<Lanlavik.CFGIP.General.Parametres.Tiers.Titre> listeTitres)
        {
            // Null, Guid.Empty or an id absent from the list all return null.
            string codeTitre = null;
            if (!titreId.IsNullOrEmpty())
            {
                Lanlavik.CFGIP.General.Parametres.Tiers.Titre titre = listeTitres.FirstOrDefault(x => x.Id.IsEqual(titreId));
                if (titre != null)
                {
                    codeTitre = titre.Code;
                }
            }

            return codeTitre;
        }

        /// <summary>
        /// Converti un document détail d'un connecteur en document détail de gamma
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="detailDocumentConnecteur">Le détail document connecteur a convertir en document détail</param>
        /// <param name="typeFacturation">Information document permettant de récupéré la valeur du montant et du montant HT de ligne de document</param>
        /// <param name="client">Le client associé au document</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <returns>Un détail document converti</returns>
        private static BusinessResult<DocDetail> ConvertirDetailDocumentConnecteurEnDocDetail(Connecteur connecteur, DetailDocumentConnecteur detailDocumentConnecteur, string typeFacturation, ClientListe client, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur)
        {
            var brDocDetail = new BusinessResult<DocDetail>();
            brDocDetail.Value = new DocDetail();
            // A fresh id per detail links it back to its connector detail line.
            brDocDetail.Value.Id = Guid.NewGuid(); //// utilisé pour le mapping detaildocconnecteur avec document detail

            Depot depot = fournisseurDonneesDocumentConnecteur.ListeDepot.FirstOrDefault(x => string.Equals(x.Code, detailDocumentConnecteur.DepotLigne, StringComparison.OrdinalIgnoreCase));
            // Depot is resolved before the warning check: line depot, else client billing depot,
            // else connector default depot.
            RenseignerDepotLigneDocument(connecteur, client, brDocDetail, depot);
            // An unknown line depot only warns; an empty one is silently replaced by the fallback.
            if (depot == null && !string.IsNullOrEmpty(detailDocumentConnecteur.DepotLigne))
            {
                brDocDetail.AddWarning(BusinessErrorKindsGestionCom.Connecteur.DepotInexistant, BusinessErrorResGestionCom.Connecteur.DepotInexistant);
            }

            brDocDetail.Value.CompteVente = detailDocumentConnecteur.CompteVente;
            brDocDetail.Value.GTIN = detailDocumentConnecteur.GTIN;
            // QuantiteUnitaire is cast to double; decimal precision beyond double is lost.
            brDocDetail.Value.QuantiteUnitaire = (double)detailDocumentConnecteur.QuantiteUnitaire;
            brDocDetail.Value.UniteVenteCode = detailDocumentConnecteur.Unite;
            brDocDetail.Value.Volume = detailDocumentConnecteur.Volume;
            brDocDetail.Value.DLC = detailDocumentConnecteur.DLC;
            brDocDetail.Value.DLUO = detailDocumentConnecteur.DLUO;
            brDocDetail.Value.LibelleLong = detailDocumentConnecteur.DesignationArticle;
            brDocDetail.Value.Produit = new StockProduit();
            brDocDetail.Value.PoidsBrut = detailDocumentConnecteur.PoidsBrut;
            brDocDetail.Value.PoidsNet = detailDocumentConnecteur.PoidsNet;

            if (detailDocumentConnecteur.Quantite != null)
            {
                brDocDetail.Value.Quantite = (double?)detailDocumentConnecteur.Quantite;
            }

            if (detailDocumentConnecteur.Quantite2 != null)
            {
                brDocDetail.Value.Quantite2 = (double?)detailDocumentConnecteur.Quantite2;
            }

            if (detailDocumentConnecteur.QuantiteParColis != null)
            {
                brDocDetail.Value.QtParColis = (double?)detailDocumentConnecteur.QuantiteParColis;
            }

            if (detailDocumentConnecteur.Surface != null)
            {
                brDocDetail.Value.Surface = (double?)detailDocumentConnecteur.Surface;
            }

            brDocDetail.Value.Tare = detailDocumentConnecteur.Tare;

            CorrespondanceProduitConnecteur correspondanceProduit;
            // A declinaison code other than the "no declinaison" marker requires a mapping on both
            // article and declinaison codes; otherwise only the article code is matched. No match
            // is an error.
            if (!EnumerableHelper.IsNullOrEmpty(detailDocumentConnecteur.CodeDeclinaison) && !string.Equals(detailDocumentConnecteur.CodeDeclinaison, ConnecteurCst.CodeDeclinaisonArticle.ArticleNonDeclinaison, StringComparison.OrdinalIgnoreCase))
            {
                correspondanceProduit = fournisseurDonneesDocumentConnecteur.ListeCorrespondanceProduitConnecteur.FirstOrDefault(x => string.Equals(x.CodeArticleExterne, detailDocumentConnecteur.CodeArticle, StringComparison.OrdinalIgnoreCase) && string.Equals(x.CodeDeclinaisonArticleExterne, detailDocumentConnecteur.CodeDeclinaison, StringComparison.OrdinalIgnoreCase));
                if (correspondanceProduit != null)
                {
                    brDocDetail.Value.Produit.Id = correspondanceProduit.ProduitId;
                }
                else
                {
                    brDocDetail.AddError(BusinessErrorKindsGestionCom.Connecteur.ArticleSansCorrespondance, BusinessErrorResGestionCom.Connecteur.ArticleSansCorrespondance, detailDocumentConnecteur.CodeArticle);
                }
            }
            else
            {
                correspondanceProduit = fournisseurDonneesDocumentConnecteur.ListeCorrespondanceProduitConnecteur.FirstOrDefault(x => string.Equals(x.CodeArticleExterne, detailDocumentConnecteur.CodeArticle, StringComparison.OrdinalIgnoreCase));
                if (correspondanceProduit != null)
                {
                    brDocDetail.Value.Produit.Id = correspondanceProduit.ProduitId;
                }
                else
                {
                    brDocDetail.AddError(BusinessErrorKindsGestionCom.Connecteur.ArticleSansCorrespondance, BusinessErrorResGestionCom.Connecteur.ArticleSansCorrespondance, detailDocumentConnecteur.CodeArticle);
                }
            }

            // These steps read Produit.Id set above, so they must run after the article mapping.
            RenseignerInformationsLigneDocumentAvecArticle(connecteur, detailDocumentConnecteur, fournisseurDonneesDocumentConnecteur, brDocDetail);
            RenseignerInformationConditionnementLigneDocument(detailDocumentConnecteur, fournisseurDonneesDocumentConnecteur, brDocDetail);
            RenseignerInformationEmballageLigneDocument(detailDocumentConnecteur, fournisseurDonneesDocumentConnecteur, brDocDetail);
            RenseignerInfosFonctionTypeFacturationDocumentLigne(connecteur, detailDocumentConnecteur, typeFacturation, brDocDetail);

            brDocDetail.Value.Duree = detailDocumentConnecteur.Duree.HasValue ? ((double?)detailDocumentConnecteur.Duree.Value) : null;
            if (detailDocumentConnecteur.NbColis != null)
            {
                // decimal.ToInt32 truncates toward zero, so 2.7 packages become 2; values outside
                // the int range throw OverflowException.
                brDocDetail.Value.NbColis = decimal.ToInt32((decimal)detailDocumentConnecteur.NbColis);
            }

            // A missing discount becomes 0 percent.
            brDocDetail.Value.PourcentageRemise = detailDocumentConnecteur.Remise == null ? 0 : (double)detailDocumentConnecteur.Remise;
            brDocDetail.Value.Activite = detailDocumentConnecteur.Activite;
            brDocDetail.Value.Decoupe = detailDocumentConnecteur.Decoupe;

            return brDocDetail;
        }

        /// <summary>
        /// Renseigne les informations d'un document detail ou les donnees de l'article sont utilisés
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="detailDocumentConnecteur">Le détail document connecteur a convertir en document détail</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <param name="brDocDetail">Le businessresult sur lequel on va ajouter les informations du document detail</param>
        private static void RenseignerInformationsLigneDocumentAvecArticle(Connecteur connecteur, DetailDocumentConnecteur detailDocumentConnecteur, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur, BusinessResult<DocDetail> brDocDetail)
        {
            // Without an article for the mapped product, VAT and lot stay unset.
            var article = fournisseurDonneesDocumentConnecteur.ListeArticle.FirstOrDefault(x => x.ProduitId.IsEqual(brDocDetail.Value.Produit.Id));
            if (article != null)
            {
                // Composed-package articles keep no line VAT code or rate from the file.
                if (!string.Equals(article.TypeArticle, Lanlavik.GC.GestionCom.Produits.ProduitBaseRules.DonnerTypeArticleSuivantTypeProduit(Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.COLIS_COMPOSE), StringComparison.OrdinalIgnoreCase))
                {
                    brDocDetail.Value.TVA = detailDocumentConnecteur.CodeTVA;
                    brDocDetail.Value.TauxTVA = (double)detailDocumentConnecteur.TauxTVA;
                }

                // Outside Despacho, a mandatory-lot article with no lot in the file takes the
                // article's default lot, or errors if it has none; a lot given in the file must
                // exist in the lot list.
                if (connecteur.ParamReceptionDocuments.TypeDocumentGenere != DocumentCst.TypeDocumentEnum.Despacho && EnumerableHelper.IsEmpty(detailDocumentConnecteur.NumeroLot) && article.LotObligatoire)
                {
                    if (!article.LotId.IsNullOrEmpty())
                    {
                        brDocDetail.Value.Produit.LotId = article.LotId;
                    }
                    else
                    {
                        brDocDetail.AddError(BusinessErrorKindsGestionCom.Connecteur.LotObligatoire, BusinessErrorResGestionCom.Connecteur.LotObligatoire, detailDocumentConnecteur.CodeArticle);
                    }
                }
                else if (EnumerableHelper.IsNotNullOrEmpty(detailDocumentConnecteur.NumeroLot))
                {
                    Lot lot = fournisseurDonneesDocumentConnecteur.ListeLot.FirstOrDefault(x => string.Equals(x.NrLot, detailDocumentConnecteur.NumeroLot, StringComparison.OrdinalIgnoreCase));
                    if (lot != null)
                    {
                        brDocDetail.Value.Produit.LotId = lot.Id;
                    }
                    else
                    {
                        brDocDetail.AddError(BusinessErrorKindsGestionCom.Connecteur.LotInexistant, BusinessErrorResGestionCom.Connecteur.LotInexistant, detailDocumentConnecteur.NumeroLot);
                    }
                }
            }
        }

        /// <summary>
        /// Renseigne les informations du conditionnement d'un document detail
        /// </summary>
        /// <param name="detailDocumentConnecteur">Le détail document connecteur a convertir en document détail</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <param name="brDocDetail">Le businessresult sur lequel on va ajouter les informations du conditionnement</param>
        private static void RenseignerInformationConditionnementLigneDocument(DetailDocumentConnecteur detailDocumentConnecteur, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur, BusinessResult<DocDetail> brDocDetail)
        {
            Conditionnement cond = fournisseurDonneesDocumentConnecteur.ListeConditionnement.FirstOrDefault(x => string.Equals(x.Code, detailDocumentConnecteur.Conditionnement, StringComparison.OrdinalIgnoreCase));
            // An unknown conditioning or packaging code only warns; an empty code is ignored.
            if (cond != null)
            {
                brDocDetail.Value.Produit.CondiId = cond.Id;
            }
            else if (!string.IsNullOrEmpty(detailDocumentConnecteur.Conditionnement))
            {
                brDocDetail.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ConditionnementInexistant, BusinessErrorResGestionCom.Connecteur.ConditionnementInexistant, detailDocumentConnecteur.Conditionnement);
            }
        }

        /// <summary>
        /// Renseigne les informations d'un emballage dans un document detail
        /// </summary>
        /// <param name="detailDocumentConnecteur">Le détail document connecteur a convertir en document détail</param>
        /// <param name="fournisseurDonneesDocumentConnecteur">Données utilisées pour convertir [Paramètres Consult.EDI, table de correspondance tiers, clients documents, liste clients, liste articles, modereglements, titres, transporteurs, depots, declinaisons]</param>
        /// <param name="brDocDetail">Le businessresult sur lequel on va ajouter les informations du emballage</param>
        private static void RenseignerInformationEmballageLigneDocument(DetailDocumentConnecteur detailDocumentConnecteur, FournisseurDonneesDocumentConnecteur fournisseurDonneesDocumentConnecteur, BusinessResult<DocDetail> brDocDetail)
        {
            Emballage embal = fournisseurDonneesDocumentConnecteur.ListeEmballage.FirstOrDefault(x => string.Equals(x.Code, detailDocumentConnecteur.Emballage, StringComparison.OrdinalIgnoreCase));
            if (embal != null)
            {
                brDocDetail.Value.EmballageId = embal.Id;
            }
            else if (!string.IsNullOrEmpty(detailDocumentConnecteur.Emballage))
            {
                brDocDetail.AddWarning(BusinessErrorKindsGestionCom.Connecteur.EmballageInexistant, BusinessErrorResGestionCom.Connecteur.EmballageInexistant, detailDocumentConnecteur.Emballage);
            }
        }

        /// <summary>
        /// On rentre les informations des montants TTC et HT selon le type de facturation du document sur le document detail
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="detailDocumentConnecteur">Le détail document connecteur a convertir en document détail</param>
        /// <param name="typeFacturation">Le type facturation prouveniend du document</param>
        /// <param name="brDocDetail">Le businessresult ou les diuferentes information document detail devrais etre renseigné</param>
        private static void RenseignerInfosFonctionTypeFacturationDocumentLigne(Connecteur connecteur, DetailDocumentConnecteur detailDocumentConnecteur, string typeFacturation, BusinessResult<DocDetail> brDocDetail)
        {
            // Consult connectors read the separate HT amount and price for "H" documents; other
            // connectors put the single amount and price in HT or TTC by billing type.
            if (connecteur.TypeConnecteur == TypeConnecteurEnum.Consult)
            {
                if (string.Equals(typeFacturation, "H", StringComparison.OrdinalIgnoreCase))
                {
                    brDocDetail.Value.MontantHT = detailDocumentConnecteur.MontantHT;
                    brDocDetail.Value.PrixUnitaireHT = detailDocumentConnecteur.PUArticleHT;
                }
                else
                {
                    brDocDetail.Value.MontantTTC = detailDocumentConnecteur.Montant;
                    brDocDetail.Value.PrixUnitaireTTC = detailDocumentConnecteur.PUArticle;
                }
            }
            else
            {
                if (string.Equals(typeFacturation, "H", StringComparison.OrdinalIgnoreCase))
                {
                    brDocDetail.Value.MontantHT = detailDocumentConnecteur.Montant;
                    brDocDetail.Value.PrixUnitaireHT = detailDocumentConnecteur.PUArticle;
                }
                else
                {
                    brDocDetail.Value.MontantTTC = detailDocumentConnecteur.Montant;
                    brDocDetail.Value.PrixUnitaireTTC = detailDocumentConnecteur.PUArticle;
                }
            }
        }

        /// <summary>
        /// Renseigne le depot de la ligne sur le document detail
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="client">Le client participant au document</param>
        /// <param name="brDocDetail">Le businessresult ou le depot devrait etre renseigné</param>
        /// <param name="depot">Le depot si il a ete retrouvé</param>
        private static void RenseignerDepotLigneDocument(Connecteur connecteur, ClientListe client, BusinessResult<DocDetail> brDocDetail, Depot depot)
        {
            if (depot != null)
            {
                brDocDetail.Value.DepotId = depot.Id;
            }
            else if (client != null && !client.InfosFacturation.DepotId.IsNullOrEmpty())
            {
                brDocDetail.Value.DepotId = client.InfosFacturation.DepotId;
            }
            else if (connecteur.ParamReceptionDocuments != null)
            {
                brDocDetail.Value.DepotId = connecteur.ParamReceptionDocuments.DepotAffecteId;
            }
        }

        /// <summary>
        /// Methode convertissant une liste d'articlelié a des correspondance produits entre gamma et le connecteur
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="listeReceptionArticleConnecteur">La liste d'articleconnecteur a convertir en corrspondance produit</param>
        /// <returns>Une liste de correspondance produit connecteur obtenu suite a la conversion</returns>
        public static BusinessResult<List<CorrespondanceProduitConnecteur>> ConvertirListeReceptionArticleConnecteurEnListeCorrespondanceProduitConnecteur(Connecteur connecteur, IEnumerable<ReceptionArticleConnecteur> listeReceptionArticleConnecteur)
        {
            Requires.NotNull(listeReceptionArticleConnecteur, "listeReceptionArticleConnecteur");

            var brListeNouvelleCorrespondanceProduit = new BusinessResult<List<CorrespondanceProduitConnecteur>>();
            brListeNouvelleCorrespondanceProduit.Value = new List<CorrespondanceProduitConnecteur>();

            foreach (var receptionArticle in listeReceptionArticleConnecteur)
            {
                // Only articles the user linked to a product, through ProduitKey, become mappings;
                // the others are dropped.
                if (receptionArticle.ProduitKey != null)
                {
                    brListeNouvelleCorrespondanceProduit.Value.Add(ConvertirReceptionArticleConnecteurEnCorrespondanceProduitConnecteur(connecteur, receptionArticle));
                }
            }

            return brListeNouvelleCorrespondanceProduit;
        }

        /// <summary>
        /// Methode convertissant un article lié a des correspondance produits entre gamma et le connecteur
        /// </summary>
        /// <param name="connecteur">Le connecteur associé au document</param>
        /// <param name="receptionArticleConnecteur">L'articleconnecteur a convertir en correspondance produit</param>
        /// <returns>Un reception article connecteur ou enregistré par le l'article delié du connecteur</returns>
        public static CorrespondanceProduitConnecteur ConvertirReceptionArticleConnecteurEnCorrespondanceProduitConnecteur(Connecteur connecteur, ReceptionArticleConnecteur receptionArticleConnecteur)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(receptionArticleConnecteur, "receptionArticleConnecteur");

            CorrespondanceProduitConnecteur correspondanceProduitConnecteur = new CorrespondanceProduitConnecteur();
            correspondanceProduitConnecteur.CodeArticleExterne = receptionArticleConnecteur.CodeArticleExterne;
            correspondanceProduitConnecteur.CodeConnecteur = connecteur.Code;
            correspondanceProduitConnecteur.CodeDeclinaisonArticleExterne = receptionArticleConnecteur.CodeDeclinaisonArticleExterne;
            correspondanceProduitConnecteur.ConnecteurId = connecteur.Id;
            // ProduitKey must hold a Guid under "Id"; another type or a missing key throws.
            correspondanceProduitConnecteur.ProduitId = (Guid)receptionArticleConnecteur.ProduitKey["Id"];

            return correspondanceProduitConnecteur;
        }

        /// <summary>
        /// Methode retournant la liste des nouveaux documents a enregistré
        /// </summary>
        /// <param name="couplesNrDocCodeTiersExterne">Liste des couple codefournisseur-numerocommande retrouvé dans les historiques réceptions connecteurs pour savoir si le document a déja été enregistré dans gamma par le document pour les codes tiers retrouvés</param>
        /// <param name="listeHistoriqueReceptionConnecteur">Historique des réception connecteur pour un connecteur</param>
        /// <returns>Une liste des documents a enregistrer pour récupérer les informations manquantes comme le tiers ou le depot avec l'aide des informations de documents déjà enregistrer</returns>
        public static List<DocumentConnecteur> TrierListeNouveauxDocumentsAIntegrer(List<Tuple<string, string>> couplesNrDocCodeTiersExterne, List<HistoriqueReceptionConnecteur> listeHistoriqueReceptionConnecteur)
        {
            Requires.NotNull(couplesNrDocCodeTiersExterne, "couplesNrDocCodeTiersExterne");
            var listeDocumentConnecteur = new List<DocumentConnecteur>();
            if (!EnumerableHelper.IsNullOrEmpty(couplesNrDocCodeTiersExterne))
            {
                foreach (Tuple<string, string> coupleNrDocCodeTiersExterne in couplesNrDocCodeTiersExterne)
                {
                    // A document counts as already integrated only when a history entry matches
                    // number and tiers code (case-insensitive) and has a document id; entries
                    // without one are integrated again.
                    var docHistorique = listeHistoriqueReceptionConnecteur.FirstOrDefault(x => string.Equals(x.NrDocumentExterne, coupleNrDocCodeTiersExterne.Item1, StringComparison.OrdinalIgnoreCase) && string.Equals(x.CodeTiersExterne, coupleNrDocCodeTiersExterne.Item2, StringComparison.OrdinalIgnoreCase) && !x.DocumentId.IsNullOrEmpty());

                    if (docHistorique == null)
                    {
                        // Returned documents carry only number and client code; the rest is filled
                        // later.
                        listeDocumentConnecteur.Add(new DocumentConnecteur()
                        {
                            NumeroDocumentExterne = coupleNrDocCodeTiersExterne.Item1,
                            CodeClient = coupleNrDocCodeTiersExterne.Item2
                        });
                    }
                }
            }

            return listeDocumentConnecteur;
        }
    }
}
