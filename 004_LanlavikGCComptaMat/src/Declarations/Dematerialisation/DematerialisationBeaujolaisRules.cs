/*
 * Builds the Beaujolais dematerialised declaration message and fills it from balance (BALAN),
 * capsule and non-clearance iteration lists. InitialiserEchangeBeaujolais creates the empty
 * message. RenseignerDematBeaujolais loads the CIEL labels and first works out which repli
 * movements to flag. It then routes each BALAN line by product type and, for wine, by duty status:
 * suspended lines are grouped by CIEL label, then by packaging, into entries and exits, while paid
 * lines go to a separate path. Capsule and non-clearance lines are appended afterwards. All
 * helpers mutate the shared message, write errors to the shared report and merge failures into one
 * BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBeaujolaisRules
    {
        /// <summary>
        /// Software identification stamped into every message created by
        /// InitialiserEchangeBeaujolais.
        /// </summary>
        private const string IdentificationLogiciel = "ISAVIGNE";

        /// <summary>
        /// Retourne la BALISE_MESSAGE initialisée et renseignée
        /// </summary>
        /// <returns>BALISE_MESSAGE</returns>
        public static EchangeBeaujolais InitialiserEchangeBeaujolais()
        {
            // Declarant identification and period start as empty objects so later steps can set
            // their fields without creating them.
            EchangeBeaujolais echangeBeaujolais = new EchangeBeaujolais
            {
                IdentificationDeclarant = new EchangeBeaujolaisIdentification(),
                Periode = new EchangeBeaujolaisPeriode(),
                IdentificationLogiciel = DematerialisationBeaujolaisRules.IdentificationLogiciel
            };

            return echangeBeaujolais;
        }

        /// <summary>
        /// Remplit le dictionnaire de la structure message avec les informations de la balance dématerialisation
        /// </summary>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="echangeBeaujolais">Structure du document dématérialisé</param>
        /// <param name="listeIterationBALAN">Liste des itérations de la balance dématerialisation</param>
        /// <param name="listeIterationCAPSUDemat">Liste des itérations de CAPSU</param>
        /// <param name="listeIterationNAPUR">Liste des itérations des données de NAPUR</param>
        /// <param name="listeVinAlc">Liste des INAO</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaDetailId">Dictionnaire de libellés CIEL par mouvement compta detail id
        /// utilisé pour le contrôle des identifiants des contrats de vente</param>
        /// <param name="paramDematBeaujolais">Paramètres de dématérialisation / régionale</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult RenseignerDematBeaujolais(IDematerialisationManagerDataProvider fournisseurDonnees,
                                                               EchangeBeaujolais echangeBeaujolais,
                                                               List<DRMBalanceIterationBALAN> listeIterationBALAN,
                                                               List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSUDemat,
                                                               List<DRMBalanceIterationNAPUR> listeIterationNAPUR,
                                                                  List<VinAlc> listeVinAlc,
                                                               RapportErreurDematerialisation rapportErreur,
                                                               Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId,
                                                               EchangeBeaujolaisParamDemat paramDematBeaujolais)
        {
            // These null checks run before the message or the caller's dictionary is touched, so a
            // missing argument leaves both unchanged.
            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException("fournisseurDonnees");
            }

            if (listeIterationCAPSUDemat == null)
            {
                throw new ArgumentNullException("listeIterationCAPSUDemat");
            }

            if (listeIterationNAPUR == null)
            {
                throw new ArgumentNullException("listeIterationNAPUR");
            }

            if (dictionnaireLibelleCielParMvtComptaDetailId == null)
            {
                throw new ArgumentNullException("dictionnaireLibelleCielParMvtComptaDetailId");
            }

            Requires.NotNull(listeIterationBALAN, "listeIterationBALAN");
            Requires.NotNull(paramDematBeaujolais, "paramDematBeaujolais");
            Requires.NotNull(echangeBeaujolais, "echangeBeaujolais");

            BusinessResult businessResult = new BusinessResult();

            // These lists are local, so they start empty on each call and are shared across all
            // the iterations of this call. The contract lists are passed to every capsule line,
            // and the accompanying-document list is passed to every derived-product line.
            List<string> listeNumContratVente = new List<string>();
            List<string> listeNumContratAchat = new List<string>();
            List<string> listeNumDocAccompagnementSortieSuspension = new List<string>();

            // The CIEL labels are loaded once and reused for every wine line. If the load fails,
            // the method returns the merged failure before any BALAN, capsule or non-clearance
            // line is processed, leaving the message untouched.
            BusinessResult<IEnumerable<DRMDematLibelleCiel>> valeurLibelleCiel = fournisseurDonnees.DonnerListeLibelleCiel();
            businessResult.Merge(valeurLibelleCiel);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            else
            {
                // The repli map is built over the whole list before the loop. The entry and exit
                // lines of one movement can sit anywhere in the list, and each wine line needs the
                // verdict for its own movement.
                Dictionary<Guid, bool> dicMouvementRepliRenoncement = AnalyserMouvementRepliRenoncement(fournisseurDonnees, listeIterationBALAN, listeVinAlc);

                foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALAN)
                {
                    // Routing compares TypeMvtProduit case-insensitively. Lines that are neither
                    // wine nor derived product skip both branches but can still feed the
                    // dictionary below.
                    if (String.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Vin), StringComparison.OrdinalIgnoreCase))
                    {
                        // When no VinAlc has the line's id, null is passed on and the helpers fall
                        // back to the line's own data.
                        VinAlc vinAlc = listeVinAlc.FirstOrDefault(x => Object.Equals(x.Id, iterationBALAN.VinAlcId));

                        // ToList builds a fresh copy of the CIEL labels for each wine line. The
                        // decimal count, control flag and declarant status come from the regional
                        // parameters.
                        businessResult.Merge(TraiterVinAlc(fournisseurDonnees, echangeBeaujolais, iterationBALAN, vinAlc, valeurLibelleCiel.Value.ToList(), dicMouvementRepliRenoncement, paramDematBeaujolais.NbDecimalesTAV,
                                                           rapportErreur, paramDematBeaujolais.EstControleParametres, paramDematBeaujolais.StatutDeclarant));
                    }
                    else if (String.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase))
                    {
                        // Derived-product lines receive the declaration end date and the shared
                        // accompanying-document list, which accumulates across these lines.
                        businessResult.Merge(TraiterProduitsDerives(echangeBeaujolais, iterationBALAN, null, listeNumDocAccompagnementSortieSuspension,
                                                                    paramDematBeaujolais.NbDecimalesTAV, rapportErreur, paramDematBeaujolais.DtFinDeclaration,
                                                                    fournisseurDonnees, paramDematBeaujolais.EstControleParametres, paramDematBeaujolais.StatutDeclarant));
                    }

                    // Dictionnaire de libellés CIEL par MvtComptaMatDetailId renseigné que lors d'enlèvements de document d'accompagnement
                    if (!GuidHelper.IsNullOrEmpty(iterationBALAN.MvtComptaMatDetailId) && !String.IsNullOrEmpty(iterationBALAN.NrContratAchat))
                    {
                        // Only lines with both a detail id and a purchase contract number are
                        // recorded. Each detail id may appear once across the list and must not
                        // already be in the caller's dictionary, because Dictionary.Add throws
                        // ArgumentException on a duplicate key.
                        dictionnaireLibelleCielParMvtComptaDetailId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
                    }
                }
            }

            // Capsule lines run after every BALAN line, even when some wine or derived-product
            // results failed. Only the CIEL label load returns early.
            foreach (DRMBalanceIterationCAPSUDemat iterationCAPSU in listeIterationCAPSUDemat)
            {
                TraiterCapsules(echangeBeaujolais, iterationCAPSU, listeNumContratAchat, listeNumContratVente, rapportErreur, paramDematBeaujolais.DtFinDeclaration, paramDematBeaujolais.EstControleParametres);
            }

            // The non-clearance documents are built by a separate rules object and appended with
            // AddRange. Calling this method twice on the same message therefore adds them twice.
            DematerialisationBeaujolaisNonApurementRules nonApurementRules = new DematerialisationBeaujolaisNonApurementRules(listeIterationNAPUR, rapportErreur, paramDematBeaujolais.EstControleParametres);
            echangeBeaujolais.ReleveDeNonApurement.AddRange(nonApurementRules.TraiterReleveNonApurement<EchangeBeaujolaisRnaDocumentNonApure>());

            return businessResult;
        }

        /// <summary>
        /// Analyse le résultat BALAN retourné pour déterminate quels articles de mvtComptaMatId correspondent à un repli ou un renoncement
        /// </summary>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="listeIterationBALAN">Liste des itérations de BALAN</param>
        /// <param name="listeVinAlc">Liste des VinAlc</param>
        /// <returns>Dictionnaire repli/renoncement par mvtComptaMatId</returns>
        private static Dictionary<Guid, bool> AnalyserMouvementRepliRenoncement(IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                                List<DRMBalanceIterationBALAN> listeIterationBALAN,
                                                                                List<VinAlc> listeVinAlc)
        {
            // Maps a movement id to its repli flag. Only movements with at least one qualifying
            // line get an entry, and lookups for other ids find nothing.
            Dictionary<Guid, bool> dicMouvementRepliRenoncement = new Dictionary<Guid, bool>();                
            Dictionary<Guid, List<DRMBalanceIterationBALAN>> dicBalanceIteration = new Dictionary<Guid, List<DRMBalanceIterationBALAN>>();

            foreach (DRMBalanceIterationBALAN iteration in listeIterationBALAN)
            {
                // Only wine lines of nature Repli held under suspended duty are grouped, keyed by
                // MvtComptaMatId. Lines without a movement id are ignored.
                if (String.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Vin), StringComparison.OrdinalIgnoreCase) 
                    && String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Repli), StringComparison.OrdinalIgnoreCase)
                    && String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    if (iteration.MvtComptaMatId.HasValue)
                    {
                        if (!dicBalanceIteration.ContainsKey(iteration.MvtComptaMatId.Value))
                        {
                            dicBalanceIteration.Add(iteration.MvtComptaMatId.Value, new List<DRMBalanceIterationBALAN> { iteration });
                        }
                        else
                        {
                            dicBalanceIteration[iteration.MvtComptaMatId.Value].Add(iteration);
                        }
                    }
                }
            }

            foreach (var kvp in dicBalanceIteration)
            {
                // Every grouped movement is first recorded as false, so
                // AlimenterDicoRepliRenoncement only has to switch it to true. For example, a
                // movement with only an entry line stays false.
                dicMouvementRepliRenoncement.Add(kvp.Key, false);

                // Only the first entry line and the first exit line of the movement are used. The
                // exit's wine is treated as the origin and the entry's wine as the destination.
                DRMBalanceIterationBALAN entree = kvp.Value.FirstOrDefault(x => String.Equals(x.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase));
                DRMBalanceIterationBALAN sortie = kvp.Value.FirstOrDefault(x => String.Equals(x.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase));

                // A movement missing either side keeps its false flag.
                if (entree != null && sortie != null)
                {
                    VinAlc vinAlcOrigine = listeVinAlc.FirstOrDefault(v => GuidHelper.IsEqual(v.Id, sortie.VinAlcId));
                    VinAlc vinAlcDest = listeVinAlc.FirstOrDefault(v => GuidHelper.IsEqual(v.Id, entree.VinAlcId));

                    AlimenterDicoRepliRenoncement(fournisseurDonnees, vinAlcOrigine, vinAlcDest, kvp.Key, dicMouvementRepliRenoncement);                    
                }
            }

            return dicMouvementRepliRenoncement;
        }

        /// <summary>
        /// Analyse le résultat BALAN retourné pour déterminate quels articles de mvtComptaMatId correspondent à un repli ou un renoncement
        /// </summary>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="vinAlcOrigine">Vin origine</param>
        /// <param name="vinAlcDest">Vin destination</param>
        /// <param name="mvtComptaMatId">Mvt de la compta mat sur les deux lignes d'un repli ou renoncement</param>
        /// <param name="dicMouvementRepliRenoncement">Dictionnaire repli/renoncement</param>
        private static void AlimenterDicoRepliRenoncement(IDematerialisationManagerDataProvider fournisseurDonnees,
                                                         VinAlc vinAlcOrigine, VinAlc vinAlcDest,
                                                         Guid mvtComptaMatId, Dictionary<Guid, bool> dicMouvementRepliRenoncement)
        {
            // The flag turns true only when both wines were found, both appellation ids are among
            // the same four values, and the origin product's label contains PRIMEUR. For example,
            // origin 143 and destination 194 with the label "Primeur rouge" gives true, while a
            // destination of 150 leaves it false.
            if(vinAlcOrigine != null && vinAlcDest != null)
            {
                if((vinAlcOrigine.InaoAppelationId == 143 ||
                    vinAlcOrigine.InaoAppelationId == 144 ||
                    vinAlcOrigine.InaoAppelationId == 193 ||
                    vinAlcOrigine.InaoAppelationId == 194) && 
                    (vinAlcDest.InaoAppelationId == 143 ||
                    vinAlcDest.InaoAppelationId == 144 ||
                    vinAlcDest.InaoAppelationId == 193 ||
                    vinAlcDest.InaoAppelationId == 194))                                         
                {
                    // An origin without a product id, or a product lookup that fails or returns
                    // nothing, leaves the flag false.
                    if (vinAlcOrigine.InaoProduitId != null)
                    {
                        BusinessResult<Lanlavik.GC.ComptaMat.Parametre.INAOProduit> inaoOrigine = fournisseurDonnees.DonnerINAOProduit(vinAlcOrigine.InaoProduitId.Value);

                        // Upper-casing with the invariant culture makes the PRIMEUR match
                        // case-insensitive on the label.
                        if (inaoOrigine.IsSuccess && inaoOrigine.Value != null && inaoOrigine.Value.Libelle.ToUpper(CultureInfo.InvariantCulture).Contains("PRIMEUR"))
                        {
                            // The indexer overwrites the false value that the caller stored for
                            // this key.
                            dicMouvementRepliRenoncement[mvtComptaMatId] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne les informations relatives aux vins alcooliques (VinAlc) dans la structure message
        /// </summary>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="echangeBeaujolais">Echange beaujolais</param>
        /// <param name="iteration">Iteration de la balance dématerialisation</param>
        /// <param name="vinAlc">Vin.Alc</param>
        /// <param name="listeLibellesCiel">Liste des libellés CIEL</param>
        /// <param name="dicMouvementRepliRenoncement">Dictionnaire de la liste des mouvements de repli / renoncement</param>
        /// <param name="nbDecimalesTAV">Nb décimals TAV</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="estControleParametres">Est contrôle paramètres</param>
        /// <param name="statutDeclarant">Statut Déclarant</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult TraiterVinAlc(IDematerialisationManagerDataProvider fournisseurDonnees,
                                                    EchangeBeaujolais echangeBeaujolais,
                                                    DRMBalanceIterationBALAN iteration,
                                                    VinAlc vinAlc,
                                                    List<DRMDematLibelleCiel> listeLibellesCiel,
                                                    Dictionary<Guid, bool> dicMouvementRepliRenoncement,
                                                    int nbDecimalesTAV,
                                                    RapportErreurDematerialisation rapportErreur,
                                                    bool estControleParametres,
                                                    ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // The custom label is fetched first. When it is not blank, it is applied to the
            // iteration before duty routing, so any CIEL label set here is the one the suspended
            // path groups on.
            BusinessResult businessResult = new BusinessResult();

            BusinessResult<string> resultLibellePerso = DematerialisationFranceLinkRules.RecupererLibellePersonnalise(vinAlc, fournisseurDonnees);
            businessResult.Merge(resultLibellePerso);

            // If fetching the custom label fails, the failure is merged but the duty routing below
            // still runs with the original labels.
            if (businessResult.IsSuccess && !StringHelperGc.IsNullOrEmptyWithTrim(resultLibellePerso.Value))
            {
                DematerialisationRules.RenseignerLibelleCielEtLibelleFiscal(resultLibellePerso.Value, iteration, vinAlc, listeLibellesCiel, string.Empty);
            }

            // DetentionDroit is compared case-insensitively. Lines that are neither suspended nor
            // paid add nothing to the message.
            if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                businessResult.Merge(AjouterVinAlcSuspendus(iteration, echangeBeaujolais, vinAlc, dicMouvementRepliRenoncement, nbDecimalesTAV, rapportErreur, fournisseurDonnees, estControleParametres,
                                                            statutDeclarant));
            }
            else if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                AjouterVinAlcAcquittes(iteration, echangeBeaujolais, vinAlc, nbDecimalesTAV, rapportErreur, estControleParametres);
            }

            return businessResult;
        }

        /// <summary>
        /// Traite l'ajout des vins alcooliques suspendus
        /// </summary>
        /// <param name="iteration">Iteration du model BA LAN</param>
        /// <param name="echangeBeaujolais">L'echange beaujolais</param>
        /// <param name="vinAlc">Le vin Alcool</param>
        /// <param name="dicMouvementRepliRenoncement">Le dictionnaire contenant les indications de repli/renoncement</param>
        /// <param name="nbDecimalesTAV">Nombre de décimales pour le TAV</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="estControleParametres">Est contrôle paramètres</param>        
        /// <param name="statutDeclarant">Statut déclarant</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult AjouterVinAlcSuspendus(DRMBalanceIterationBALAN iteration,
                                                             EchangeBeaujolais echangeBeaujolais,
                                                             VinAlc vinAlc,
                                                             Dictionary<Guid, bool> dicMouvementRepliRenoncement,
                                                             int nbDecimalesTAV,
                                                             RapportErreurDematerialisation rapportErreur,
                                                             IDematerialisationManagerDataProvider fournisseurDonnees,
                                                             bool estControleParametres,
                                                             ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Suspended products are keyed by CIEL label, case-insensitively. The first line with
            // a given label sets the INAO code, fiscal label, premix flag and TAV; later lines
            // with that label reuse the product and leave those fields as they are.
            BusinessResult businessResult = new BusinessResult();

            // Droit suspendu déjà présent
            EchangeBeaujolaisSuspProduit suspProduit = echangeBeaujolais.DroitsSuspendus.FirstOrDefault(x => String.Equals(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase));

            // Nouveau droit suspendu
            if (suspProduit == null)
            {
                // Without a VinAlc, the CIEL label itself stands in as the INAO code.
                suspProduit = new EchangeBeaujolaisSuspProduit
                {
                    LibellePersonnalise = iteration.LibelleCIEL,
                    CodeINAO = vinAlc != null ? vinAlc.DematCodeINAO : iteration.LibelleCIEL,
                    VinAlc = vinAlc
                };

                // The fiscal label and premix flag are filled only when no INAO code is available.
                // The PREMIX test is an ordinal, case-sensitive Contains.
                if (StringHelperGc.IsNullOrEmptyWithTrim(suspProduit.CodeINAO))
                {
                    suspProduit.LibelleFiscal = iteration.LibFiscal;
                    if (iteration.LibFiscal.Contains("PREMIX"))
                    {
                        suspProduit.Premix = true;
                    }
                }

                // The degree is formatted to nbDecimalesTAV decimals and converted back to
                // decimal. TAVSpecified is set together with it, so a product whose first line has
                // no degree keeps TAVSpecified false.
                if (iteration.DegreDemat.HasValue)
                {
                    suspProduit.TAV = Convert.ToDecimal(DematerialisationRules.FormaterTAV(iteration.DegreDemat.Value, nbDecimalesTAV));
                    suspProduit.TAVSpecified = true;
                }

                echangeBeaujolais.DroitsSuspendus.Add(suspProduit);
            }

            // Stock lié à un mouvement vin alc. (F3 / F4 / F5 / 1A / 1B / 1C / 2A / 2B) sur une iteration.
            if (Object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.ArticleVinAlcool))
            {
                businessResult.Merge(AjouterMouvementVinAlcSuspendus(iteration, suspProduit, vinAlc, dicMouvementRepliRenoncement, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant));
            }
            // Cumul du stock de démarrage.
            else if (Object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StockEntreeVinAlc))
            {
                // The += accumulates across every opening-stock line of the same product. For
                // example, two lines whose entry volumes are 10 and 5 give an opening stock of 15.
                suspProduit.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);

                // Renseigner le code balise pour la ligne de stock du début de période.
                iteration.CodeBalise = CodeBaliseEnum.BalanceBalise020;
            }

            // The closing stock is updated for every line routed here, whatever its nature, by
            // carrying forward the running value stored on the product.
            suspProduit.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, suspProduit.StockFinPeriode, vinAlc);

            return businessResult;
        }

        /// <summary>
        /// Fait l'ajout des mouvements du vin alcool
        /// </summary>
        /// <param name="iteration">Iteration de la balance</param>
        /// <param name="echangeBeaujolaisSuspProduit">Produit suspendu beaujolais</param>
        /// <param name="vinAlc">Vin alcool</param>
        /// <param name="dicMouvementRepliRenoncement">Le dictionnaire contenant les indications de repli/renoncement</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>        
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="estControleParametres">Est contrôle paramètres</param>
        /// <param name="statutDeclarant">Le statut déclarant</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult AjouterMouvementVinAlcSuspendus(DRMBalanceIterationBALAN iteration,
                                                                      EchangeBeaujolaisSuspProduit echangeBeaujolaisSuspProduit,
                                                                      VinAlc vinAlc,
                                                                      Dictionary<Guid, bool> dicMouvementRepliRenoncement,
                                                                      RapportErreurDematerialisation rapportErreur,
                                                                      IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                      bool estControleParametres,
                                                                      ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Each distinct packaging gets one node per suspended product, and its entries and
            // exits objects are created lazily on first use. The packaging is derived from the
            // line's centilisation and container type.
            BusinessResult businessResult = new BusinessResult();

            // A null packaging sends the line to the error report below instead of the message.
            Centilisation? centilisation = DonnerCentilisationBeaujolais(iteration.Centilisation, iteration.TypeContenant);

            if (centilisation != null)
            {
                // Est-ce que nous avons déjà créé le conditionnement pour le produit.
                EchangeBeaujolaisSuspProduitCentilisation suspProdCentilisaiton = echangeBeaujolaisSuspProduit.CentilisationProduitSuspendus.FirstOrDefault(x => x.ConditionnementProduit == centilisation);

                // Si on n'a pas encore ajouté le conditionnement pour ce produit, on l'ajoute.
                if (suspProdCentilisaiton == null)
                {
                    suspProdCentilisaiton = new EchangeBeaujolaisSuspProduitCentilisation
                    {
                        ConditionnementProduit = centilisation.Value
                    };

                    echangeBeaujolaisSuspProduit.CentilisationProduitSuspendus.Add(suspProdCentilisaiton);
                }

                // The entry test runs first, so a line that passes both tests is counted as an
                // entry. A line that passes neither still reaches the post-processing step.
                if (DematerialisationRules.EstEntree(iteration))
                {
                    if (suspProdCentilisaiton.EntreesVinSuspendus == null)
                    {
                        suspProdCentilisaiton.EntreesVinSuspendus = new EchangeBeaujolaisSuspEntrees();
                    }

                    // Entrées vin alc.
                    if (String.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Vin), StringComparison.OrdinalIgnoreCase))
                    {
                        // The entry call passes vinAlc before the packaging value, while the exit
                        // call below passes the packaging first. Keep the order of each call when
                        // changing it.
                        businessResult.Merge(AjouterMouvementEntreesVinAlcSuspendus(iteration, suspProdCentilisaiton.EntreesVinSuspendus, vinAlc, centilisation.Value, dicMouvementRepliRenoncement, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant));
                    }
                    // Entrées produits dérivés.
                    else if (String.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase))
                    {
                        // Derived-product entries are added without merging any result.
                        AjouterMouvementEntreesProduitDeriveSuspendus(iteration, suspProdCentilisaiton.EntreesVinSuspendus);
                    }
                }
                else if (DematerialisationRules.EstSortie(iteration))
                {
                    if (suspProdCentilisaiton.SortiesVinSuspendus == null)
                    {
                        suspProdCentilisaiton.SortiesVinSuspendus = new EchangeBeaujolaisSuspSorties();
                    }

                    // Sorties vin alc.
                    if (String.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Vin), StringComparison.OrdinalIgnoreCase))
                    {
                        // Wine exits receive the repli map, so flagged movements can be declared
                        // accordingly inside that helper.
                        businessResult.Merge(AjouterMouvementSortiesVinAlcSuspendus(iteration, suspProdCentilisaiton.SortiesVinSuspendus, centilisation.Value, vinAlc, dicMouvementRepliRenoncement, rapportErreur, fournisseurDonnees, estControleParametres));
                    }
                    // Sorties produits dérivés.
                    else if (String.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase))
                    {
                        businessResult.Merge(AjouterMouvementSortiesProduitDeriveSuspendus(iteration, suspProdCentilisaiton.SortiesVinSuspendus, rapportErreur, fournisseurDonnees, estControleParametres));
                    }
                }

                // Post-processing runs for every line with a recognised packaging, after its entry
                // or exit was added, using that packaging node's tag-to-iteration dictionary.
                DematerialisationRules.TraitementsPostAjoutsMouvements(suspProdCentilisaiton.DicBalisesIterationsBALAN, iteration, rapportErreur, estControleParametres);
            }
            else
            {
                // For an unknown packaging, no node is created and an error is reported. The
                // centilisation is shown with up to three decimals in the current culture: for
                // example, 0.75 prints as 0.75 under an invariant-style culture or as 0,75 under
                // French, and 75 prints as 75. The caller still updates the closing stock
                // afterwards.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(
                    iteration,
                    rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.CondtionnementNonReferencee",
                        String.Format(CultureInfo.CurrentCulture, "{0:0.###}", iteration.Centilisation),
                        iteration.TypeConditionnement),
                    true);
            }

            return businessResult;
        }
    }
}
