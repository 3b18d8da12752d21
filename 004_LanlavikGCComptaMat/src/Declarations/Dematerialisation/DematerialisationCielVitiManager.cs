using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RequeteesBalance;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe de dématérialisation pour le format CIEL Viti.
    /// </summary>
    public class DematerialisationCielVitiManager : DematerialisationXMLManager
    {
        /// <summary>
        /// Indiques, si le volume effectif actuel est en litre ou en Hecto.
        /// </summary>
        public static readonly bool EstVolumeEffExprimeEnLitre;

        /// <summary>
        /// Indiques, si le volume AP actuel est en litre ou en Hecto.
        /// </summary>
        public static readonly bool EstVolumeAPExprimeEnLitre;

        /// <summary>
        /// Indique si le format officiel gère les volumes AP ou effectifs en litre (si ce n'est pas en litre, on indique ce sera en Hectolitre).
        /// </summary>
        public override bool EstVolumeEnLitre
        {
            get
            { return EstVolumeEffExprimeEnLitre; }
        }

        /// <summary>
        /// Retourne true si le format de dématérialisation nécessite de déclarer le code INAO des vinAlc.
        /// </summary>
        public override bool EstGestionCodeINAO
        { get { return true; } }

        /// <summary>
        /// Retourne true si le format de dématérialisation nécessite de déclarer le code d'appellation pour la variété VIN APPELL.
        /// </summary>
        /// <remarks>par défaut à faux, à redéfinir dans les classes filles spécifiques de déclaration.</remarks>
        public override bool EstGestionCodeInterpro
        {
            get { return false; }
        }

        /// <summary>
        /// Retourne le nom du fichier Xsd de dématérialisation CIELViti.
        /// </summary>
        internal override string NomFichierXsd
        { get { return "cielViti.xsd"; } }

        /// <summary>
        /// Retourne le nombre de décimales qui nécessite d'être affichées pour les volumes.
        /// </summary>
        internal override int NbDecimalesVolumes
        { get { return 5; } }

        /// <summary>
        /// Retourne le nombre de décimales qui nécessite d'être affichées pour les titres.
        /// </summary>
        internal override int NbDecimalesTav
        { get { return 2; } }


        /// <summary>
        /// Réalise le contrôle vinAlc par rapport au format CielViti.
        /// </summary>
        /// <param name="vinAlc">Le vinAlc a contrôler.</param>
        /// <returns>Le résultat du contrôle.</returns>
        public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
        {
            // An empty result means the wine passes. An error is added only when the INAO code is
            // blank and its fiscal label makes the code mandatory.
            var resultat = new BusinessResult();

            //Cas du code INAO
            if (String.IsNullOrWhiteSpace(vinAlc.DematCodeINAO) &&
                DematerialisationRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
            {
                resultat.AddError(() => vinAlc.DematCodeINAO,
                                  BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire,
                                  BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
            }

            return resultat;
        }

        /// <summary>
        /// Retourne la liste des balises CielViti sous forme CodeBaliseEnum correspondant à la demande de filtre.
        /// </summary>
        /// <param name="acquittes">Indique si l'utilisateur souhaite ces balises acquittées.</param>
        /// <param name="suspendus">Indique si l'utilisateur souhaite ces balises suspendus.</param>
        /// <param name="entree">Indique si l'utilisateur souhaite ces balises entrées.</param>
        /// <param name="sortie">Indique si l'utilisateur souhaite ces balises Sorties.</param>
        /// <returns>La liste des balises correspondant à la demande.</returns>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            // The codes are appended in a fixed order: suspended entries, paid entries, suspended
            // exits, then paid exits. If all flags are false, the list is empty. Each code appears
            // at most once because the four groups do not overlap.
            var listeCodeBalise = new List<CodeBaliseEnum>();

            // Direction and duty status combine as a cross product. Entry with only suspended
            // selected gives the 14 suspended entry codes.
            if (entree)
            {
                if (suspendus)
                {
                    // This group must stay in step with EstSuspendusEntrees, for the same sorting
                    // reason.
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_VolumeProduit);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_AchatReintegration);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_AutresEntreesSuspendu);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_RepliEntree);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_Manipulation);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_IntégrationVCI);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_ReplacementSuspension);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_EmbouteillageEntree);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_RelogementEntree);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_TravailAFaconEntree);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_DistillationEntree);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleAchat);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleRetour);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleExcedent);
                }

                if (acquittes)
                {
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_Achat);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_AutresEntreesAquitte);
                }
            }

            if (sortie)
            {
                if (suspendus)
                {
                    // This group must stay in step with EstSuspendusSorties, because
                    // TrierCodesBalise uses that method to classify the same codes.
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_VentreFranceCRDSuspendu);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_VentreFranceCDRAcquitte);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_SortieDefinitive);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_ConsoDegustation);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_AutresSortiesSuspendu);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_RepliSortie);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_Fabrication);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_RevendicationVCI);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_MouvementInterne);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_EmbouteillageSortie);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_RelogementSortie);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_TravailAFaconSortie);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_DistillationSortie);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleUtilisation);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleDestruction);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_CapsuleManquant);
                }

                if (acquittes)
                {
                    // Contains COREPRI, which is classified by EstAcquittesSorties; keep both
                    // lists aligned.
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_Ventes);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_Replacement);
                    listeCodeBalise.Add(CodeBaliseEnum.CielViti_AutresSortiesAcquitte);
                }
            }

            return listeCodeBalise;
        }

        /// <summary>
        /// Indique si le format de sortie gère ou non les libellés ciel sur balises InfoDescendant.
        /// </summary>
        /// <returns><c>true</c> si le format de sortie gère cette option, <c>false</c> simon.</returns>
        public override bool EstGereLibelleCiel()
        {
            // Returning true makes callers fill CIEL labels on descendant tags for this format.
            return true;
        }

        /// <summary>
        /// Renseigner les libellés Ciels sur l'itération de contrat en fonction du format sélectionné et sur les infos/mouvements descendants.
        /// </summary>
        /// <param name="iterationCONTRAT">Liste des contrats de la DM grain..</param>
        public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
        {
            // The dictionary passed here is filled during iteration completion. Calling this
            // before that step would find no labels.
            DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
        }

        /// <summary>
        /// Réalise l'export du fichier CIELViti.
        /// </summary>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="entrFiscId">Identifiant de l'entrepôt fiscal</param>
        /// <param name="dtFinDeclaration">Date de fin de la déclaration.</param>
        /// <param name="iterationsBALAN">Liste des vins dans le cadre BALAN.</param>
        /// <param name="iterationsCAPSUDemat">Liste des vins dans le cadre CAPSU.</param>
        /// <param name="iterationsNAPUR">Liste des vins dans le cadre NAPUR.</param>
        /// <param name="iterationsTITREMVT">Itérations CIELViti du TTITREMVT.</param>
        /// <param name="iterationCONTRAT">Liste des contrats de la DM grain.</param>
        /// <param name="rapportErreur">Le rapport d'erreur.</param>
        /// <param name="doitGenererFichier">Détermine si le methode doit générer du contenu XML ou si elle s'arrête à la validation.</param>
        /// <param name="estControleParametres">True si le traitement doit controler les paramètres du mis en chai sinon false.</param>
        /// <returns>Le résultat de l'export.</returns>
        public override BusinessResult<byte[]> TraiterDRMDematerialisee(
            IDematerialisationManagerDataProvider fournisseurDonnees,
            Guid entrFiscId,
            DateTime dtFinDeclaration,
            List<DRMBalanceIterationBALAN> iterationsBALAN,
            List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
            List<DRMBalanceIterationNAPUR> iterationsNAPUR,
            List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT,
            List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
            RapportErreurDematerialisation rapportErreur, 
            bool doitGenererFichier,
            bool estControleParametres)
        {
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            // Value starts as null and is set only after XML creation succeeds. Every early return
            // therefore carries a null file.
            var resultat = new BusinessResult<byte[]>
                               {
                                   Value = null
                               };

            var parametres = new ParametreDematCielViti
                                    {
                                        FournisseurDonnees = fournisseurDonnees,
                                        EntrFiscId = entrFiscId,
                                        DtFinDeclaration = dtFinDeclaration,
                                    };

            // Any failure in building or controlling the declaration ends processing here, before
            // the schema is loaded.
            var resultatDemat = TraiterDRMDematerialiseeMouvementBalance(parametres, iterationsBALAN, iterationsCAPSUDemat, iterationsNAPUR, iterationsTITREMVT,
                                                            iterationCONTRAT, rapportErreur, doitGenererFichier, estControleParametres);
            resultat.Merge(resultatDemat);
            if (!resultat.IsSuccess)
                return resultat;

            //Génération du fichier xml
            if (doitGenererFichier)
            {
                using (var fluxXsd = new MemoryStream())
                {
                    // On récupère le fichier XSD à déclarer
                    if (fournisseurDonnees.DonnerFichierXsd(NomFichierXsd, fluxXsd))
                    {
                        // The paid-duty collection is emptied just before serialisation, so those
                        // entries never reach the XML file. This changes the object held by
                        // resultatDemat and happens only after the full validation has succeeded.
                        resultatDemat.Value.DroitsAcquittes.Clear();

                        // The schema stream is passed to CreerXml while still inside the using
                        // block. Any validation against it must finish before the stream is
                        // disposed here.
                        var resultatXml = CreerXml(typeof(MouvementsBalances), resultatDemat.Value, fluxXsd, fournisseurDonnees);
                        resultat.Merge(resultatXml);
                        if (!resultat.IsSuccess)
                            return resultat;

                        resultat.Value = resultatXml.Value;
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Réalise la vérification de la DRM, la conversion des données des services vers le format CielViti.
        /// et donne accès aux données finales au format CielViti.
        /// </summary>
        /// <param name="parametres">Paramètres requis pour le traitement de dématérialisation.</param>
        /// <param name="iterationsBALAN">Liste des vins dans le cadre Balance.</param>
        /// <param name="iterationsCAPSUDemat">Liste des vins dans le cadre CAPSU.</param>
        /// <param name="iterationsNAPUR">Liste des vins dans le cadre NAPUR.</param>
        /// <param name="iterationsTITREMVT">Itérations CIELViti du TTITREMVT.</param>
        /// <param name="iterationCONTRAT">Liste des contrats de la DM grain.</param>
        /// <param name="rapportErreur">Le rapport d'erreur.</param>
        /// <param name="doitGenererFichier">
        /// Détermine si le methode doit générer du contenu XML ou si elle s'arrête à la validation.
        /// </param>
        /// <param name="estControleParametres">True si le traitement doit controler les paramètres du mis en chai sinon false.</param>
        /// <returns>
        /// Le résultat de la génération des mouvements de la DRM avec indication si le traitement a réussi ou non.
        /// En cas de réussite, les données générées au format CielViti sont accessibles via la propriété Value.
        /// </returns>
        private BusinessResult<MouvementsBalances> TraiterDRMDematerialiseeMouvementBalance(
                                                    ParametreDematCielViti parametres,
                                                    List<DRMBalanceIterationBALAN> iterationsBALAN,
                                                    List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat,
                                                    List<DRMBalanceIterationNAPUR> iterationsNAPUR,
                                                    List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT,
                                                    List<DRMBalanceIterationCONTRAT> iterationCONTRAT,
                                                    RapportErreurDematerialisation rapportErreur,
                                                    bool doitGenererFichier,
                                                    bool estControleParametres)
        {
            // Both the parameter bag and its provider are checked, because the provider is used
            // immediately below for the trace and the lookups.
            Requires.NotNull(parametres, "parametres");
            Requires.NotNull(parametres.FournisseurDonnees, "FournisseurDonnees");
            Requires.NotNull(rapportErreur, "rapportErreur");

            // The previous error trace is wiped only when a file is really generated. A
            // validation-only run leaves the last trace in place.
            if (doitGenererFichier)
                parametres.FournisseurDonnees.EffacerFichierTraceErreur();

            // This copies the errors already in the report at entry. It is a snapshot, so errors
            // added later by the rules do not appear in it.
            var erreursAffichees = new List<ErreurDematerialisation>();
            erreursAffichees.AddRange(rapportErreur.Erreurs);

            var resultat = new BusinessResult<MouvementsBalances>();

            var listeVinAlcResult = parametres.FournisseurDonnees.DonnerListeVinAlc();
            resultat.Merge(listeVinAlcResult);
            if (!resultat.IsSuccess)
                return resultat;

            // Récupère l'entrepôt fiscal associé à l'identifiant.
            var resultatEntrFisc = parametres.FournisseurDonnees.DonnerEntrFisc(parametres.EntrFiscId);
            resultat.Merge(resultatEntrFisc);
            if (!resultat.IsSuccess)
                return resultat;

            // The warehouse status is checked before any data is built. A rejected status returns
            // before Value is set, so Value stays null.
            resultat.Merge(ControlerStatutEntrepotFiscal(resultatEntrFisc.Value));
            if (!resultat.IsSuccess)
                return resultat;

            // Récupère le paramétrage pour l'entrepôt fiscal concerné.
            var paramEntrFisc = parametres.FournisseurDonnees.DonnerParamRegionEntrFisc(resultatEntrFisc.Value.ParamEntrFiscId);
            resultat.Merge(paramEntrFisc);
            // Only the outcome of this call decides whether to stop here. Earlier failures have
            // already caused a return, so at this point the two checks give the same answer.
            if (!paramEntrFisc.IsSuccess)
                return resultat;

            // Initialisation du contenu à générer au format Ciel Viti.
            resultat.Value = DematerialisationCielVitiRules.InitialiserMouvementsBalances();

            // Identification (the excise number) is filled only for warehouses whose regional
            // setting enables the dematerialised declaration. Otherwise that part keeps its
            // initial content.
            if (paramEntrFisc.Value.EstDematDRM)
                resultat.Merge(DematerialisationCielVitiRules.CompleterIdentification(resultat.Value, resultatEntrFisc.Value.NrAccise, estControleParametres));

            // The period is derived from the declaration end date alone. Its result is merged
            // without stopping, so later steps still run and add their own errors.
            resultat.Merge(DematerialisationCielVitiRules.CompleterPeriode(resultat.Value.PeriodeTaxation, parametres.DtFinDeclaration));

            // The wine list is copied into a List so the rules can enumerate it more than once
            // without querying the provider again.
            var parametreTraitementIteration = new ParamTraitementIterationCielViti
                                                   {
                                                       ListeVinAlc = listeVinAlcResult.Value.ToList(),
                                                       RapportErreur = rapportErreur,
                                                       EntrepotFiscal = resultatEntrFisc.Value,
                                                       NbDecimalTav = NbDecimalesTav,
                                                       EstControleParametres = estControleParametres
                                                   };

            // The iterations are completed before the post-completion step and the final control.
            // Both of those read the movements filled here, so the order must be kept.
            resultat.Merge(DematerialisationCielVitiRules.CompleterIteration(
                                                     iterationsBALAN,
                                                     iterationsCAPSUDemat,
                                                     iterationsNAPUR,
                                                     iterationsTITREMVT,
                                                     resultat.Value,
                                                     parametreTraitementIteration,
                                                     parametres.FournisseurDonnees,
                                                     DictionnaireLibelleCielParMvtComptaDetailId));

            // This step runs even if the completion above reported errors. It uses the volume
            // precision of 5 decimals.
            DematerialisationCielVitiRules.TraiterDematCielVitiApresCompletion(iterationsBALAN, resultat.Value, resultatEntrFisc.Value, NbDecimalesVolumes);

            // This final control is the last point at which failure stops processing. Contract
            // labels are filled only for a declaration that passes it.
            resultat.Merge(DematerialisationCielVitiRules.ControlerDeclaration(resultat.Value, parametres.DtFinDeclaration, rapportErreur, estControleParametres));
            if (!resultat.IsSuccess)
                return resultat;

            // Renseignement des Libelle Ciel sur l'iteration de contrat.
            RenseignerLibelleCielSurContratAchat(iterationCONTRAT);

            return resultat;
        }

        /// <summary>
        /// Renvoie une liste de string avec les balises ordonnées.
        /// </summary>
        /// <param name="listeATrier">la liste d'énumération que l'on veut ordonner.</param>
        /// <returns>La liste ordonnées par enum.</returns>
        public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
        {
            // A null list is rejected. An empty list yields whatever the shared helper builds from
            // four empty groups.
            Requires.NotNull(listeATrier, "listeATrier");
            var listeEntreeAcquittees = new List<string>();
            var listeEntreeSuspendues = new List<string>();
            var listeSortieAcquittees = new List<string>();
            var listeSortieSuspendues = new List<string>();
            // Each code goes into the first group that matches, tested in the order paid entry,
            // suspended entry, paid exit, suspended exit. A code found in none of the four groups
            // is silently dropped. Within a group, the input order is kept.
            foreach (var codeBalise in listeATrier)
            {
                if (EstAcquittesEntrees(codeBalise))
                {
                    listeEntreeAcquittees.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (EstSuspendusEntrees(codeBalise))
                {
                    listeEntreeSuspendues.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (EstAcquittesSorties(codeBalise))
                {
                    listeSortieAcquittees.Add(EnumHelper.GetResourceString(codeBalise));
                }
                else if (EstSuspendusSorties(codeBalise))
                {
                    listeSortieSuspendues.Add(EnumHelper.GetResourceString(codeBalise));
                }
            }
            // The groups are passed in the order paid entries, paid exits, suspended entries,
            // suspended exits. This order differs from the construction order used in
            // DonnerListeCodeBalise.
            return DematerialisationRules.CreerListeAAfficherCodeBalises(listeEntreeAcquittees, listeSortieAcquittees, listeEntreeSuspendues, listeSortieSuspendues);
        }

        /// <summary>
        /// Verifie si CodeBalise Suspendu pour les Sorties.
        /// </summary>
        /// <param name="codeBalise">Code balise.</param>
        /// <returns>true ou false.</returns>
        public static bool EstSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // Membership here drives the sorting in TrierCodesBalise. A code added to the
            // suspended exit list in DonnerListeCodeBalise must also be added here.
            switch (codeBalise)
            {
                case CodeBaliseEnum.CielViti_VentreFranceCRDSuspendu:
                case CodeBaliseEnum.CielViti_VentreFranceCDRAcquitte:
                case CodeBaliseEnum.CielViti_SortieDefinitive:
                case CodeBaliseEnum.CielViti_ConsoDegustation:
                case CodeBaliseEnum.CielViti_AutresSortiesSuspendu:
                case CodeBaliseEnum.CielViti_RepliSortie:
                case CodeBaliseEnum.CielViti_Fabrication:
                case CodeBaliseEnum.CielViti_RevendicationVCI:
                case CodeBaliseEnum.CielViti_MouvementInterne:
                case CodeBaliseEnum.CielViti_EmbouteillageSortie:
                case CodeBaliseEnum.CielViti_RelogementSortie:
                case CodeBaliseEnum.CielViti_TravailAFaconSortie:
                case CodeBaliseEnum.CielViti_DistillationSortie:
                case CodeBaliseEnum.CielViti_CapsuleDestruction:
                case CodeBaliseEnum.CielViti_CapsuleUtilisation:
                case CodeBaliseEnum.CielViti_CapsuleManquant:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifie si CodeBalise Acquittes pour les Sorties.
        /// </summary>
        /// <param name="codeBalise">Code balise.</param>
        /// <returns>true ou false.</returns>
        public static bool EstAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            // Only these three codes count as paid exits.
            switch (codeBalise)
            {
                case CodeBaliseEnum.CielViti_Ventes:
                case CodeBaliseEnum.CielViti_Replacement:
                case CodeBaliseEnum.CielViti_AutresSortiesAcquitte:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifie si CodeBalise Suspendu pour les Entrees.
        /// </summary>
        /// <param name="codeBalise">Code balise.</param>
        /// <returns>true ou false.</returns>
        public static bool EstSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // This mirrors the suspended entry group built in DonnerListeCodeBalise.
            switch (codeBalise)
            {
                case CodeBaliseEnum.CielViti_VolumeProduit:
                case CodeBaliseEnum.CielViti_AchatReintegration:
                case CodeBaliseEnum.CielViti_AutresEntreesSuspendu:
                case CodeBaliseEnum.CielViti_RepliEntree:
                case CodeBaliseEnum.CielViti_Manipulation:
                case CodeBaliseEnum.CielViti_IntégrationVCI:
                case CodeBaliseEnum.CielViti_ReplacementSuspension:
                case CodeBaliseEnum.CielViti_EmbouteillageEntree:
                case CodeBaliseEnum.CielViti_RelogementEntree:
                case CodeBaliseEnum.CielViti_TravailAFaconEntree:
                case CodeBaliseEnum.CielViti_DistillationEntree:
                case CodeBaliseEnum.CielViti_CapsuleAchat:
                case CodeBaliseEnum.CielViti_CapsuleRetour:
                case CodeBaliseEnum.CielViti_CapsuleExcedent:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifie si CodeBalise Acquittes pour les Entrees.
        /// </summary>
        /// <param name="codeBalise">Code balise.</param>
        /// <returns>true ou false.</returns>
        public static bool EstAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // Only these two codes count as paid entries. Any other value returns false.
            switch (codeBalise)
            {
                case CodeBaliseEnum.CielViti_Achat:
                case CodeBaliseEnum.CielViti_AutresEntreesAquitte:
                    return true;

                default:
                    return false;
            }
        }

        #region ControlerStatutEntrepotFiscal

        /// <summary>
        /// Réalisé le controle du statut de l'entrepôt.
        /// </summary>
        /// <param name="entrFisc">L'entrepôt a contrôlé.</param>
        /// <returns>Le résultat.</returns>
        public override BusinessResult ControlerStatutEntrepotFiscal(EntrFisc entrFisc)
        {
            // Statut rules are delegated entirely. This override is called from the processing
            // chain before any data is built.
            return DematerialisationCielVitiRules.ControlerStatutEntrepotFiscal(entrFisc);
        }

        #endregion

        #region ControlerListeVinAlcPourSpecificitePortail

        /// <summary>
        /// Réalise le controle des vins ALC par rapport à la spécificité du portail CIEL Viti.
        /// </summary>
        /// <param name="listeVinAlc">Liste des vin ALC chargées.</param>
        /// <returns>Le résultat du controle.</returns>
        public override BusinessResult<HashSet<Guid>> ControlerListeVinAlcPourSpecificitePortail(IEnumerable<VinAlc> listeVinAlc)
        {
            // The returned set holds identifiers computed by the uniqueness check of the INAO code
            // and fiscal label against the CIEL label.
            return DematerialisationCielVitiRules.ControlerUniciteCodeINAOEtLibFiscalSurLibelleCIEL(listeVinAlc);
        }

        #endregion

        #region Classes internes

        /// <summary>
        /// Détermine les paramètres utilisés dans le traitement.
        /// </summary>
        private class ParametreDematCielViti
        {
            /// <summary>
            /// Le fournisseur de données permettant de récupérer les données de la DRM.
            /// </summary>
            public IDematerialisationManagerDataProvider FournisseurDonnees
            {
                get;
                set;
            }

            /// <summary>
            /// Identifiant de l'entrepôt fiscal concerné par la DRM.
            /// </summary>
            public Guid EntrFiscId
            {
                get;
                set;
            }

            /// <summary>
            /// Date de fin de la DRM.
            /// </summary>
            public DateTime DtFinDeclaration
            {
                get;
                set;
            }
        }

        #endregion
    }
}
