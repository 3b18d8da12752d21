/*
 * Checks a DCA document against common rules for required data, then removes the fields that the
 * selected scenario does not carry. Derived classes add their own checks and cleanup through two
 * abstract hooks. ValiderDca checks each section with the DCA's TypeScenario. It collects every
 * violation in the shared BusinessResult rather than stopping at the first. Validation also writes
 * defaults into the DCA: an export flag on the delivery and a container indicator on the
 * transport. The subclass check runs only while the result is still successful, and the scenario
 * and product cleanup runs only after that.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Concerto.Tech;

#endregion

namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// The class has no fields, so each call works only on the DCA and the result passed in; the
    /// section checks are virtual so a subclass can replace one of them.
    /// </summary>
    internal abstract class DcaConcertoRules
    {
        #region Méthodes

        /// <summary>
        /// Hook for checks specific to one kind of DCA; ValiderDca calls it only when br.IsSuccess
        /// still holds after every common section check.
        /// </summary>
        protected abstract void ValiderDcaInternal(DcaConcerto dca, BusinessResult br);

        /// <summary>
        /// Hook for subclass cleanup. It is called from SupprimerDonneesNonRequises after the
        /// shared clearing of sender, recipient, delivery and transport data and before the
        /// articles are cleaned, so it sees those sections already trimmed.
        /// </summary>
        protected abstract void SupprimerDonneesNonRequisesInternal(DcaConcerto dca, BusinessResult br);

        #region Publiques

        /// <summary>
        /// A null mandatory section adds one generic error, and its detailed check is skipped
        /// because the detail methods read the section without a null test. Every section is
        /// checked whatever happened before, so one call reports all the problems found.
        /// </summary>
        public void ValiderDca(DcaConcerto dca, BusinessResult br)
        {
            if (dca.Expediteur == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error,
                    "Les informations concernant l'expéditeur sont obligatoires");
            else
                ValiderExpediteur(dca.Expediteur, dca.TypeScenario, br);

            if (dca.DestinataireFinal == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error,
                    "Les informations concernant le destinataire sont obligatoires");
            else
                ValiderDestinataire(dca.DestinataireFinal, dca.TypeScenario, br);

            if (dca.Facture == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, 
                    "Les informations concernant la facturation sont obligatoires");
            else
                ValiderFacture(dca.Facture, dca.TypeScenario, br);

            // Delivery is optional: a null Livraison adds no violation, and a present one only
            // gets its export flag set for the Export scenario.
            if (dca.Livraison != null)
                ValiderLivraison(dca.Livraison, dca.TypeScenario, br);

            if (dca.Transport == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error,
                    "Les informations concernant le transport sont obligatoires");
            else
                ValiderTransport(dca.Transport, dca.TypeScenario, br);

            if (dca.Circulation == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error,
                    "Les informations concernant la circulation sont obligatoires");
            else
                ValiderCirculation(dca.Circulation, dca.TypeScenario, br);

            // An empty list is treated like a null one, giving a single error and no per-article
            // checks.
            if (dca.ListeArticles == null || dca.ListeArticles.Count == 0)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error,
                    "Les informations concernant les articles sont obligatoires");
            else
                ValiderListeArticles(dca.ListeArticles, dca.TypeScenario, br);

            // validation propre au type de DCA
            if (br.IsSuccess)
                ValiderDcaInternal(dca, br);

            // suppression des données non requises pour le scénario sélectionné
            if (br.IsSuccess)
                SupprimerDonneesNonRequises(dca, br);
            
        }

        /// <summary>
        /// Clears, in place, data that the selected scenario does not send. Sender and transport
        /// organiser identifiers are cleared in every scenario, while recipient references and
        /// delivery details depend on the scenario. The loop over ListeArticles runs only on this
        /// path after ValiderDca, which reports a null or empty list first.
        /// </summary>
        private void SupprimerDonneesNonRequises(DcaConcerto dca, BusinessResult br)
        {
            // suppression des données inutiles
            if (dca.Expediteur != null)
            {
                // suppression du sous-entrepôt
                if (dca.Expediteur.ReferencesBnic != null)
                    dca.Expediteur.ReferencesBnic.SousEntrepot = null;
                // suppression du numéro de TVA et du SIRET
                if (dca.Expediteur.LieuExpedition != null)
                {
                    // The shipping place keeps the address and Bnic references that
                    // ValiderExpediteur checked; only its VAT and SIRET numbers are dropped.
                    dca.Expediteur.LieuExpedition.Tva = null;
                    dca.Expediteur.LieuExpedition.Siret = null;
                }
            }

            if (dca.DestinataireFinal != null)
            {
                // Example: with TypeScenario DAA the recipient's ReferencesBnic becomes null,
                // while with DMP it is kept as given.
                if (dca.TypeScenario != TypeScenarioConcertoEnum.DMP)
                    // suppression des références Bnic du destinataire, sauf dans le cas d'un scénario de mise à la consommation
                    dca.DestinataireFinal.ReferencesBnic = null;
                // The representative's references are cleared in every scenario, unlike the
                // recipient's own.
                if (dca.DestinataireFinal.RepresentantMandate != null)
                    // suppression des références Bnic du représentant
                    dca.DestinataireFinal.RepresentantMandate.ReferencesBnic = null;
            }

            // For the Export scenario every delivery field is kept, including the flag set by
            // ValiderLivraison; for any other scenario the export flag and the customs delivery
            // details listed below are cleared.
            if (dca.Livraison != null)
                if (!EstDcaExport(dca.TypeScenario))
                {
                    dca.Livraison.DateDepot = null;
                    dca.Livraison.Export = null;
                    dca.Livraison.IndicCirconstance = null;
                    dca.Livraison.LocalisationMarchandise = null;
                    dca.Livraison.Magasin = null;
                    dca.Livraison.NbColis = null;
                }

            // The organiser's identifiers are cleared in every scenario, leaving the organiser
            // type that ValiderTransport required.
            if (dca.Transport != null && dca.Transport.Organisateur != null)
            {
                dca.Transport.Organisateur.ReferencesBnic = null;
                dca.Transport.Organisateur.Siret = null;
                dca.Transport.Organisateur.NumeroAccise = null;
            }

            // Runs after the shared clearing of sender, recipient, delivery and transport, so data
            // a subclass sets on those sections here is kept. Article fields it sets may still be
            // cleared by the loop below.
            SupprimerDonneesNonRequisesInternal(dca, br);

            // Nettoyage des articles
            foreach (var article in dca.ListeArticles)
            {
                // Only Cognac and BRSVinicole articles are changed; Armagnac, BRSViti and any
                // other product type pass through untouched.
                switch (article.TypeProduit)
                {
                    case TypeProduitConcertoEnum.Cognac:
                        // A Cognac article keeps its alcohol total and line details but loses the
                        // whole wine-product block.
                        article.ProduitVinicole = null;
                        break;

                    case TypeProduitConcertoEnum.BRSVinicole:
                        // A BRSVinicole article loses its pure alcohol total and, on each line,
                        // the alcohol, quality, age account, growth area and vintage. Its
                        // wine-product block is kept with only some of its fields cleared.
                        article.TotalAlcool = null;
                        foreach (var ligne in article.LignesArticle)
                        {
                            ligne.AlcoolPur = null;
                            ligne.Qualite = null;
                            ligne.CompteAge = null;
                            ligne.Cru = null;
                            ligne.Millesime = null;
                        }
                        // The wine-product block may be absent; when present, its fields not
                        // listed here stay as given.
                        if (article.ProduitVinicole != null)
                        {
                            article.ProduitVinicole.Categorie = null;
                            article.ProduitVinicole.CodeZoneViti = null;
                            article.ProduitVinicole.ListeManipulations = null;
                            article.ProduitVinicole.PaysTiersOrigine = null;
                            article.ProduitVinicole.PaysTiersDestination = null;
                        }
                        break;
                }
            }
        }

        #endregion

        #region Validations spécifiques

        /// <summary>
        /// Valide la présence ou non d'un article par rapport à un scénario
        /// </summary>
        /// <param name="typeScenarioConcerto">Type du scénario</param>
        /// <param name="br">Résultat de la validation avec violations éventuelles</param>
        public static bool ValiderPresenceArticle(TypeScenarioConcertoEnum typeScenarioConcerto, TypeProduitConcertoEnum typeProduitConcerto, BusinessResult br)
        {
            // un DCA de mise à la consommation n'autorise pas le transport d'articles de type FMV
            if (typeScenarioConcerto == TypeScenarioConcertoEnum.DMP
                && typeProduitConcerto == TypeProduitConcertoEnum.FMV)
            {
                // DMP with FMV is the only pair refused. Every other scenario and product pair
                // returns true, for example DAA with FMV or DMP with Cognac. ValiderArticle turns
                // a false into the ArticleNonAutorise violation.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-article violations go to a separate result, which is merged into br only when it is
        /// not successful; the mix violation is added to br directly. The flags stay set across
        /// iterations. Example: for Cognac, Armagnac and then BRSViti, the mix violation is added
        /// on the second article and again on the third, two in all.
        /// </summary>
        protected virtual void ValiderListeArticles(List<ArticleConcerto> listeArticles, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // Cognac and BRSVinicole set the Cognac flag, Armagnac and BRSViti set the Armagnac
            // flag, and other product types set neither.
            bool bIsArmagnac = false;
            bool bIsCognac = false;
            var result = new BusinessResult();
            foreach (var article in listeArticles)
            {
                //Detecter si on a mélagne du cognac et de l'armagnac dans la même DCA
                if (article.TypeProduit == TypeProduitConcertoEnum.Cognac || article.TypeProduit == TypeProduitConcertoEnum.BRSVinicole)
                    bIsCognac = true;
                else if (article.TypeProduit == TypeProduitConcertoEnum.Armagnac || article.TypeProduit == TypeProduitConcertoEnum.BRSViti)
                    bIsArmagnac = true;

                if (bIsArmagnac & bIsCognac)
                {
                    br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.PresenceArticleCognacEtArmagnac, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Concerto.PresenceArticleCognacEtArmagnac);
                }
                // Every article is still validated after a mix is found, so all article errors are
                // reported in the same pass.
                ValiderArticle(article, typeScenario, result);
            }

            if (!result.IsSuccess)
                br.Merge(result);
        }

        /// <summary>
        /// An article refused for the scenario gets only the ArticleNonAutorise violation, with its
        /// commercial description and the scenario's data value as message arguments. Its product
        /// codes are checked only when the pair is allowed.
        /// </summary>
        protected virtual void ValiderArticle(ArticleConcerto article, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // vérification de la bonne association article/scénario
            if (!DcaConcertoRules.ValiderPresenceArticle(typeScenario, article.TypeProduit, br))
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ArticleNonAutorise, BusinessViolationLevel.Error, 
                    BusinessErrorResGestionCom.Concerto.ArticleNonAutorise, 
                    article.DescriptionCommerciale, typeScenario.GetDataValue());
            }
            else
            {
                // A code object whose Code is null or empty counts as missing, the same as having
                // no object at all.
                if (article.CodeProduit == null || String.IsNullOrEmpty(article.CodeProduit.Code))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La nomemclature du produit est obligatoire.");

                if (article.ProduitAccise == null || String.IsNullOrEmpty(article.ProduitAccise.Code))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le code produit accise est obligatoire.");
                    
            }
        }

        /// <summary>
        /// Checks the sender's identity, address, shipping place and customs office. The Bnic
        /// references need both a Societe and a non-empty code. ValiderAdresse accepts null, so
        /// each mandatory address is tested for null before being checked for completeness.
        /// </summary>
        protected virtual void ValiderExpediteur(ExpediteurConcerto expediteur, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // vérification des références Bnic de l'expéditeur (obligatoires)
            if (expediteur.ReferencesBnic == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Les références Bnic de l'expéditeur sont obligatoires");
                // vérification de la validité du ressortissant
            else if (expediteur.ReferencesBnic.Societe == null || String.IsNullOrEmpty(expediteur.ReferencesBnic.Societe.Code))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le code ressortissant Bnic de l'expéditeur est obligatoire");

            // vérification de la saisie du numéro d'accise (obligatoire)
            if (String.IsNullOrEmpty(expediteur.NumeroAccise))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le numéro d'accise de l'expéditeur est obligatoire");

            // vérification nom de l'expéditeur
            if (String.IsNullOrEmpty(expediteur.Nom))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le nom de l'expéditeur est obligatoire");

            // vérification de l'adresse expéditeur (obligatoire)
            if (expediteur.Adresse == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse de l'expéditeur est obligatoire");
            else
            {
                if (!ValiderAdresse(expediteur.Adresse))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse de l'expéditeur est incomplète");
            }

            // vérification du lieu d'expédition
            if (expediteur.LieuExpedition == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Les informations concernant le lieu d'expédition sont obligatoires");
            else
            {
                // The shipping place's address is optional and is checked only when present,
                // whereas its Bnic references are mandatory.
                if (expediteur.LieuExpedition.Adresse != null && !ValiderAdresse(expediteur.LieuExpedition.Adresse))
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du lieu d'expédition est incomplète");

                // vérification des références Bnic du lieu d'expédition
                if (expediteur.LieuExpedition.ReferencesBnic == null)
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Les références Bnic de lu lieu d'expédtion sont obligatoires");
                else if (expediteur.LieuExpedition.ReferencesBnic.Societe == null || String.IsNullOrEmpty(expediteur.LieuExpedition.ReferencesBnic.Societe.Code))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le code ressortissant Bnic du lieu d'expédition est obligatoire");
            }

            // vérification du bureau de douane
            if (typeScenario == TypeScenarioConcertoEnum.DMP || typeScenario == TypeScenarioConcertoEnum.VersLaMetropole || typeScenario == TypeScenarioConcertoEnum.VersLaCirco)
            {
                // The customs office needed depends on the scenario. DMP, VersLaMetropole and
                // VersLaCirco need the sender office code, and Export needs the domiciliation
                // office code. Any other scenario, such as DAA, needs none.
                if (expediteur.BureauDouane == null || expediteur.BureauDouane.BureauExpediteur == null || String.IsNullOrEmpty(expediteur.BureauDouane.BureauExpediteur.Code))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le bureau de douane du lieu d'expédition est obligatoire");
            }
            else if (typeScenario == TypeScenarioConcertoEnum.Export)
            {
                if (expediteur.BureauDouane == null || expediteur.BureauDouane.BureauDomiciliation == null || String.IsNullOrEmpty(expediteur.BureauDouane.BureauDomiciliation.Code))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le bureau de douane d'export est obligatoire");
            }
        }

        /// <summary>
        /// The recipient's name and complete address are always required. The mandated
        /// representative block must exist in every scenario, but its own name and address are
        /// required only for DAA, VitiVinicole and Export.
        /// </summary>
        protected virtual void ValiderDestinataire(DestinataireConcerto destinataire, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // vérification de la valeur du tag Nom du destinataire
            if (string.IsNullOrEmpty(destinataire.Nom))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le nom du destinataire est obligatoire");
            
            // vérification de l'adresse destinataire (obligatoire)
            if (destinataire.Adresse == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du destinataire est obligatoire");
            else
            {
                if (!ValiderAdresse(destinataire.Adresse))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du destinataire est incomplète");
            }

            // vérification de l'adresse livraison (obligatoire)
            if (destinataire.RepresentantMandate == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Les informations concernant le lieu de livraison sont obligatoires");
            else
            {
                // Example: in a DMP scenario an empty representative block passes, while in an
                // Export scenario it gives errors for the missing name and address.
                if (typeScenario == TypeScenarioConcertoEnum.DAA || typeScenario == TypeScenarioConcertoEnum.VitiVinicole || typeScenario == TypeScenarioConcertoEnum.Export)
                {
                    // vérification de la valeur du tag Nom du lieu de livraison
                    if (String.IsNullOrEmpty(destinataire.RepresentantMandate.Nom))
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le nom du lieu de livraison est obligatoire");

                    // vérification de l'adresse du lieu de livraison
                    if (destinataire.RepresentantMandate.Adresse == null)
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du lieu de livraison est obligatoire");
                    else
                    {
                        if (!ValiderAdresse(destinataire.RepresentantMandate.Adresse))
                            br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du lieu de livraison est incomplète");                        
                    }
                }
            }
        }

        /// <summary>
        /// The invoice rules are the same for every scenario: the currency code and invoice number
        /// must be present, and the date must be present and pass ValiderDate.
        /// </summary>
        protected virtual void ValiderFacture(FactureConcerto facture, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // vérification monnaie de facturation
            if (facture.MonnaieFacturation == null || String.IsNullOrEmpty(facture.MonnaieFacturation.Code))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La monnaie de facturation est obligatoire");

            if (String.IsNullOrEmpty(facture.NumeroFacture))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La numéro de facture est obligatoire");

            // vérification de la valeur du tag date de facturation
            if (String.IsNullOrEmpty(facture.DateFacture))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La date de facture est obligatoire");
            else
            {
                // The emptiness test above guards this call, since ValiderDate hands the string
                // straight to Regex.IsMatch, which throws on null.
                if (!ValiderDate(facture.DateFacture))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le format de la date de facture n'est pas correct");
            }
        }

        /// <summary>
        /// Raises no violations. Its only effect is to mark the delivery as an export for the
        /// Export scenario, and the later cleanup keeps delivery fields only for that scenario, so
        /// the flag survives.
        /// </summary>
        protected virtual void ValiderLivraison(LivraisonConcerto livraison, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            if (EstDcaExport(typeScenario))
            {
                // The flag is overwritten whatever value the delivery already carried.
                livraison.Export = new GenType(ConcertoConst.CONCERTO_CODE_BOOL_TRUE);
            }
        }

        /// <summary>
        /// Besides raising violations, this fills in transport defaults. A missing
        /// external-transport block or container indicator becomes "0", and a transport unit of CC
        /// turns the indicator into "1".
        /// </summary>
        protected virtual void ValiderTransport(TransportConcerto transport, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            if (transport.Precisions != null)
            {
                // This defaulting makes TransportExterieur non-null whenever Precisions is
                // non-null, which the container assignment further down relies on.
                if (transport.Precisions.TransportExterieur == null)
                    transport.Precisions.TransportExterieur = new TransportExterieurConcerto() { Conteneur = "0" };
                else if (string.IsNullOrEmpty(transport.Precisions.TransportExterieur.Conteneur))
                            transport.Precisions.TransportExterieur.Conteneur = "0";
            }

            // mode de transport (intérieur)
            if (transport.Precisions == null || transport.Precisions.TransportInterieur == null || transport.Precisions.TransportInterieur.TypeTransport == null || string.IsNullOrEmpty(transport.Precisions.TransportInterieur.TypeTransport.ValeurStr))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le mode de transport est obligatoire");

            // date d'expedition
            if (String.IsNullOrEmpty(transport.DateExpedition))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La date d'expédition est obligatoire");
            else
            {
                if (!ValiderDate(transport.DateExpedition))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le format de la date d'expédition n'est pas correct");
            }

            // heure d'expedition
            if (transport.HeureExpedition == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'heure d'expédition est obligatoire");

            // durée estimative du transport
            if (transport.Duree == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "La durée du transport est obligatoire");

            // The else branch is reached only with a non-null Precisions, so the defaulting block
            // above has already created TransportExterieur.
            if (transport.Precisions == null || transport.Precisions.VecteurTransport == null)
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Les précisions concernant le transport sont obligatoires");
            else
            {
                // immatriculation du vecteur
                if (transport.Precisions.VecteurTransport.Immatriculation == null || String.IsNullOrEmpty(transport.Precisions.VecteurTransport.Immatriculation.Libelle))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le numéro d'immatriculation est obligatoire");
                // Unité de transport
                if (transport.Precisions.VecteurTransport.UniteTransport == null || string.IsNullOrEmpty(transport.Precisions.VecteurTransport.UniteTransport.ValeurStr))
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'unité de transport est obligatoire");
                else if (transport.Precisions.VecteurTransport.UniteTransport.ValeurEnum == UnitesTransportEnum.CC)
                        transport.Precisions.TransportExterieur.Conteneur = "1";
            }

            // type d’organisateur de transport
            if (transport.Organisateur == null || String.IsNullOrEmpty(transport.Organisateur.TypeOrgaTransportStr))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'organisateur du transport est obligatoire");

            // Only DAA, VitiVinicole and Export require a carrier with a name and a complete
            // address; there is no default case, so other scenarios skip the carrier entirely.
            switch (typeScenario)
            {
                case TypeScenarioConcertoEnum.DAA:
                case TypeScenarioConcertoEnum.VitiVinicole:
                case TypeScenarioConcertoEnum.Export:
                    if (transport.Transporteur == null)
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le transporteur est obligatoire");
                    else
                    {
                        if (String.IsNullOrEmpty(transport.Transporteur.Nom))
                            br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le nom du transporteur est obligatoire");

                        if (transport.Transporteur.Adresse == null)
                            br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du transporteur est obligatoire");
                        else
                        {
                            if (!ValiderAdresse(transport.Transporteur.Adresse))
                                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "L'adresse du transporteur est incomplète");
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Only the code of the final destination country is required, and the scenario does not
        /// change this rule.
        /// </summary>
        protected virtual void ValiderCirculation(CirculationConcerto circulation, TypeScenarioConcertoEnum typeScenario, BusinessResult br)
        {
            // vérification du pays de destionation finale
            if (circulation.PaysDestinationFinale == null || String.IsNullOrEmpty(circulation.PaysDestinationFinale.Code))
                br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, "Le pays de destination finale est obligatoire");
        }

        #region Spécifiques

        /// <summary>
        /// Only the Export value counts as an export; VersLaMetropole and VersLaCirco return false.
        /// </summary>
        public static bool EstDcaExport(TypeScenarioConcertoEnum typeScenario)
        {
            return typeScenario == TypeScenarioConcertoEnum.Export;
        }

        #endregion

        #endregion

        #region Validations

        /// <summary>
        /// Returns false only for a present address that lacks its label, postal code, city,
        /// country or country code. A null address returns true, so callers that require an address
        /// test for null first. Example: an empty Ville with all else filled gives false.
        /// </summary>
        public static bool ValiderAdresse(AdresseType adresse)
        {
            if (adresse != null && (
                    String.IsNullOrEmpty(adresse.Libelle)
                    || String.IsNullOrEmpty(adresse.CodePostal)
                    || String.IsNullOrEmpty(adresse.Ville)
                    || adresse.Pays == null
                    || String.IsNullOrEmpty(adresse.Pays.Code)
                    ))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks only the shape "two digits, slash, two digits, slash, four digits", not a real
        /// calendar date: "31/02/2024" passes and "2024-02-01" fails. The pattern has no anchors,
        /// so a longer string containing such a sequence also passes.
        /// </summary>
        public static bool ValiderDate(String valeur)
        {
            Regex regex = new Regex(@"\d{2}/\d{2}/\d{4}");
            return regex.IsMatch(valeur);
        }

        #endregion

        #endregion
    }
}
