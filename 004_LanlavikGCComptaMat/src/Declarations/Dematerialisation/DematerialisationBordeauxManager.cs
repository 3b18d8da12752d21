/*
 * Builds the Bordeaux form of the dematerialised DRM declaration as XML and supplies the shared
 * dematerialisation code with this portal's settings: decimal counts, balise code groups and
 * product checks. TraiterDRMDematerialisee loads the VinAlc list and the EntrFisc from the data
 * provider and checks the warehouse status. It then fills a MessageInterprofession through
 * DematerialisationBordeauxRules and, when a file is requested, serializes it against the
 * bordeaux.xsd schema. Every step merges into one BusinessResult, and a failure returns it early.
 * The four Verifier predicates mirror the groups built by DonnerListeCodeBalise, so a code added
 * to one must be added to the other or TrierCodesBalise will drop it.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe de traitement et de création Bordeaux
    /// </summary>
    public class DematerialisationBordeauxManager : DematerialisationXMLManager
    {
        /// <summary>
        /// Indicateur pour la gestion des volumes en Litre pour les volumes effectifs
        /// </summary>
        public static readonly bool EstVolumeEffExprimeEnLitre = false;

        /// <summary>
        /// Indicateur pour la gestion des volumes en Litre pour les volumes en comptes de prise en charge
        /// </summary>
        public static readonly bool EstVolumeAPExprimeEnLitre = false;

        /// <inheritdoc />
        internal override int NbDecimalesVolumes
        {
            get
            {
                // Passed to TraiterDematBordeauxApresCompletion as the number of decimals used for
                // volumes.
                return 5;
            }
        }

        /// <inheritdoc />
        internal override int NbDecimalesTav
        {
            get
            {
                // Passed to CompleterDematBordeauxIdentificationDeclarant as the number of
                // decimals used for Tav values.
                return 2;
            }
        }

        /// <inheritdoc />
        public override bool EstVolumeEnLitre
        {
            get
            {
                // Reads the static field, so changing EstVolumeEffExprimeEnLitre changes what
                // callers of this property see.
                return DematerialisationBordeauxManager.EstVolumeEffExprimeEnLitre;
            }
        }

        /// <inheritdoc />
        public override bool EstGestionCodeINAO
        {
            get
            {
                // Set to true because INAO codes are required here, which
                // ControlerVinAlcPourPourSpecificitePortail enforces per product.
                return true;
            }
        }

        /// <inheritdoc />
        public override bool EstGestionCodeInterpro
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId, DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT, RapportErreurDematerialisation rapportErreur, bool doitGenererFichier, bool estControleParametres)
        {
            // Rejects a null provider before any call is made on it.
            Requires.NotNull<IDematerialisationManagerDataProvider>(fournisseurDonnees, "fournisseurDonnees");
            // The error trace file is cleared only on a generating run, so a control-only run
            // (doitGenererFichier false) leaves it untouched.
            if (doitGenererFichier)
            {
                fournisseurDonnees.EffacerFichierTraceErreur();
            }
            MessageInterprofession messageInterprofession;
            // Value stays null unless XML is actually produced: on a control-only run, on any
            // failure, or when the XSD is not found.
            BusinessResult<byte[]> businessResult = new BusinessResult<byte[]>
            {
                Value = null
            };
            BusinessResult<IEnumerable<VinAlc>> businessResult2 = fournisseurDonnees.DonnerListeVinAlc();
            // Merge carries the load errors into the single result, and the check right after it
            // keeps later steps from using a missing list or warehouse.
            businessResult.Merge(businessResult2);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            BusinessResult<EntrFisc> businessResult3 = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            businessResult.Merge(businessResult3);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            // A warehouse that fails the Bordeaux status rules stops processing before any message
            // is built.
            businessResult.Merge(this.ControlerStatutEntrepotFiscal(businessResult3.Value));
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            // The four completion steps below run with no check between them, so their errors all
            // pile up in businessResult and rapportErreur before the one test that follows them.
            messageInterprofession = DematerialisationBordeauxRules.InitialiserDematDouanesMessageInterprofession();
            businessResult.Merge(DematerialisationBordeauxRules.CompleterIdentification(messageInterprofession.DeclarationRecapitulative.IdentificationDeclarant, businessResult3.Value, estControleParametres));
            businessResult.Merge(DematerialisationBordeauxRules.CompleterPeriode(messageInterprofession.DeclarationRecapitulative.Periode, dtFinDeclaration));
            // The base class label dictionary passed here is the same one
            // RenseignerLibelleCielSurContratAchat uses at the end of this method.
            businessResult.Merge(DematerialisationBordeauxRules.CompleterDematBordeauxIdentificationDeclarant(iterationsBALAN, iterationsCAPSUDemat, iterationCONTRAT, iterationsNAPUR, iterationsTITREMVT, messageInterprofession, businessResult2.Value.ToList<VinAlc>(), rapportErreur, businessResult3.Value, dtFinDeclaration, NbDecimalesTav, estControleParametres, fournisseurDonnees, base.DictionnaireLibelleCielParMvtComptaDetailId));
            // Each ToList call builds a separate list from the same VinAlc sequence.
            businessResult.Merge(DematerialisationBordeauxRules.TraiterDematBordeauxApresCompletion(iterationsBALAN, messageInterprofession, rapportErreur, dtFinDeclaration, NbDecimalesVolumes, businessResult2.Value.ToList<VinAlc>(), estControleParametres));
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }
            if (doitGenererFichier)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The provider writes the schema into the stream. If it returns false, no XML
                    // is created, no error is added and Value stays null.
                    if (fournisseurDonnees.DonnerFichierXsd(this.NomFichierXsd, stream))
                    {
                        // The same stream, now holding the schema, is handed to CreerXml for
                        // serializing the message.
                        BusinessResult<byte[]> businessResult4 = DematerialisationXMLManager.CreerXml(typeof(MessageInterprofession), messageInterprofession, stream, fournisseurDonnees);
                        businessResult.Merge(businessResult4);
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }
                        businessResult.Value = businessResult4.Value;
                    }
                }
            }
            // Runs whether or not a file was generated, but only after completion succeeded,
            // because every earlier failure returns before this line.
            this.RenseignerLibelleCielSurContratAchat(iterationCONTRAT);
            return businessResult;
        }

        /// <inheritdoc />
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            var list = new List<CodeBaliseEnum>();
            // Non-short-circuit & on bools gives the same result as &&. For example, acquittes
            // true, entree true and sortie false give only DETEN and DTNAQ, while all four flags
            // true give all 39 codes.
            if (acquittes & entree)
            {
                list.Add(CodeBaliseEnum.DETEN);
                list.Add(CodeBaliseEnum.DTNAQ);
            }

            if (acquittes & sortie)
            {
                list.Add(CodeBaliseEnum.DETSO);
                list.Add(CodeBaliseEnum.NORGI);
                list.Add(CodeBaliseEnum.SYEXPE);
            }

            if (suspendus & entree)
            {
                list.Add(CodeBaliseEnum.DETSP);
                list.Add(CodeBaliseEnum.DENTI);
                list.Add(CodeBaliseEnum.DTSUS);
                list.Add(CodeBaliseEnum.TYACS);
                list.Add(CodeBaliseEnum.AMACS);
                list.Add(CodeBaliseEnum.CDACP);
                list.Add(CodeBaliseEnum.CDPST);
                list.Add(CodeBaliseEnum.CDAAC);
                list.Add(CodeBaliseEnum.CIVAP);
                list.Add(CodeBaliseEnum.NUIT);
                list.Add(CodeBaliseEnum.NOSPR);
                list.Add(CodeBaliseEnum.NPSMT);
                list.Add(CodeBaliseEnum.NOSREC);
            }

            if (suspendus & sortie)
            {
                list.Add(CodeBaliseEnum.DETSS);
                list.Add(CodeBaliseEnum.DDSSU);
                list.Add(CodeBaliseEnum.SYEXPT);
                list.Add(CodeBaliseEnum.CDOPER);
                list.Add(CodeBaliseEnum.CDPSS);
                list.Add(CodeBaliseEnum.CDPDS);
                list.Add(CodeBaliseEnum.NOSDES);
                list.Add(CodeBaliseEnum.NOMDES);
                list.Add(CodeBaliseEnum.CDADEL);
                list.Add(CodeBaliseEnum.CDPAS);
                list.Add(CodeBaliseEnum.CDPDE);
                list.Add(CodeBaliseEnum.NOSPA);
                list.Add(CodeBaliseEnum.NOMPA);
                list.Add(CodeBaliseEnum.DAPM);
                list.Add(CodeBaliseEnum.CDPCE);
                list.Add(CodeBaliseEnum.NOSPCE);
                list.Add(CodeBaliseEnum.NOMPCE);
                list.Add(CodeBaliseEnum.CDCMM);
                list.Add(CodeBaliseEnum.CDIMA);
                list.Add(CodeBaliseEnum.CDICO);
                list.Add(CodeBaliseEnum.IDECP);
            }

            return list;
        }

        /// <inheritdoc />
        public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
        {
            // Rejects a null list before it is enumerated.
            Requires.NotNull<List<CodeBaliseEnum>>(listeATrier, "listeATrier");
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            List<string> list4 = new List<string>();
            // Each code goes into the first group whose predicate matches, and a code matching
            // none is left out of the result. Duplicates in the input stay duplicated.
            foreach (CodeBaliseEnum codeBaliseEnum in listeATrier)
            {
                if (DematerialisationBordeauxManager.VerifierAcquittesEntrees(codeBaliseEnum))
                {
                    // The text added is the resource string of the enum value, not its name.
                    list.Add(codeBaliseEnum.GetResourceString<CodeBaliseEnum>());
                }
                else if (DematerialisationBordeauxManager.VerifierSuspendusEntrees(codeBaliseEnum))
                {
                    list2.Add(codeBaliseEnum.GetResourceString<CodeBaliseEnum>());
                }
                else if (DematerialisationBordeauxManager.VerifierAcquittesSorties(codeBaliseEnum))
                {
                    list3.Add(codeBaliseEnum.GetResourceString<CodeBaliseEnum>());
                }
                else if (DematerialisationBordeauxManager.VerifierSuspendusSorties(codeBaliseEnum))
                {
                    list4.Add(codeBaliseEnum.GetResourceString<CodeBaliseEnum>());
                }
            }

            // Argument order differs from fill order: list holds acquitted entries, list3
            // acquitted exits, list2 suspended entries and list4 suspended exits. For example, an
            // input of DETSS then DETEN yields groups in which DETEN comes before DETSS.
            return DematerialisationRules.CreerListeAAfficherCodeBalises(list, list3, list2, list4);
        }

        /// <summary>
        /// Vérifie si le code de la balise est un code de balise suspendu de sortie
        /// </summary>
        /// <param name="codeBalise">The code Balise.</param>
        /// <returns>vrai si le code est un code de balise suspendu de sortie</returns>
        private static bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // Holds the same 21 codes that DonnerListeCodeBalise adds when suspendus and sortie
            // are both set.
            return codeBalise == CodeBaliseEnum.DETSS || codeBalise == CodeBaliseEnum.DDSSU || codeBalise == CodeBaliseEnum.SYEXPT || codeBalise == CodeBaliseEnum.CDOPER || codeBalise == CodeBaliseEnum.CDPSS || codeBalise == CodeBaliseEnum.CDPDS || codeBalise == CodeBaliseEnum.NOSDES || codeBalise == CodeBaliseEnum.NOMDES || codeBalise == CodeBaliseEnum.CDADEL || codeBalise == CodeBaliseEnum.CDPAS || codeBalise == CodeBaliseEnum.CDPDE || codeBalise == CodeBaliseEnum.NOSPA || codeBalise == CodeBaliseEnum.NOMPA || codeBalise == CodeBaliseEnum.DAPM || codeBalise == CodeBaliseEnum.CDPCE || codeBalise == CodeBaliseEnum.NOSPCE || codeBalise == CodeBaliseEnum.NOMPCE || codeBalise == CodeBaliseEnum.CDCMM || codeBalise == CodeBaliseEnum.CDIMA || codeBalise == CodeBaliseEnum.CDICO || codeBalise == CodeBaliseEnum.IDECP;
        }

        /// <summary>
        /// Vérifie si le code de la balise est un code de balise acquitté de sortie
        /// </summary>
        /// <param name="codeBalise">The code Balise.</param>
        /// <returns>vrai si le code est un code de balise acquitté de sortie</returns>
        private static bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            // Holds the same 3 codes that DonnerListeCodeBalise adds when acquittes and sortie are
            // both set.
            return codeBalise == CodeBaliseEnum.DETSO || codeBalise == CodeBaliseEnum.NORGI || codeBalise == CodeBaliseEnum.SYEXPE;
        }

        /// <summary>
        /// Vérifie si le code de la balise est un code de balise suspendu d'entrée
        /// </summary>
        /// <param name="codeBalise">The code Balise.</param>
        /// <returns>vrai si le code est un code de balise suspendu d'entrée</returns>
        private static bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // Holds the same 13 codes that DonnerListeCodeBalise adds when suspendus and entree
            // are both set.
            return codeBalise == CodeBaliseEnum.DETSP || codeBalise == CodeBaliseEnum.DENTI || codeBalise == CodeBaliseEnum.DTSUS || codeBalise == CodeBaliseEnum.TYACS || codeBalise == CodeBaliseEnum.AMACS || codeBalise == CodeBaliseEnum.CDACP || codeBalise == CodeBaliseEnum.CDPST || codeBalise == CodeBaliseEnum.CDAAC || codeBalise == CodeBaliseEnum.CIVAP || codeBalise == CodeBaliseEnum.NUIT || codeBalise == CodeBaliseEnum.NOSPR || codeBalise == CodeBaliseEnum.NPSMT || codeBalise == CodeBaliseEnum.NOSREC;
        }

        /// <summary>
        /// Vérifie si le code de la balise est un code de balise acquitté d'entrée
        /// </summary>
        /// <param name="codeBalise">The code Balise.</param>
        /// <returns>vrai si le code est un code de balise acquitté d'entrée</returns>
        private static bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // Holds the same 2 codes that DonnerListeCodeBalise adds when acquittes and entree are
            // both set.
            return codeBalise == CodeBaliseEnum.DETEN || codeBalise == CodeBaliseEnum.DTNAQ;
        }

        /// <inheritdoc />
        internal override string NomFichierXsd
        {
            get
            {
                // Name handed to fournisseurDonnees.DonnerFichierXsd to fetch the schema used in
                // TraiterDRMDematerialisee.
                return "bordeaux.xsd";
            }
        }

        /// <inheritdoc />
        public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
        {
            BusinessResult businessResult = new BusinessResult();
            // An error is raised only when both conditions hold. A blank or whitespace-only code
            // whose fiscal label makes the INAO code compulsory fails, while the same blank code
            // under another label passes.
            if (string.IsNullOrWhiteSpace(vinAlc.DematCodeINAO) && DematerialisationRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
            {
                // The error is bound to the DematCodeINAO member so it can be shown against that
                // field.
                businessResult.AddError<string>(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire, BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire, new object[0]);
            }
            return businessResult;
        }

        /// <inheritdoc />
        public override bool EstGereLibelleCiel()
        {
            // Set to true so that shared code knows this portal handles CIEL labels, which
            // RenseignerLibelleCielSurContratAchat below relies on.
            return true;
        }

        /// <inheritdoc />
        public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
        {
            // Uses the base class DictionnaireLibelleCielParMvtComptaDetailId, the same map passed
            // into completion in TraiterDRMDematerialisee.
            DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
        }

        /// <inheritdoc />
        public override BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
        {
            // TraiterDRMDematerialisee calls this before building the message, so these status
            // rules decide whether processing continues.
            return DematerialisationBordeauxRules.ControlerStatutEntrepotFiscal(entrFisc);
        }

        /// <inheritdoc />
        public override Lanlavik.Data.BusinessResult<System.Collections.Generic.HashSet<Guid>> ControlerListeVinAlcPourSpecificitePortail(IEnumerable<VinAlc> listeVinAlc)
        {
            // Checks that the INAO code and the fiscal label are unique for each CIEL label across
            // the whole list, with the Guid set built by the rules class.
            return DematerialisationBordeauxRules.ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(listeVinAlc);
        }
    }
}
