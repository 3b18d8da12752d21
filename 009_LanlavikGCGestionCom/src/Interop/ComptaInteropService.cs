/*
 * Answers named commands sent from native code to CallFromNativeWorld by running private handlers
 * that query the accounting side and returning their outcome. Each handler builds a BusinessResult
 * and merges every sub-call into it, so any failure along the way shows in the final result. The
 * dispatcher stores that result in e.BusinessResult and puts the value in e.Result as a string, a
 * CODE_OUI/CODE_NON flag or a serialized container. The label, alpha-code and VAT-flag lookups
 * share one sequence: find the billing company by its dossier code, get its fiscal year at the
 * working date or its last open one, then read the account with those criteria. The balance,
 * recoding and fiscal-year handlers each deserialize or parse e.Arguments themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Compta.External.ComptaGenerale;
using Lanlavik.Compta.External.ComptaGenerale.Consultations.Balances;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes;
using Lanlavik.Compta.External.Preferences;
using Lanlavik.Data;
using Lanlavik.Data.External;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.Common.External.Contracts;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Service interop pour la compta 
    /// L'appel et l'utilisation se faire exclusivement via la réflexion outils
    /// cf (TInteropManager)
    /// </summary>
    /// <remarks>Doit obligatoirement avoir un constructeur sans arguments</remarks>
    public class ComptaInteropService : InteropServiceBase
    {
        /// <summary>
        /// Le nom de la classe
        /// </summary>
        private const string ClassNameInterop = "TComptaInteropManager";

        /// <summary>
        /// La commande retournant le libelle d'un compte.
        /// </summary>
        private const string CommandRetourneLibelleCompte = "RetourneLibelleCompte";

        /// <summary>
        /// La commande retournant le booléen d'accès à la colonne TVA d'un compte.
        /// </summary>
        private const string CommandRetourneCompteAccesTVA = "RetourneCompteAccesTVA";

        /// <summary>
        /// Command name for the account alpha-code lookup, matched without regard to case in
        /// CallFromNativeWorld like the other command names.
        /// </summary>
        private const string CommandRetourneCodeAlphaCompte = "RetourneCodeAlphaCompte";

        /// <summary>
        /// La commande permettant de vérifier si le module comptable analytique est actif.
        /// </summary>
        private const string CommandVerifierModuleAnalytiqueActif = "CommandVerifierModuleAnalytiqueActif";

        /// <summary>
        /// Commande permetant de récupérer le solde d'un compte client/fournisseur
        /// </summary>
        private const string CommandDonnerSoldeCompteClient = "CommandDonnerSoldeCompteClient";

        /// <summary>
        /// Commande permettant de savoir si un compte est recodifiable
        /// </summary>
        private const string CommandEstCompteRecodifiable = "CommandEstCompteRecodifiable";

        /// <summary>
        /// Commande permettant de mettre à jour les grands totaux périodiques suite à la modification d'un exercice
        /// </summary>
        private const string CommandMAJSuiteModificationExercice = "CommandMAJSuiteModificationExercice";

        /// <summary>
        /// Constructeur sans arguments, à n'utiliser que depuis Delphi via la reflexion outils
        /// </summary>
        [Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils (si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
        public ComptaInteropService()
        {
        }

        /// <summary>
        /// charge le traitement associée a la commande passé en parametre
        /// </summary>
        /// <param name="sender">The instance containing the event data.</param>
        /// <param name="e">Il peut etre cast en <see cref="Lanlavik.ComponentModel.CallBackEventArgs"/>.</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // The native side must send the constant's string value, not its field name; for
            // example, the analytic check arrives as "CommandVerifierModuleAnalytiqueActif". The
            // first command that matches handles the call and returns, and an unknown command
            // leaves e unchanged.
            if (string.Compare(CommandRetourneLibelleCompte, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The same parameter type, holding CodeSociete and Compte, is shared by the label,
                // VAT-flag and alpha-code commands.
                LibelleCompteParamInterop parametres = SerializeHelper.Deserialize<LibelleCompteParamInterop>(e.Arguments);
                var retour = this.RetourneLibelleCompte(parametres);
                e.BusinessResult = retour;
                // e.Result stays null when the company, fiscal year or account was not found,
                // because the handler then never sets Value.
                e.Result = retour.Value;
                return;
            }

            if (string.Compare(CommandRetourneCompteAccesTVA, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                LibelleCompteParamInterop parametres = SerializeHelper.Deserialize<LibelleCompteParamInterop>(e.Arguments);
                var retour = this.RetourneCompteAccesTVA(parametres);
                e.BusinessResult = retour;
                // The boolean goes back to the native caller as CommonCst.CODE_OUI or
                // CommonCst.CODE_NON, never as a .NET bool.
                e.Result = retour.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                return;
            }

            if (string.Compare(CommandRetourneCodeAlphaCompte, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                LibelleCompteParamInterop parametres = SerializeHelper.Deserialize<LibelleCompteParamInterop>(e.Arguments);
                var retour = this.RetourneCodeAlphaCompte(parametres);
                e.BusinessResult = retour;
                e.Result = retour.Value;
                return;
            }

            // This command takes no parameters, so e.Arguments is not read.
            if (string.Compare(CommandVerifierModuleAnalytiqueActif, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                var retour = this.EstModuleComptaAnalytiqueActif();
                e.BusinessResult = retour;
                e.Result = retour.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                return;
            }

            if (string.Compare(CommandDonnerSoldeCompteClient, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // The raw argument string is passed on, and the handler deserializes it into
                // SoldeCompteParamInterop.
                var retour = this.DonnerSoldeComptelient(e.Arguments);
                e.BusinessResult = retour;
                // The whole container is serialized, so on an early failure the caller gets the
                // items gathered so far, or an empty container.
                e.Result = SerializeHelper.Serialize(retour.Value);
                return;
            }

            if (String.Compare(CommandEstCompteRecodifiable, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                BusinessResult<bool> retour = this.EstCompteRecodifiable(e.Arguments);
                e.BusinessResult = retour;
                e.Result = retour.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                return;
            }

            if (String.Compare(CommandMAJSuiteModificationExercice, e.Command, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Only e.BusinessResult is set here, and e.Result is left untouched.
                BusinessResult retour = this.MAJSuiteModificationExercice(e.Arguments);
                e.BusinessResult = retour;
            }
        }


        /// <summary>
        /// Donne le libellé d'un compte
        /// </summary>
        private BusinessResult<string> RetourneLibelleCompte(LibelleCompteParamInterop parametres)
        {
            //Recherche du libelle.
            BusinessResult<string> retour = new BusinessResult<string>();
            // These criteria collect the company and fiscal year found below, and the account read
            // uses them.
            CriteresListeComptes criteres = new CriteresListeComptes();

            //Recherche de la société.
            string societeCode = parametres.CodeSociete;
            // Every billing company is loaded, and the matching one is then picked in memory.
            var resultat1 = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            retour.Merge(resultat1);
            // The method returns early only when the company list fails to load. A missing company
            // falls through and leaves Value null with a successful result.
            if (!retour.IsSuccess)
            {
                return retour;
            }

            if (resultat1.Value != null)
            {
                // Companies match on Dossier.Code, ignoring case, and the first match wins. If
                // none matches, criteres.Societe stays null and the account read below is skipped.
                EntrepriseFacturante entreprise = resultat1.Value.FirstOrDefault(s => string.Compare(s.Dossier.Code, societeCode, StringComparison.OrdinalIgnoreCase) == 0);
                if (entreprise != null)
                {
                    criteres.Societe = entreprise;

                    //Recherche de l'exercice.
                    var resultat = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(entreprise.Id);

                    // Merging the fiscal-year result can mark retour as failed; criteres.Exercice
                    // then stays unset and the account lookup below is skipped.
                    retour.Merge(resultat);
                    if (retour.IsSuccess && resultat.Value != null)
                    {
                        criteres.Exercice = resultat.Value;
                    }
                }
            }
            // ComptesEtalon starts false but is set true before the account is read, so LireCompte
            // always sees true here.
            criteres.ComptesEtalon = false;
            criteres.IntervalleCompte = IntervalleCompteEnum.IntervalleCompteGene;
            criteres.TypeCompte = TypeCompte.Tous;

            //Recherche du compte.
            if (!string.IsNullOrEmpty(parametres.Compte) && criteres.Societe != null && criteres.Exercice != null)
            {
                // A probe Compte carries the account number, company id and fiscal year that
                // LireCompte looks up.
                Compte compte = new Compte();
                compte.NumeroCompte = parametres.Compte;
                // Relies on the company and fiscal year having been found above. Without them,
                // the account lookup is skipped.
                compte.Societe = criteres.Societe.Id;
                // The fiscal year's CodeExercice is converted to the integer that Compte.Exercice
                // holds.
                compte.Exercice = Convert.ToInt32(criteres.Exercice.CodeExercice);
                criteres.ComptesEtalon = true;

                // The third argument is false here, while the alpha-code lookup passes true.
                var resultat = Context.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, false);
                retour.Merge(resultat);
                // Value is set only when an Identification comes back. An unknown account yields
                // success with a null label.
                if (resultat.IsSuccess && resultat.Value != null && resultat.Value.Identification != null)
                {
                    retour.Value = resultat.Value.Identification.Libelle;
                }
            }

            return retour;
        }


        /// <summary>
        /// Donne le code alpha d'un compte
        /// </summary>
        private BusinessResult<string> RetourneCodeAlphaCompte(LibelleCompteParamInterop parametres)
        {
            //Recherche du code alpha.
            BusinessResult<string> retour = new BusinessResult<string>();
            // This method follows the same company and fiscal-year steps as the label lookup. It
            // differs in ComptesEtalon, the LireCompte flag and the field it returns.
            CriteresListeComptes criteres = new CriteresListeComptes();

            //Recherche de la société.
            string societeCode = parametres.CodeSociete;
            var resultat1 = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            retour.Merge(resultat1);
            if (!retour.IsSuccess)
            {
                // The method returns early only on a failed company list, as in the label lookup.
                return retour;
            }

            if (resultat1.Value != null)
            {
                // Companies match on Dossier.Code, ignoring case. With no match, the account read
                // is skipped.
                EntrepriseFacturante entreprise = resultat1.Value.FirstOrDefault(s => string.Compare(s.Dossier.Code, societeCode, StringComparison.OrdinalIgnoreCase) == 0);
                if (entreprise != null)
                {
                    criteres.Societe = entreprise;
                    //Recherche de l'exercice.
                    var resultat = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(entreprise.Id);

                    // A failed fiscal-year result marks retour as failed, so criteres.Exercice
                    // stays unset and the account read is skipped.
                    retour.Merge(resultat);
                    if (retour.IsSuccess && resultat.Value != null)
                    {
                        criteres.Exercice = resultat.Value;
                    }
                }
            }
            // ComptesEtalon is true from the start here, while the label lookup sets it only just
            // before reading.
            criteres.ComptesEtalon = true;

            //Indique que le CodeAlpha doit etre rempli.
            criteres.IntervalleCompte = IntervalleCompteEnum.IntervalleCompteGene;
            criteres.TypeCompte = TypeCompte.Tous;

            //Recherche du compte.
            if (!string.IsNullOrEmpty(parametres.Compte) && criteres.Societe != null && criteres.Exercice != null)
            {
                Compte compte = new Compte();
                compte.NumeroCompte = parametres.Compte;
                compte.Societe = criteres.Societe.Id;
                compte.Exercice = Convert.ToInt32(criteres.Exercice.CodeExercice);

                // This is the only lookup that passes true as the third LireCompte argument.
                var resultat = Context.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, true);
                retour.Merge(resultat);
                if (resultat.IsSuccess && resultat.Value != null && resultat.Value.Identification != null)
                {
                    // CodeAlpha is returned as is. A missing account or Identification leaves
                    // Value null.
                    retour.Value = resultat.Value.Identification.CodeAlpha;
                }
            }

            return retour;
        }


        /// <summary>
        /// Donne le flag permettant de savoir si le compte est un compte accés TVA
        /// </summary>
        private BusinessResult<bool> RetourneCompteAccesTVA(LibelleCompteParamInterop parametres)
        {
            //Recherche du flag.
            BusinessResult<bool> retour = new BusinessResult<bool>();
            // This lookup follows the same steps as the label lookup and returns
            // EstAccesColonneTVA.
            CriteresListeComptes criteres = new CriteresListeComptes();

            //Recherche de la société.
            string societeCode = parametres.CodeSociete;
            var resultat1 = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            retour.Merge(resultat1);
            if (!retour.IsSuccess)
            {
                // The method returns early only when the company list fails. Every later failure
                // still reaches the final return.
                return retour;
            }

            if (resultat1.Value != null)
            {
                EntrepriseFacturante entreprise = resultat1.Value.FirstOrDefault(s => string.Compare(s.Dossier.Code, societeCode, StringComparison.OrdinalIgnoreCase) == 0);
                if (entreprise != null)
                {
                    criteres.Societe = entreprise;
                    //Recherche de l'exercice.
                    var resultat = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(entreprise.Id);

                    retour.Merge(resultat);
                    // This condition tests the fiscal-year result itself rather than retour, which
                    // was known to be successful just before the merge.
                    if (resultat.IsSuccess && resultat.Value != null)
                    {
                        criteres.Exercice = resultat.Value;
                    }
                }
            }
            // ComptesEtalon is true before reading, and the LireCompte flag below is false, the
            // same combination the label lookup ends up with.
            criteres.ComptesEtalon = true;

            //Indique que le libellé doit être renseigné.
            criteres.IntervalleCompte = IntervalleCompteEnum.IntervalleCompteGene;
            criteres.TypeCompte = TypeCompte.Tous;

            //Recherche du compte.
            if (!string.IsNullOrEmpty(parametres.Compte) && criteres.Societe != null && criteres.Exercice != null)
            {
                Compte compte = new Compte();
                compte.NumeroCompte = parametres.Compte;
                compte.Societe = criteres.Societe.Id;
                compte.Exercice = Convert.ToInt32(criteres.Exercice.CodeExercice);

                var resultat = Context.InstanceFor<ComptesBusinessDataProvider>().LireCompte(compte, criteres, false);
                retour.Merge(resultat);
                if (resultat.IsSuccess && resultat.Value != null && resultat.Value.Identification != null)
                {
                    // If the account is not found, Value keeps its default false and the
                    // dispatcher answers CODE_NON.
                    retour.Value = resultat.Value.Identification.EstAccesColonneTVA;
                }
            }

            return retour;
        }


        /// <summary>
        /// Donne le flag permettant de savoir si le module comptable analytique est actif.
        /// </summary>
        private BusinessResult<bool> EstModuleComptaAnalytiqueActif()
        {
            // The default is false, so a folder without the accounting licence answers "not
            // active" with a successful result.
            BusinessResult<bool> retour = new BusinessResult<bool> { Value = false };
            if (InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta)
            {
                // Each billing company has its own general preferences, so all of them are
                // checked.
                BusinessResult<IEnumerable<EntrepriseFacturante>> listeEntrepriseFacturanteResult = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
                retour.Merge(listeEntrepriseFacturanteResult);
                if (listeEntrepriseFacturanteResult.IsSuccess)
                {
                    IPreferenceServiceV1 serviceCompta = ServiceProvider.Instance.GetService<IPreferenceServiceV1>();
                    // The loop stops at the first company whose preferences enable analytics. For
                    // example, with three companies where only the second has GestAnal true, two
                    // calls are made and Value becomes true.
                    foreach (var entrepriseFacturanteId in listeEntrepriseFacturanteResult.Value.Select(x => x.Id))
                    {
                        SimpleBusinessResultV2<PrefGeneraleV1> retourGestionAnalytique = serviceCompta.ChargerSynthesePrefGenerale(
                            ExternalServicesHelper.ExternalContextV1,
                            entrepriseFacturanteId);
                        // The V2 result from the external service is converted with CreateFrom
                        // before it is merged into the BusinessResult.
                        retour.Merge(retourGestionAnalytique.CreateFrom(0));
                        if (!retour.IsSuccess)
                        {
                            // The method stops at the first failed preference load, and Value
                            // keeps what it had, false unless an earlier company had analytics on.
                            break;
                        }
                        if (retourGestionAnalytique.Value != null)
                        {
                            // GestAnal is nullable. Null or false both move on to the next
                            // company.
                            if (retourGestionAnalytique.Value.GestAnal.HasValue)
                            {
                                if (retourGestionAnalytique.Value.GestAnal.Value)
                                {
                                    retour.Value = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Donne le solde d'un compte client/fournisseur
        /// </summary>
        public BusinessResult<SoldeCompteCollectionContainer> DonnerSoldeComptelient(string arguments)
        {
            BusinessResult<SoldeCompteCollectionContainer> result = new BusinessResult<SoldeCompteCollectionContainer>();
            // The container is created up front, so every return path, including the early ones,
            // gives the dispatcher something to serialize.
            result.Value = new SoldeCompteCollectionContainer();
            SoldeCompteParamInterop commandParams = SerializeHelper.Deserialize<SoldeCompteParamInterop>(arguments);

            // Requested accounts are grouped by company id string. For example, (A,411001),
            // (A,411002), (B,411003) become A:[411001,411002] and B:[411003].
            Dictionary<string, List<string>> comptesSocietes = new Dictionary<string, List<string>>();
            List<string> lstcpt = null;

            //Construction de la liste compte par societe
            foreach (var compte in commandParams.Compte.Items)
            {

                if (!comptesSocietes.TryGetValue(compte.SocieteId, out lstcpt))
                {
                    lstcpt = new List<string>();
                    comptesSocietes.Add(compte.SocieteId, lstcpt);
                }

                lstcpt.Add(compte.Compte);
            }

            // lstcpt is still null only when no items were requested, and then the empty container
            // is returned.
            if (lstcpt == null)
            {
                return result;
            }

            //Récupération des soldes
            SimpleBusinessResultV2<List<SoldeCompteV1>> retourSoldeCompte;
            foreach (var lstComptes in comptesSocietes)
            {
                // The group key is parsed as a Guid, so a malformed SocieteId throws a
                // FormatException instead of producing a failed result.
                var socResult = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(new Guid(lstComptes.Key));
                result.Merge(socResult);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //On aurait pu balencer un liste directement dans donnerSoldeComptes service compta mais il semble y avoir un pb (non-prise en compte du parametre) 
                if (lstComptes.Value.Count == 1)
                {
                    var resultCompteService = ServiceProvider.Instance.GetService<IBalanceServiceV1>().DonnerSoldeCompte(
                        ExternalServicesHelper.ExternalContextV1,
                        socResult.Value.Id,
                        lstComptes.Value[0],
                        commandParams.DateFin,
                        ModeCalculSoldeV1.Velo);

                    // A failed single-account balance call ends the whole method, and items from
                    // earlier companies stay in the container.
                    result.Merge(resultCompteService.CreateFrom(0));
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    retourSoldeCompte = new SimpleBusinessResultV2<List<SoldeCompteV1>>();
                    retourSoldeCompte.Value = new List<SoldeCompteV1>();
                    if (resultCompteService.Value != null)
                    {
                        retourSoldeCompte.Value.Add(resultCompteService.Value);
                    }
                }
                else
                {


                    // With several requested accounts, the balances of the whole client account
                    // range are fetched at DateFin. The loop below then keeps only the requested
                    // ones.
                    retourSoldeCompte = ServiceProvider.Instance.GetService<IBalanceServiceV1>().DonnerSoldeComptes(
                        ExternalServicesHelper.ExternalContextV1,
                        socResult.Value.Id,
                        ComptaCst.IntervalleCompte.IntervalleCompteClient,
                        commandParams.DateFin,
                        ModeCalculSoldeV1.Velo);
                    // This failure does not return at once. The block below is skipped, and the
                    // check after the next company load returns the failed result.
                    result.Merge(retourSoldeCompte.CreateFrom(0));
                }

                if (result.IsSuccess)
                {
                    if (retourSoldeCompte.Value != null)
                    {
                        foreach (var solde in retourSoldeCompte.Value)
                        {
                            foreach (var compte in commandParams.Compte.Items)
                            {
                                // Account numbers are compared with Equals, which is
                                // case-sensitive, and the company must match too. An account
                                // requested twice for the same company is added twice.
                                if (compte.Compte.Equals(solde.Compte) && new Guid(compte.SocieteId).IsEqual(socResult.Value.Id))
                                {
                                    var soldeInConveteur = new SoldeCompteInterop();
                                    soldeInConveteur.SocieteId = socResult.Value.Id.ToString();
                                    soldeInConveteur.Compte = solde.Compte;
                                    // Debit balances are negated and credit balances kept. For
                                    // example, 150 debit becomes -150 and 150 credit stays 150.
                                    soldeInConveteur.Solde = solde.Solde * (solde.TypeSolde == TypeSoldeV1.Debiteur ? -1 : 1);
                                    result.Value.Items.Add(soldeInConveteur);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks whether changing a third party's code from AncienCodeTiers to NouveauCodeTiers
        /// lets its accounting accounts be recoded in every billing company. An unknown old code
        /// gives an empty id, and the result is then false with success.
        /// </summary>
        public BusinessResult<bool> EstCompteRecodifiable(string arguments)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            CompteRecodifiableInterop parameters = SerializeHelper.Deserialize<CompteRecodifiableInterop>(arguments);
            BusinessResult<Guid> clientResult =
                ServiceProviderHelper<ITiersService>.Instance.ChargerTiersIdParCode(parameters.AncienCodeTiers);

            result.Merge(clientResult);

            if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(clientResult.Value))
            {
                BusinessResult<InformationsComptables> informationsComptables;
                // The id found by code is read as a client or as a supplier, depending on
                // EstRecodClient.
                if (parameters.EstRecodClient)
                {
                    informationsComptables = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsComptablesParClientId(clientResult.Value);
                }
                else
                {
                    informationsComptables = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsComptablesParFournisseurId(clientResult.Value);
                }

                result.Merge(informationsComptables);

                if (result.IsSuccess && informationsComptables.Value != null)
                {
                    // The general accounting parameters supply the client, primeur-client and
                    // supplier radicals used to build the account numbers.
                    BusinessResult<ParamGenCompta> paramGenComptaResult = InstanceFor<ParamGenComptaUIService>().DonnerElementAvecInfosCompta();
                    result.Merge(paramGenComptaResult);

                    if (result.IsSuccess && paramGenComptaResult.Value != null)
                    {
                        var listeEntrepriseFacturanteResult = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
                        result.Merge(listeEntrepriseFacturanteResult);

                        // With no billing company loaded, nothing is checked and Value stays
                        // false.
                        if (result.IsSuccess && !listeEntrepriseFacturanteResult.Value.IsNullOrEmpty())
                        {
                            IEnumerable<Guid> listeEntrepriseFacturanteId =
                                listeEntrepriseFacturanteResult.Value.Select(entreprise => entreprise.Id);

                            if (parameters.EstRecodClient)
                            {
                                // The main client account is checked only when it equals the
                                // radical plus the old code. For example, radical "411" and code
                                // "DUP" give "411DUP", which is checked against "411NEW". Any
                                // other account number is not checked and counts as recodable.
                                if (string.Equals(informationsComptables.Value.CompteComptable, paramGenComptaResult.Value.RadicalComptesClients + parameters.AncienCodeTiers, StringComparison.CurrentCulture))
                                {
                                    var nouveauCompte = paramGenComptaResult.Value.RadicalComptesClients + parameters.NouveauCodeTiers;
                                    result.Value = EstCompteRecodifiable(informationsComptables.Value.CompteComptable, nouveauCompte, listeEntrepriseFacturanteId);
                                }
                                else
                                {
                                    result.Value = true;
                                }

                                // The primeur-client account built from the old code must also be
                                // recodable, so both checks have to pass.
                                if (result.Value)
                                {
                                    var ancienCompte = paramGenComptaResult.Value.RadicalComptesClientsPrimeurs + parameters.AncienCodeTiers;
                                    var nouveauCompte = paramGenComptaResult.Value.RadicalComptesClientsPrimeurs + parameters.NouveauCodeTiers;
                                    result.Value = EstCompteRecodifiable(ancienCompte, nouveauCompte, listeEntrepriseFacturanteId);
                                }
                            }
                            else
                            {
                                // For a supplier, the current account is checked against the
                                // radical plus the new code, without first comparing it to the old
                                // code.
                                var nouveauCompte = paramGenComptaResult.Value.RadicalComptesFournisseurs + parameters.NouveauCodeTiers;
                                result.Value = EstCompteRecodifiable(informationsComptables.Value.CompteComptable, nouveauCompte, listeEntrepriseFacturanteId);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks each company's account service in turn and returns false at the first response with
        /// a critical violation. Lower-level violations are ignored, and an empty company list
        /// gives true.
        /// </summary>
        private static bool EstCompteRecodifiable(string ancienCompte, string nouveauCompte, IEnumerable<Guid> listeEntrepriseFacturanteId)
        {
            bool estRecodifiable = true;

            foreach (Guid entreprise in listeEntrepriseFacturanteId)
            {
                if (ServiceProvider.Instance.GetService<ICompteServiceV1>().EstCompteRecodifiable(ExternalServicesHelper.ExternalContextV1,
                    ancienCompte,
                    nouveauCompte,
                    entreprise).HasViolations(SimpleViolationLevelV2.Critical))
                {
                    estRecodifiable = false;
                    break;
                }
            }

            return estRecodifiable;
        }

        /// <summary>
        /// The argument string is parsed as a Guid, so a malformed value throws instead of
        /// returning a failed result.
        /// </summary>
        private BusinessResult MAJSuiteModificationExercice(string arguments)
        {
            BusinessResult retour = new BusinessResult();
            // Loads the active fiscal years for the given id. Only these are passed on for the
            // periodic grand-total update.
            var mustChangeResult = this.InstanceFor<ExoComptaSocieUIService>().DonnerListeExerciceActif(new Guid(arguments));
            retour.Merge(mustChangeResult);

            // When no fiscal year is active, the method does nothing and returns the successful
            // lookup result.
            if (retour.IsSuccess && !mustChangeResult.Value.IsNullOrEmpty())
            {
                // The till service's result is merged, so its failures reach the native caller
                // through e.BusinessResult.
                retour.Merge(ServiceProviderHelper<ICaisseService>.Instance.MAJGrandTotalPeriodiquePourClotureMensuel(mustChangeResult.Value));
            }

            return retour;
        }
    }
}
