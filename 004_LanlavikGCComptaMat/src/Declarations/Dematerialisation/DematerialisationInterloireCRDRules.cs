/*
 * Turns the capsule movement lines of a declaration into Interloire CRD capsule accounts.
 * TraiterCapsules walks the lines in order and stores each one in IterationCAPSUCourante, so the
 * helper methods read it from there. For each line it derives a capsule type from the colour, a
 * fiscal category from the capsule type string and an Interloire volume from the packaging type
 * and centilisation. Lines where all three resolve are grouped into one account per fiscal
 * category, with one entry per type and volume; each entry accumulates start stock, classified
 * entries or exits, and end stock. Other lines are reported once per label in the error report,
 * and ConsoliderMouvementInventaireCapsule separately nets an entry's surpluses against its
 * shortfalls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire;
using TypeCapsule = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire.TypeCapsule;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Contient les règles spécifiques à la démétérialisation des declarations GC en interloire CRD
    /// </summary>
    internal sealed class DematerialisationInterloireCRDRules
    {
        #region Gets et Sets

        /// <summary>
        /// La capsule qui est en cours de traitement dans la boucle d'itération des capsules
        /// </summary>
        private DRMBalanceIterationCAPSUDemat IterationCAPSUCourante { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Construteur de la classe DematerialisationInterloireCRDRules
        /// </summary>
        /// <param name="iterationCAPSU">Mouvements des emballages et capsules</param>
        /// <param name="rapportErreur">Erreurs de dématérialisation à afficher dans le rapport</param>
        /// <param name="dateDeclaration">Date de déclaration</param>
        /// <param name="activationDemat">True si la declaration a été réalisée avec l'option "Activer l'envoi dématérialisé"
        /// False si la déclaration a été réalisée avec l'option "Simulation d'envoi dématérialisé"</param>

        internal DematerialisationInterloireCRDRules(List<DRMBalanceIterationCAPSUDemat> iterationCAPSU, RapportErreurDematerialisation rapportErreur, DateTime dateDeclaration, bool activationDemat)
        {
            // Both label lists start empty for each instance, so a given error label is reported
            // at most once during the lifetime of this object.
            _iterationCAPSU = iterationCAPSU;
            _rapportErreur = rapportErreur;
            _dateDeclaration = dateDeclaration;
            _activationDematerialisation = activationDemat;
            _listeCapsulesNonGeres = new List<string>();
            _listeCapsulesRejetes = new List<string>();
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Calcul des comptes de capsules par catégorie fiscale
        /// </summary>
        internal List<EchangeInterloireCompteCrd> TraiterCapsules()
        {
            // Accounts are found by linear search, so the list holds at most one account per
            // fiscal category. Accounts appear in the order their category is first met among
            // accepted lines.
            List<EchangeInterloireCompteCrd> listeInterloireCompteCrd = new List<EchangeInterloireCompteCrd>();
            foreach (DRMBalanceIterationCAPSUDemat iterationCapsuleCourante in _iterationCAPSU)
            {
                // Every helper below reads this property instead of taking the line as a
                // parameter, so they give meaningful results only while this loop has set it.
                IterationCAPSUCourante = iterationCapsuleCourante;

                TypeCapsule? typeCapsule = DonnerTypeCapsule();
                FiscaliteCapsule? fiscaliteCapsule = DonnerFiscaliteCapsule();
                // All three lookups run for every line even when an earlier one fails, so the
                // error handling receives both the type outcome and the volume outcome.
                Centilisation? centilisation = DonnerCentilisationInterloire();

                // A line is added to an account only when its colour, capsule type string and
                // volume all resolve. Otherwise it goes to error handling and adds nothing to any
                // stock.
                if (typeCapsule.HasValue && fiscaliteCapsule.HasValue && centilisation.HasValue)
                {
                    // The label is the localized colour name, the product category, the
                    // centilisation with at most three decimals in invariant culture, and the
                    // unit. A centilisation of 0.750 therefore appears as 0.75 whatever the user
                    // culture.
                    string libelleCapsule = DematerialisationRules.ConstruireLibelleCapsule(
                                                            ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iterationCapsuleCourante.Couleur),
                                                            iterationCapsuleCourante.CategPdt,
                                                            String.Format(CultureInfo.InvariantCulture, "{0:0.###}", iterationCapsuleCourante.Centilisation),
                                                            "l");

                    EchangeInterloireCompteCrd compteCrd = listeInterloireCompteCrd.FirstOrDefault(crd => crd.CategorieFiscaleCapsules == fiscaliteCapsule.GetValueOrDefault());

                    if(compteCrd == null)
                    {
                        compteCrd = new EchangeInterloireCompteCrd() { CategorieFiscaleCapsules = fiscaliteCapsule.Value };
                        listeInterloireCompteCrd.Add(compteCrd);
                    }

                    // Entries are keyed on type and volume only, so two colours with the same type
                    // and volume share one entry. That entry keeps the label of the first line
                    // that created it.
                    EchangeInterloireCompteCrdCentilisation compteCentlisation = compteCrd.ConditionnementCapsules.FirstOrDefault(crd => crd.TypeCapsule == typeCapsule.GetValueOrDefault() && crd.VolumeCapsule == centilisation.GetValueOrDefault());

                    if(compteCentlisation == null)
                    {
                        compteCentlisation = new EchangeInterloireCompteCrdCentilisation() { TypeCapsule = typeCapsule.Value, VolumeCapsule = centilisation.Value, LibelleCapsule = libelleCapsule };
                        compteCrd.ConditionnementCapsules.Add(compteCentlisation);
                    }

                    //Calcul du stock de début de période
                    CalculerStockDebutPeriode(compteCentlisation);
                    //Ajout des entrees/sorties
                    AjouterMouvementCapsule(compteCentlisation);

                    //calcul du stock de fin de période
                    CalculerStockFinPeriode(compteCentlisation);
                }
                else
                {
                    // The colour case is checked first. The volume case is checked whenever the
                    // colour case does not report, which includes a missing colour whose label was
                    // already reported.
                    TraiterErreurCapsules(typeCapsule, centilisation);
                }
            }

            // An empty input list gives an empty result list.
            return listeInterloireCompteCrd;
        }

        /// <summary>
        /// Affiche les erreurs propres aux capsules.
        /// TM 33385
        /// </summary>
        /// <param name="typeCapsule">Type de capsule si la couleur est référencée, null sinon</param>
        /// <param name="centilisation">Centilisation de la capsule si non null</param>
        private void TraiterErreurCapsules(TypeCapsule? typeCapsule, Centilisation? centilisation)
        {
            // The label is built exactly as in TraiterCapsules, so the deduplication lists compare
            // identical strings for identical lines.
            string libelleCapsule = DematerialisationRules.ConstruireLibelleCapsule(
                                                    ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + IterationCAPSUCourante.Couleur),
                                                    IterationCAPSUCourante.CategPdt,
                                                    String.Format(CultureInfo.InvariantCulture, "{0:0.###}", IterationCAPSUCourante.Centilisation),
                                                    "l");

            // An unreferenced colour is reported with the flag false. Its label is remembered, so
            // later lines with the same label add no second entry.
            if (!typeCapsule.HasValue && !_listeCapsulesNonGeres.Contains(libelleCapsule))
            {
                DematerialisationRules.CompleterRapportErreur(
                    _rapportErreur,
                    false,
                    libelleCapsule,
                    _dateDeclaration,
                    String.Empty,
                    DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CouleurCapsuleNonReferencee"));
                _listeCapsulesNonGeres.Add(libelleCapsule);
            }
            else if (!centilisation.HasValue && !_listeCapsulesRejetes.Contains(libelleCapsule))
            {
                // A volume missing from the tables is reported with the flag true and tracked in
                // its own list, so the two kinds of message are deduplicated separately.
                DematerialisationRules.CompleterRapportErreur(
                    _rapportErreur,
                    true,
                    libelleCapsule,
                    _dateDeclaration,
                    String.Empty,
                    DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CentilisationNonReferencee"));
                _listeCapsulesRejetes.Add(libelleCapsule);
            }
        }

        /// <summary>
        /// Chooses the lookup table by packaging type. Any packaging other than bottle or
        /// cubitainer yields null, and the line is then handled as an unreferenced centilisation.
        /// </summary>
        private Centilisation? DonnerCentilisationInterloire()
        {
            // The centilisation is converted to double and then matched by exact key equality, so
            // 0.75 finds CL_75 but 0.7501 finds nothing.
            double produitCentilisable = Convert.ToDouble(IterationCAPSUCourante.Centilisation);

            if (IterationCAPSUCourante.TypeConditionnement == TypeConditionnementEnum.Bouteille)
            {
                return DonnerCentilisationBouteilleInterloire(produitCentilisable);
            }
            if (IterationCAPSUCourante.TypeConditionnement == TypeConditionnementEnum.Cubitainer)
            {
                return DonnerCentilisationBagInBoxInterloire(produitCentilisable);
            }

            return null;
        }

        /// <summary>
        /// Looks up the bottle table and returns null when the key is absent. For example, 4.0 is
        /// absent here but present in the bag-in-box table, so that volume resolves only for a
        /// cubitainer.
        /// </summary>
        private static Centilisation? DonnerCentilisationBouteilleInterloire(double centilisation)
        {
            Centilisation centilisationInterloire;
            bool? tauxTrouve = dictionnaireAssociationCentilisationBouteille.TryGetValue(centilisation, out centilisationInterloire);

            if(tauxTrouve == true)
            {
                return centilisationInterloire;
            }

            return null;
        }

        /// <summary>
        /// Same lookup against the bag-in-box table, whose smallest key is 1.5, so a cubitainer of
        /// 0.75 returns null.
        /// </summary>
        private static Centilisation? DonnerCentilisationBagInBoxInterloire(double centilisation)
        {
            Centilisation centilisationInterloire;
            bool? tauxTrouve = dictionnaireAssociationCentilisationBIB.TryGetValue(centilisation, out centilisationInterloire);

            if(tauxTrouve == true)
            {
                return centilisationInterloire;
            }

            return null;
        }

        /// <summary>
        /// Compares the capsule type string, ignoring case, with the data values of three
        /// ParametreCst.TypeCapsuleEnum members and maps each one to its own FiscaliteCapsule
        /// member. Any other string returns null.
        /// </summary>
        private FiscaliteCapsule? DonnerFiscaliteCapsule()
        {
            if (string.Equals(IterationCAPSUCourante.TypeCapsule, ParametreCst.TypeCapsuleEnum.VinTranquille.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return FiscaliteCapsule.Item065;
            }
            if (string.Equals(IterationCAPSUCourante.TypeCapsule, ParametreCst.TypeCapsuleEnum.VinMousseux.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return FiscaliteCapsule.Item150;
            }
            if (string.Equals(IterationCAPSUCourante.TypeCapsule, ParametreCst.TypeCapsuleEnum.VinMousseauxaroma.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                return FiscaliteCapsule.Item330;
            }
            return null;
        }

        /// <summary>
        /// Donne le type de capsule pour la couleur de la capsule courante
        /// </summary>
        /// <returns>Le type de capsule si le libelle de couleur courant est référencé par ITM</returns>
        private TypeCapsule? DonnerTypeCapsule()
        {
            // The colour alone sets the capsule type. Still-wine colours give T and sparkling
            // colours give M. A colour that matches neither gives null and is reported as
            // unreferenced.
            if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(IterationCAPSUCourante.Couleur))
            {
                // This test runs before the sparkling test, so a colour accepted by both rules
                // yields T.
                return TypeCapsule.T;
            }
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(IterationCAPSUCourante.Couleur))
            {
                return TypeCapsule.M;
            }
            
            return null;
        }
        
        /// <summary>
        /// Runs first for each accepted line. Only lines of nature Initial add to the start stock,
        /// and several initial lines for one entry accumulate. The line is also tagged with the
        /// start-stock code.
        /// </summary>
        private void CalculerStockDebutPeriode(EchangeInterloireCompteCrdCentilisation interloireCompteCrdCentilisation)
        {
            if (IterationCAPSUCourante.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Initial)
            {
                interloireCompteCrdCentilisation.StockDebutPeriode += (decimal)IterationCAPSUCourante.Quantite;
                IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.StockDebutPeriode;
            }
        }

        /// <summary>
        /// Only lines of nature Mouvemente are classified. The entries or exits group is created on
        /// first use, so an entry that only sees exits keeps a null entries group. The
        /// post-processing call runs for every such line after classification has set its
        /// CodeBalise. It also runs when Sens is neither entrant nor sortant, in which case no
        /// quantity is added.
        /// </summary>
        private void AjouterMouvementCapsule(EchangeInterloireCompteCrdCentilisation interloireCompteCrdCentilisation)
        {
            if (IterationCAPSUCourante.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Mouvemente)
            {
                if (IterationCAPSUCourante.Sens == ParametreCst.MvtComptaMatSens.Entrant)
                {
                    if (interloireCompteCrdCentilisation.EntreesCapsules == null)
                    {
                        interloireCompteCrdCentilisation.EntreesCapsules = new EchangeInterloireCompteCrdCentilisationEntreescapsules();
                    }

                    AjouterMouvementEntreesCapsules(interloireCompteCrdCentilisation.EntreesCapsules);
                }
                else if (IterationCAPSUCourante.Sens == ParametreCst.MvtComptaMatSens.Sortant)
                {
                    if (interloireCompteCrdCentilisation.SortiesCapsules == null)
                    {
                        interloireCompteCrdCentilisation.SortiesCapsules = new EchangeInterloireCompteCrdCentilisationSortiescapsules();
                    }

                    AjouterMouvementSortiesCapsules(interloireCompteCrdCentilisation.SortiesCapsules);
                }

                DematerialisationRules.TraitementsPostAjoutsMouvements(interloireCompteCrdCentilisation.DicBalisesIterationsCAPSUDemat, IterationCAPSUCourante, _rapportErreur, _activationDematerialisation);
            }
        }

        /// <summary>
        /// An inventory line becomes a surplus. Among the remaining lines, the return natures
        /// become Retours and every other entrant nature falls back to Achats.
        /// </summary>
        private void AjouterMouvementEntreesCapsules(EchangeInterloireCompteCrdCentilisationEntreescapsules entreesCapsules)
        {

            if (EstInventaire())
            {
                AjouterExcedentCapsule(entreesCapsules);
            }
            else
            {
                //entrée retour client
                if (EstRetourCapsule())
                {
                    AjouterRetourCapsule(entreesCapsules);
                }
                else
                {
                    AjouterAchatCapsule(entreesCapsules);
                }
            }

            
        }

        /// <summary>
        /// Adds the quantity and sets AchatsSpecified, the flag the generated serialization classes
        /// use to decide whether the value is written. It then tags the line as a capsule purchase.
        /// </summary>
        private void AjouterAchatCapsule(EchangeInterloireCompteCrdCentilisationEntreescapsules entreesCapsules)
        {
            entreesCapsules.Achats += (decimal)IterationCAPSUCourante.Quantite;
            entreesCapsules.AchatsSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.AchatsCapsules;
        }

        /// <summary>
        /// Case-insensitive match of NatureMvt against seven return natures. Any other code,
        /// including an unknown one, is not treated as a return.
        /// </summary>
        private bool EstRetourCapsule()
        {
            return string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourDuVinAprèsEssai.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourVinDansCuve.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourDuVinAprèsEssaiEB.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourVrac.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourDeGardeVrac.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourDeGardeEB.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.RetourDeGardeCubi.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same accumulate, flag and tag steps as for purchases, applied to returns.
        /// </summary>
        private void AjouterRetourCapsule(EchangeInterloireCompteCrdCentilisationEntreescapsules entreesCapsules)
        {
            entreesCapsules.Retours += (decimal)IterationCAPSUCourante.Quantite;
            entreesCapsules.RetoursSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.RetoursCapsules;
        }

        /// <summary>
        /// Surpluses recorded here may later be netted against the shortfall of the same entry by
        /// ConsoliderMouvementInventaireCapsule.
        /// </summary>
        private void AjouterExcedentCapsule(EchangeInterloireCompteCrdCentilisationEntreescapsules entreesCapsules)
        {
            entreesCapsules.Excedents += (decimal)IterationCAPSUCourante.Quantite;
            entreesCapsules.ExcedentsSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.ExcedentsCapsules;
        }

        /// <summary>
        /// Exits split in a fixed order: Derobage gives destruction, then inventory gives a
        /// shortfall, and every other sortant nature counts as a plain exit.
        /// </summary>
        private void AjouterMouvementSortiesCapsules(EchangeInterloireCompteCrdCentilisationSortiescapsules sortiesCapsules)
        {
            if (EstDestructionCapsule())
            {
                AjouterDestructionCapsule(sortiesCapsules);
            }
            else
            {
                if (EstInventaire())
                {
                    AjouterManquantCapsule(sortiesCapsules);
                }
                else
                {
                    AjouterSortieCapsule(sortiesCapsules);
                }
            }
        }

        /// <summary>
        /// Accumulates the quantity into Sortie, flags it as specified and tags the line.
        /// </summary>
        private void AjouterSortieCapsule(EchangeInterloireCompteCrdCentilisationSortiescapsules sortiesCapsules)
        {
            sortiesCapsules.Sortie += (decimal)IterationCAPSUCourante.Quantite;
            sortiesCapsules.SortieSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.SortiesCapsules;
        }

        /// <summary>
        /// Shared by entries and exits: an inventory line counts as a surplus when entrant and as a
        /// shortfall when sortant.
        /// </summary>
        private bool EstInventaire()
        {
            return string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.Inventaire.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Accumulates the quantity into Manquant, flags it and tags the line as a capsule
        /// shortfall.
        /// </summary>
        private void AjouterManquantCapsule(EchangeInterloireCompteCrdCentilisationSortiescapsules sortiesCapsules)
        {
            sortiesCapsules.Manquant += (decimal)IterationCAPSUCourante.Quantite;
            sortiesCapsules.ManquantSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.ManquantsCapsules;
        }

        /// <summary>
        /// Only the Derobage nature counts as destruction.
        /// </summary>
        private bool EstDestructionCapsule()
        {
            return string.Equals(IterationCAPSUCourante.NatureMvt, ParametreCst.MvtComptaMatNature.Derobage.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Accumulates the quantity into Destruction, flags it and tags the line.
        /// </summary>
        private void AjouterDestructionCapsule(EchangeInterloireCompteCrdCentilisationSortiescapsules sortiesCapsules)
        {
            sortiesCapsules.Destruction += (decimal)IterationCAPSUCourante.Quantite;
            sortiesCapsules.DestructionSpecified = true;
            IterationCAPSUCourante.CodeBalise = CodeBaliseEnum.DestructionCapsules;
        }

        /// <summary>
        /// Runs for every accepted line whatever its NatureLigne. Sens Entrant adds the quantity
        /// and any other Sens subtracts it. With a line of 100 marked Entrant, a purchase of 20 and
        /// an exit of 30, the entry ends at 90.
        /// </summary>
        private void CalculerStockFinPeriode(EchangeInterloireCompteCrdCentilisation interloireCompteCrdCentilisation)
        {
            if (IterationCAPSUCourante.Sens == ParametreCst.MvtComptaMatSens.Entrant)
            {
                interloireCompteCrdCentilisation.StockFinPeriode += (decimal)IterationCAPSUCourante.Quantite;
            }
            else
            {
                interloireCompteCrdCentilisation.StockFinPeriode -= (decimal)IterationCAPSUCourante.Quantite;
            }
        }

        /// <summary>
        /// Paragraphe 38.7 du document de specification
        ///	Excedents\manquants capsules:
        ///	La règle d’ocnsolidation est la suivantes :
        ///	Si un excédent de capsule est déclaré pour la réference C pour la saison N et  que lors de l’envoi une écriture est trouvé avec un excédent pour la recherche C et la saison N :
        ///	•	une précédente écriture a été envoyée dans le fichier C pour la saison N
        ///	•	L’écriture exitante est remplacée par l’idem dans laquelle on additionne les quantitées d’excédents
        /// </summary>
        /// <param name="capsule">Compte de capsules dont les excédents et manquants sont à consolider</param>
        public static void ConsoliderMouvementInventaireCapsule(EchangeInterloireCompteCrdCentilisation capsule)
        {
            // A group that is null, or whose value is not flagged as specified, counts as 0, so an
            // unflagged field never triggers netting.
            decimal entrees = (capsule.EntreesCapsules?.ExcedentsSpecified == true ? capsule.EntreesCapsules.Excedents : 0);
            decimal sorties = (capsule.SortiesCapsules?.ManquantSpecified == true ? capsule.SortiesCapsules.Manquant : 0);

            //Comme il est impossible de mettre en place un accesseur sur les propertyChoice des XSD générés pour dématérialiser l'interloire les méthodes suivantes aident à gérer les cas 
            void RemettreExcedentsAZero()
            {
                // Clears the surplus and its flag. The whole entries group becomes null when
                // neither purchases nor returns are specified, so it is not left empty.
                capsule.EntreesCapsules.Excedents = 0;
                capsule.EntreesCapsules.ExcedentsSpecified = false;
                if (!capsule.EntreesCapsules.AchatsSpecified && !capsule.EntreesCapsules.RetoursSpecified)
                {
                    capsule.EntreesCapsules = null;

                }
            }

            // Clears the shortfall and its flag. The whole exits group becomes null when neither
            // destruction nor exit is specified.
            void RemettreManquantsAZero()
            {
                capsule.SortiesCapsules.Manquant = 0;
                capsule.SortiesCapsules.ManquantSpecified = false;
                if (!capsule.SortiesCapsules.DestructionSpecified && !capsule.SortiesCapsules.SortieSpecified)
                {
                    capsule.SortiesCapsules = null;
                }
            }

            // Absolute difference of the two captured values: surplus 10 and shortfall 4 give 6.
            decimal CalculerQuantiteMouvementeeReelle()
            {
                return Math.Abs(entrees - sorties);
            }

            // Netting happens only when both sides are non-zero, so a lone surplus or a lone
            // shortfall stays unchanged.
            if (entrees != 0 && sorties != 0)
            {
                // Equal values cancel: surplus 5 and shortfall 5 clear both sides, which can leave
                // both groups null.
                if(entrees == sorties)
                {
                    RemettreExcedentsAZero();
                    RemettreManquantsAZero();
                }
                else if (entrees  > sorties)
                {
                    // Surplus 10 and shortfall 4: the surplus becomes 6 and the shortfall is
                    // cleared.
                    capsule.EntreesCapsules.Excedents = CalculerQuantiteMouvementeeReelle();
                    RemettreManquantsAZero();
                }
                else 
                {
                    // Surplus 3 and shortfall 7: the shortfall becomes 4 and the surplus is
                    // cleared.
                    capsule.SortiesCapsules.Manquant = CalculerQuantiteMouvementeeReelle();
                    RemettreExcedentsAZero();

                }
            }
        }

        #endregion

        #region Attributs

        /// <summary>
        /// Les mouvements des capsules de la DRM
        /// </summary>
        private readonly List<DRMBalanceIterationCAPSUDemat> _iterationCAPSU;
        /// <summary>
        /// Le rapport d'erreur da la dématérialisation
        /// </summary>
        private readonly RapportErreurDematerialisation _rapportErreur;
        /// <summary>
        /// La date de la déclaration
        /// </summary>
        private readonly DateTime _dateDeclaration;
        /// <summary>
        /// Liste des capsules non gérées [:TM 33385:]
        /// </summary>
        private readonly List<string> _listeCapsulesNonGeres;
        /// <summary>
        /// Liste des capsules rejetées [:TM 33385:]
        /// </summary>
        private readonly List<string> _listeCapsulesRejetes;
        /// <summary>
        /// Permet de savoir s'il faut vérifier les contraintes dans le campus suivant si la déclaration a été faite avec l'option "Activer
        /// l'envoi dématérialisé" ou avec l'option "Simulation d'envoi dématérialisé"
        /// </summary>
        private readonly bool _activationDematerialisation;
        #endregion

        #region Constantes

        /// <summary>
        /// Liste des bouteilles
        /// </summary>
        private static Dictionary<double, Centilisation> dictionnaireAssociationCentilisationBouteille = new Dictionary<double, Centilisation>()
        {
            { 0.100, Centilisation.CL_10 },
            { 0.125, Centilisation.CL_12_5 },
            { 0.187, Centilisation.CL_18_7 },
            { 0.200, Centilisation.CL_20 },
            { 0.250, Centilisation.CL_25 },
            { 0.350, Centilisation.CL_35 },
            { 0.375, Centilisation.CL_37_5 },
            { 0.500, Centilisation.CL_50 },
            { 0.620, Centilisation.CL_62 },
            { 0.700, Centilisation.CL_70 },
            { 0.750, Centilisation.CL_75 },
            { 0.990, Centilisation.CL_99 },
            { 1.000, Centilisation.CL_100 },
            { 1.500, Centilisation.CL_150 },
            { 1.750, Centilisation.CL_175 },
            { 2.000, Centilisation.CL_200 },
            { 2.250, Centilisation.CL_225 },
            { 3.000, Centilisation.CL_300 },
            { 5.000, Centilisation.CL_500 },
            { 5.500, Centilisation.CL_550 },
            { 6.000, Centilisation.CL_600 },
            { 8.000, Centilisation.CL_800 },
            { 10.00, Centilisation.CL_1000 }
        };

        /// <summary>
        /// Liste des Bags in Box
        /// </summary>
        private static Dictionary<double, Centilisation> dictionnaireAssociationCentilisationBIB = new Dictionary<double, Centilisation>()
        {
            { 1.500, Centilisation.BIB_150 },
            { 2.000, Centilisation.BIB_200 },
            { 2.250, Centilisation.BIB_225 },
            { 2.500, Centilisation.BIB_250 },
            { 3.000, Centilisation.BIB_300 },
            { 4.000, Centilisation.BIB_400 },
            { 5.000, Centilisation.BIB_500 },
            { 5.500, Centilisation.BIB_550 },
            { 6.000, Centilisation.BIB_600 },
            { 8.000, Centilisation.BIB_800 },
            { 10.00, Centilisation.BIB_1000 },
            { 15.00, Centilisation.BIB_1500 },
            { 20.00, Centilisation.BIB_2000 },
            { 21.00, Centilisation.BIB_2100 },
            { 22.00, Centilisation.BIB_2200 },
            { 25.00, Centilisation.BIB_2500 },
            { 30.00, Centilisation.BIB_3000 },
            { 32.00, Centilisation.BIB_3200 },
            { 33.00, Centilisation.BIB_3300 }
        };

        #endregion
    }
}
