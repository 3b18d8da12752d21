/*
 * Works out which kind of movement document (titre de mouvement) an excise shipment needs, and
 * builds some of its field values. For sales and depot transfers, ProposerTypeTitreMouvement
 * chooses between a domestic branch and a cross-border branch. The domestic branch adds up volumes
 * per alcohol category in a private VolumeTypeAlcool accumulator and compares them to fixed
 * thresholds, which DonnerTypeTitreMvtPourJustification also uses. Other helpers build Gamma
 * packing lines from shipping colisages and number panaché colisages through a shipping-mark
 * dictionary that the caller owns and that is mutated across calls. The rest are small checks and
 * text builders, plus a plain holder pairing a fiscal entity with an excise number.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe portant les méthodes métier sur les titres de mouvements
    /// </summary>
    public static class TitreMouvementRules
    {
        #region PublicMethods

        /// <summary>
        /// Propose un type de titre de mouvement en fonction des informations et permet de savoir si on est dans ce cas là
        /// </summary>
        /// <param name="infosTitreMvt">informations interop pour créer un type titre de mouvement</param>
        /// <param name="paysSocieteCourante">pays s'occiété courante</param>
        /// <param name="typeTitreMvt">type de titre de mouvement déduit</param>
        /// <param name="nrAccise">nr d'accise associé</param>
        public static void ProposerTypeTitreMouvement(InfosTitreMvtInterop infosTitreMvt, string paysSocieteCourante, out ParametreCst.TypeTitreMvtEnum? typeTitreMvt, string nrAccise, bool estAppliFrance)
        {
            // The same converted document type is tested twice, first as a sale and then as a
            // depot transfer; any other document type gets no proposed type.
            Requires.NotNull(infosTitreMvt, "infosTitreMvt");
            if (DocumentRules.EstTypeDocumentsVente(DocumentRules.ConvertTypeDocument(infosTitreMvt.DocumentInterop.TypeDocument))
                || DocumentRules.EstTypeDocumentsTrfDepot(DocumentRules.ConvertTypeDocument(infosTitreMvt.DocumentInterop.TypeDocument)))
            {
                // A depot transfer also enters the domestic branch inside this call, whatever the
                // taxation country.
                typeTitreMvt = DonnerTypeTitreMouvementSiVenteOuTranfertDepot(infosTitreMvt, paysSocieteCourante, nrAccise);
            }
            else
            {
                typeTitreMvt = null;
            }

            // object.Equals boxes the nullable, so a null type compares unequal and passes through
            // unchanged. Outside the France application an Etablissement result is cleared to
            // null, while Sortie and Declaration are kept.
            if (!estAppliFrance && object.Equals(typeTitreMvt, ParametreCst.TypeTitreMvtEnum.Etablissement))
            {
                typeTitreMvt = null;
            }
        }

        /// <summary>
        /// Génère la valeur de la zone VPD Indication de l'origine sur la table TITREMOUVEMENTDETAIL
        /// </summary>
        public static void GenererVPDIndicationOrigine(TitreMouvementDetail unTitreMouvementDetail, VinAlc unVinAlc, CultureInfo cultureInfo)
        {
            // An origin indication that is already filled is never overwritten, so unVinAlc is
            // only required when the field is null or empty.
            Requires.NotNull(unTitreMouvementDetail, "unTitreMouvementDetail");
            if (string.IsNullOrEmpty(unTitreMouvementDetail.IndicationOrigine))
            {
                Requires.NotNull(unVinAlc, "unVinAlc");
                // A wine without a quality code leaves the field empty. The AOP, IGP and VDT tests
                // each compare the same code, so at most one of them matches.
                if (unVinAlc.QualiteAlcId != null)
                {
                    if (unVinAlc.QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.AOP))
                    {
                        // For AOP and IGP the wine's EBacchusCode is passed to the resource lookup
                        // along with the culture.
                        unTitreMouvementDetail.IndicationOrigine = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieTitreMouvementForm.VPDVinAOP", cultureInfo, unVinAlc.EBacchusCode);
                    }

                    if (unVinAlc.QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.IGP))
                    {
                        unTitreMouvementDetail.IndicationOrigine = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieTitreMouvementForm.VPDVinIGP", cultureInfo, unVinAlc.EBacchusCode);
                    }

                    // The VDT tests run in sequence and later ones overwrite earlier ones.
                    // Millesime alone gives the vintage text and a grape variety alone gives the
                    // variety text. When both are set, the variety text is written first and then
                    // replaced by the combined text. With neither set, the field stays empty.
                    if (unVinAlc.QualiteAlcId.Equals(ParametreCst.QualitesAlcCode.VDT))
                    {
                        if (unVinAlc.Millesime)
                        {
                            unTitreMouvementDetail.IndicationOrigine = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieTitreMouvementForm.VPDVinMillesime", cultureInfo);
                        }

                        if (unVinAlc.CepageId.HasValue)
                        {
                            unTitreMouvementDetail.IndicationOrigine = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieTitreMouvementForm.VPDVinCepage", cultureInfo);
                        }

                        if (unVinAlc.Millesime)
                        {
                            if (unVinAlc.CepageId.HasValue)
                            {
                                unTitreMouvementDetail.IndicationOrigine = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Documents.SaisieTitreMouvementForm.VPDVinCepageMillesime", cultureInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remplis la liste des colisages Gamma avec le détail des Shipping mark
        /// </summary>
        /// <param name="listeColisage">liste des colisages</param>
        /// <param name="titreMouvementDetail">details titre de mouvement</param>
        /// <param name="dicoShippingMark">dico de Shipping mark</param>
        /// <param name="dicoCodeInterface">Dictionnaire avec les codes interface associé au colisage</param>
        public static List<Colisage> RenseignerColisageAvecPanachage(List<GestionCom.Expeditions.Colisage> listeColisage,
            TitreMouvementDetail titreMouvementDetail,
            Dictionary<Guid, int> dicoShippingMark, Dictionary<Guid, string> dicoCodeInterface)
        {
            // dicoShippingMark is not checked here. It is only used when a colisage has more than
            // one detail line.
            Requires.NotNull(listeColisage, "listeColisage");
            Requires.NotNull(titreMouvementDetail, "titreMouvementDetail");
            Requires.NotNull(dicoCodeInterface, "dicoCodeInterface");

            // Only colisages with a detail whose product and document line both match this
            // movement detail are kept.
            List<Lanlavik.GC.GestionCom.Expeditions.Colisage> listeColisageFiltree = new List<Lanlavik.GC.GestionCom.Expeditions.Colisage>();
            List<Colisage> listeColisageGamma = new List<Colisage>();

            foreach (Lanlavik.GC.GestionCom.Expeditions.Colisage colisage in listeColisage)
            {
                foreach (Lanlavik.GC.GestionCom.Expeditions.ColisageDetail colisageDetail in colisage.Details)
                {
                    if (GuidHelper.IsEqual(colisageDetail.ProduitId, titreMouvementDetail.ProduiId) && GuidHelper.IsEqual(colisageDetail.DocDetailId, titreMouvementDetail.DocDetailId))
                    {
                        listeColisageFiltree.Add(colisage);
                    }
                }
            }

            // Packages from the filtered colisages are grouped by their Gamma interface code into
            // the returned list.
            foreach (Lanlavik.GC.GestionCom.Expeditions.Colisage colisageFiltre in listeColisageFiltree)
            {
                string codeInterfaceGamma;
                // TryGetValue leaves codeInterfaceGamma null when the package type has no
                // correspondence. Lines are then grouped under a null type code, because
                // string.Equals treats two nulls as equal.
                dicoCodeInterface.TryGetValue(colisageFiltre.EmballageId, out codeInterfaceGamma);
                // A colisage with several detail lines holds mixed products. It always gets its
                // own entry tagged with a shipping mark and is never merged with other colisages.
                if (colisageFiltre.Details.Count > 1)
                {
                    Colisage colisageGammaAvecSM = CreerColisageGammaAvecShippingMark(dicoShippingMark, colisageFiltre);
                    colisageGammaAvecSM.TypeColStr = codeInterfaceGamma;
                    listeColisageGamma.Add(colisageGammaAvecSM);
                }
                else
                {
                    // A single-product colisage is merged into an existing entry that has no
                    // shipping mark (ShippingMarks 0) and the same type code, ignoring case.
                    // Example: two single colisages of 3 and 4 packages with the same code give
                    // one entry with NbCol 7.
                    if (EnumerableHelper.IsNullOrEmpty(listeColisageGamma) || !listeColisageGamma.Any(x => x.ShippingMarks == 0 && string.Equals(x.TypeColStr, codeInterfaceGamma, StringComparison.OrdinalIgnoreCase)))
                    {
                        listeColisageGamma.Add(new Colisage
                        {
                            NbCol = colisageFiltre.NbColis,
                            TypeColStr = codeInterfaceGamma
                        });
                    }
                    else
                    {
                        int index = listeColisageGamma.FindIndex(a => a.ShippingMarks == 0 && string.Equals(a.TypeColStr, codeInterfaceGamma, StringComparison.OrdinalIgnoreCase));
                        // FindIndex uses the same predicate as the Any test above, so the index
                        // found here is never -1.
                        listeColisageGamma[index].NbCol += colisageFiltre.NbColis;
                    }
                }
            }
            return listeColisageGamma;
        }

        /// <summary>
        /// Crée une instance de colisage Gamma en prenant en compte le shipping mark
        /// </summary>
        /// <param name="dicoShippingMark">dictionnaire contenant les valeurs du shipping mark pour chaque colisage</param>
        /// <param name="colisage">colisage Isafact</param>
        internal static Colisage CreerColisageGammaAvecShippingMark(Dictionary<Guid, int> dicoShippingMark, GestionCom.Expeditions.Colisage colisage)
        {
            // The dictionary maps a colisage Id to its shipping mark. Entries are added here and
            // kept between calls, so the same colisage seen again from another movement detail
            // reuses its mark.
            int shippingMark;
            if (dicoShippingMark.TryGetValue(colisage.Id, out shippingMark))
            {
                // A colisage that already has a mark returns an entry with NbCol 0. Its package
                // count is therefore reported only once, by the call that first assigned the mark.
                return new Colisage
                {
                    NbCol = 0,
                    ShippingMarks = shippingMark
                };
            }
            else
            {
                // When the lookup fails, shippingMark is 0, so the first colisage in an empty
                // dictionary gets mark 1.
                if (EnumerableHelper.IsNullOrEmpty(dicoShippingMark))
                {
                    dicoShippingMark.Add(colisage.Id, shippingMark + 1);
                }
                else
                {
                    // New marks follow the highest mark in use. Example: with marks {1, 2} the
                    // next colisage gets 3. A colisage can only be added once, because the
                    // TryGetValue check above runs first.
                    shippingMark = dicoShippingMark.Max(kvp => kvp.Value);
                    dicoShippingMark.Add(colisage.Id, shippingMark + 1);
                }
                return new Colisage
                {
                    NbCol = colisage.NbColis,
                    ShippingMarks = shippingMark + 1
                };
            }
        }

        /// <summary>
        /// Détermine le type de titre de mouvement en fonction de la justification
        /// Et du volume des catégories de produits imposables
        /// </summary>
        /// <param name="justification">justification du titre de mouvement</param>
        /// <param name="dicoCategPdtImposableCodeVolumes">dico contenant les volumes par CategPdtImposableCode</param>
        /// <returns>TypeTitreMvtEnum</returns>
        public static ParametreCst.TypeTitreMvtEnum DonnerTypeTitreMvtPourJustification(ParametreCst.MvtComptaMatNature justification, Dictionary<string, decimal> dicoCategPdtImposableCodeVolumes)
        {
            // Natures not listed in the switch, and EstomperVolume cases that stay below every
            // threshold, return the enum's default value, the one equal to zero.
            ParametreCst.TypeTitreMvtEnum typeTitreMvt = default(ParametreCst.TypeTitreMvtEnum);

            switch (justification)
            {
                // These upstream natures (cancellation, destruction, shortage, loss, surplus) all
                // map to Sortie.
                case ParametreCst.MvtComptaMatNature.Amont_Annulation:
                case ParametreCst.MvtComptaMatNature.Amont_Destruction:
                case ParametreCst.MvtComptaMatNature.Amont_Manquants:
                case ParametreCst.MvtComptaMatNature.Amont_Perte:
                case ParametreCst.MvtComptaMatNature.Amont_Surplus:
                    typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie;
                    break;

                case ParametreCst.MvtComptaMatNature.Amont_Echantillon:
                    typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Justificatif;
                    break;

                case ParametreCst.MvtComptaMatNature.Amont_EstomperVolume:
                    // The accumulator starts at zero for each call, so volumes from earlier calls
                    // never carry over.
                    TitreMouvementRules.VolumeTypeAlcool volumeTypeAlcool = new TitreMouvementRules.VolumeTypeAlcool
                    {
                        VolumeSpiritueux = decimal.Zero,
                        VolumeIntermediaire = decimal.Zero,
                        VolumeVinMousseux = decimal.Zero,
                        VolumeVin = decimal.Zero,
                        VolumeBiere = decimal.Zero
                    };
                    // A null dictionary skips the volume test and the default type is returned.
                    if (dicoCategPdtImposableCodeVolumes != null)
                    {
                        foreach (var item in dicoCategPdtImposableCodeVolumes)
                        {
                            // The volume is always passed as non-null, so every entry is added to
                            // its category total. Codes that match no known category are ignored.
                            DeterminerTypeVolumeProduit(volumeTypeAlcool, item.Key, item.Value, false);
                        }
                        // Totals below every threshold give null, and the default type from above
                        // is kept.
                        ParametreCst.TypeTitreMvtEnum? nouveauTypeTitreMvt = DeterminerTypeTitreMvtFonctionVolume(volumeTypeAlcool);
                        if (nouveauTypeTitreMvt.HasValue)
                        {
                            typeTitreMvt = nouveauTypeTitreMvt.Value;
                        }
                    }
                    break;
                default:
                    break;
            }
            return typeTitreMvt;
        }

        /// <summary>
        /// Permet de savoir si le titre de mouvement est concerné par le compteur du type de titre de mouvement
        /// </summary>
        /// <param name="nrDocument">numéro du document</param>
        public static bool EstTitreConcerneParCompteurDeTitre(string nrDocument)
        {
            // A null or empty number is treated as not using the counter.
            if (string.IsNullOrEmpty(nrDocument))
            {
                return false;
            }
            // The first two characters of the number are taken as the document type prefix.
            string type = nrDocument.Substring(0, 2);

            // Documents of type DI, TE, TP or IE are excluded from the movement-document counter.
            // The comparison ignores case, so "di" also counts as DI. Any other prefix returns
            // true.
            return !string.Equals(type, DocumentCst.TypeDocumentEnum.DI.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && !string.Equals(type, DocumentCst.TypeDocumentEnum.TE.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && !string.Equals(type, DocumentCst.TypeDocumentEnum.TP.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                && !string.Equals(type, DocumentCst.TypeDocumentEnum.IE.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determine si l'entrepriseFiscale est un récoltant avec DAA sans numéro de contrat cad un commerçant
        /// </summary>
        public static bool EstRecoltantAvecDAASansContrat(ParametreCst.StatutDeclarantEnum statutEF, bool estDAA, string pays, string numContrat)
        {
            // All three conditions are required: a Recoltant status, a DAA, and a French ISO
            // country code. Otherwise the result is false, whatever the contract number.
            if (statutEF == ParametreCst.StatutDeclarantEnum.Recoltant && estDAA && PaysRules.EstCodeIsoFrance(pays))
            {
                // True when the contract number is blank according to
                // StringHelperGc.IsNullOrEmptyWithTrim.
                return StringHelperGc.IsNullOrEmptyWithTrim(numContrat);
            }
            return false;
        }

        /// <summary>
        /// Permet d'afficher un message d'avertissement sur contrat d'achat
        /// </summary>
        public static bool DoitAfficherMsgAvertissementContratAchat(List<MvtComptaMatDetail> listeMvtComptaMatDetail)
        {
            Requires.NotNull(listeMvtComptaMatDetail, "listeMvtComptaMatDetail");
            // Returns at the first line that matches. An empty list returns false.
            foreach (MvtComptaMatDetail mvtComptaMatDetail in listeMvtComptaMatDetail)
            {
                // A line held in a Cave container always triggers the warning. A CuveVrac line
                // only triggers it when its fiscal storage state is Aucun. Both comparisons ignore
                // case.
                if (string.Equals(mvtComptaMatDetail.TypeContenantId, ParametreCst.TypeContenant.Cave.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || (string.Equals(mvtComptaMatDetail.TypeContenantId, ParametreCst.TypeContenant.CuveVrac.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && string.Equals(mvtComptaMatDetail.EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Permet d'associer les emballageId avec les codes d'interfaces
        /// </summary>
        public static Dictionary<Guid, string> AssocierEmballageIdAvecCodeInterface(List<Emballage> emballages, List<CorrespondanceGammaInterop> correspondanceGammas)
        {
            Requires.NotNull(correspondanceGammas, "correspondanceGammas");

            // Keys are package Ids and values are Gamma interface codes.
            // RenseignerColisageAvecPanachage reads this dictionary to type its packing lines.
            Dictionary<Guid, string> _dicoCodeInterface = new Dictionary<Guid, string>();
            foreach (CorrespondanceGammaInterop correspondanceGamma in correspondanceGammas)
            {
                // emballages is not checked for null. The first package whose Code matches the
                // correspondence's CodeIsafact, ignoring case, is used.
                var emballage = emballages.FirstOrDefault(a => string.Equals(a.Code, correspondanceGamma.CodeIsafact, StringComparison.OrdinalIgnoreCase));
                // Correspondences with no matching package are skipped.
                if (emballage != null)
                {
                    // Dictionary.Add throws if two correspondences resolve to the same package Id.
                    _dicoCodeInterface.Add(emballage.Id, correspondanceGamma.CodeInterface);
                }
            }
            return _dicoCodeInterface;
        }

        /// <summary>
        /// Donne la description pour le libellé commercial d'une ligne avec un produit Panache
        /// </summary>
        public static string DonnerLibelleCommercialDescriptionPanache(DocumentDetailInformation information, GestionCom.Produits.Conditionnement conditionnement)
        {
            Requires.NotNull(information, "information");

            // The description is written one item per line: quantity, then the packaging short
            // label if given, then the line's long designation, then the translated Panache text.
            // Without packaging there are three lines; with packaging, four.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(information.Quantite);

            if (conditionnement != null)
            {
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(conditionnement.LibCourt);
            }

            stringBuilder.Append(Environment.NewLine);
            stringBuilder.Append(information.DesignationLongueLigne);
            stringBuilder.Append(Environment.NewLine);
            // This lookup passes no culture, unlike the origin indication texts, which use the
            // culture given.
            stringBuilder.Append(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Panache"));

            return stringBuilder.ToString();
        }

        #endregion PublicMethods

        #region PrivateMethods

        /// <summary>
        /// Only called for sales and depot transfers. The result is null only when the domestic
        /// branch returns null.
        /// </summary>
        private static ParametreCst.TypeTitreMvtEnum? DonnerTypeTitreMouvementSiVenteOuTranfertDepot(InfosTitreMvtInterop infosTitreMvt, string paysSocieteCourante, string nrAccise)
        {
            ParametreCst.TypeTitreMvtEnum? typeTitreMvt;
            // The domestic branch applies when the taxation country equals the company's country
            // (compared exactly, with case), when the sale is direct, or when the document is a
            // depot transfer. Every other case is a shipment abroad.
            if (string.Equals(infosTitreMvt.DocumentInterop.PaysTaxation, paysSocieteCourante, StringComparison.Ordinal) || infosTitreMvt.DocumentInterop.EstVenteDirecte
                || DocumentRules.EstTypeDocumentsTrfDepot(DocumentRules.ConvertTypeDocument(infosTitreMvt.DocumentInterop.TypeDocument)))
            {
                typeTitreMvt = DonnerTypeTitreMouvementSiClientPaysSocieteOuVentePropriete(infosTitreMvt);
            }
            else
            {
                // For shipments abroad, a client outside the EEC always gets Sortie. An EEC client
                // without an excise number gets Etablissement.
                if (infosTitreMvt.ClientCEE)
                {
                    if (!StringHelper.IsNullOrEmpty(nrAccise))
                    {
                        // An EEC client with an excise number gets Sortie when its excise movement
                        // status is anything other than Aucun. With status Aucun, it gets Sortie
                        // only when the document names a fiscal representative, and Etablissement
                        // otherwise.
                        if (!string.Equals(infosTitreMvt.StatutMvtAccise, DocumentCst.StatutMvtAcciseEnum.Aucun.GetDataValue(), StringComparison.Ordinal))
                        {
                            typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie;
                        }
                        else
                        {
                            if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.RepreFiscal))
                            {
                                typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie;
                            }
                            else
                            {
                                typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Etablissement;
                            }
                        }
                    }
                    else
                    {
                        typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Etablissement;
                    }
                }
                else
                {
                    typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie;
                }
            }
            return typeTitreMvt;
        }

        private static ParametreCst.TypeTitreMvtEnum? DonnerTypeTitreMouvementSiClientPaysSocieteOuVentePropriete(InfosTitreMvtInterop infosTitreMvt)
        {
            // Both flags start true and are combined with AND over the lines. They end true only
            // if every line is duty-paid (or, for the second flag, under CRD), and stay true when
            // there are no lines.
            bool detentionDroitAcquitte = true;
            bool volumeSousCRD = true;
            ParametreCst.TypeTitreMvtEnum? typeTitreMvt;
            // A client subject to DSA exemption gets Declaration without any volume or line
            // checks.
            if (infosTitreMvt.SoumisDSAExo)
            {
                typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Declaration;
            }
            else
            {
                TitreMouvementRules.VolumeTypeAlcool volumeTypeAlcool = new TitreMouvementRules.VolumeTypeAlcool
                {
                    VolumeSpiritueux = decimal.Zero,
                    VolumeIntermediaire = decimal.Zero,
                    VolumeVinMousseux = decimal.Zero,
                    VolumeVin = decimal.Zero,
                    VolumeBiere = decimal.Zero
                };

                foreach (DocDetailInterop docDetail in infosTitreMvt.DocumentInterop.Details.Items)
                {
                    detentionDroitAcquitte = detentionDroitAcquitte && string.Equals(docDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal);
                    volumeSousCRD = volumeSousCRD && string.Equals(docDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal);
                    // Each line's volume is added to the total for its wine-type category, unless
                    // the volume is flagged as null.
                    DeterminerTypeVolumeProduit(volumeTypeAlcool, docDetail.ArticleInterop.TypeVin, docDetail.Volume.Valeur, docDetail.Volume.EstNull);
                }
                // An Travailleur excise status is decided by the duty and CRD flags alone, and the
                // volumes are not used.
                if (string.Equals(infosTitreMvt.StatutMvtAccise, DocumentCst.StatutMvtAcciseEnum.Travailleur.GetDataValue(), StringComparison.Ordinal))
                {
                    typeTitreMvt = DonnerTitreMouvementSiEntrepositaireAgree(detentionDroitAcquitte, volumeSousCRD);
                }
                else if (volumeSousCRD)
                {
                    typeTitreMvt = null;
                }
                else if (infosTitreMvt.EstDebitant && !infosTitreMvt.DocumentInterop.EstVenteDirecte)
                {
                    typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Etablissement;
                }
                else
                {
                    typeTitreMvt = DeterminerTypeTitreMvtFonctionVolume(volumeTypeAlcool);
                }
            }
            return typeTitreMvt;
        }

        private static ParametreCst.TypeTitreMvtEnum? DeterminerTypeTitreMvtFonctionVolume(TitreMouvementRules.VolumeTypeAlcool volumeTypeAlcool)
        {
            ParametreCst.TypeTitreMvtEnum? typeTitreMvt = null;
            // A single category reaching its threshold is enough; category totals are never added
            // together. Example: 50 of still wine plus 50 of sparkling wine stays below both 90
            // and 60 and gives null, while 10 of spirits alone gives Etablissement.
            if (volumeTypeAlcool.VolumeSpiritueux >= 10 || volumeTypeAlcool.VolumeIntermediaire >= 20 || volumeTypeAlcool.VolumeBiere >= 110 || volumeTypeAlcool.VolumeVin >= 90 || volumeTypeAlcool.VolumeVinMousseux >= 60)
            {
                typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Etablissement;
            }
            return typeTitreMvt;
        }

        private static ParametreCst.TypeTitreMvtEnum? DonnerTitreMouvementSiEntrepositaireAgree(bool detentionDroitAcquitte, bool volumeSousCRD)
        {
            ParametreCst.TypeTitreMvtEnum? typeTitreMvt;
            // Lines that are not all duty-paid give Sortie. All duty-paid lines give null when
            // they are also all under CRD, and Etablissement otherwise.
            if (detentionDroitAcquitte)
            {
                if (volumeSousCRD)
                {
                    typeTitreMvt = null;
                }
                else
                {
                    typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Etablissement;
                }
            }
            else
            {
                typeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie;
            }
            return typeTitreMvt;
        }

        private static void DeterminerTypeVolumeProduit(TitreMouvementRules.VolumeTypeAlcool volumeTypeAlcool, string categPdtImposableCode, decimal volumeProduit, bool volumeProduitEstNull)
        {
            // A volume flagged as null is skipped, even if its value is not zero.
            if (!volumeProduitEstNull)
            {
                // Codes are compared ignoring case, and the method returns at the first category
                // that matches. VDN counts as an intermediate product. AlcSup22, AlcSup25, Premix
                // and Rhum count as spirits. Both beer codes share one total.
                if (string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.OrdinalIgnoreCase))
                {
                    volumeTypeAlcool.VolumeVin = volumeTypeAlcool.VolumeVin + volumeProduit;
                    return;
                }
                if (string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.Mousseux, StringComparison.OrdinalIgnoreCase))
                {
                    volumeTypeAlcool.VolumeVinMousseux = volumeTypeAlcool.VolumeVinMousseux + volumeProduit;
                    return;
                }
                if (string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.VDN, StringComparison.OrdinalIgnoreCase) || string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.Intermediaire, StringComparison.OrdinalIgnoreCase))
                {
                    volumeTypeAlcool.VolumeIntermediaire = volumeTypeAlcool.VolumeIntermediaire + volumeProduit;
                    return;
                }
                if (string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.AlcSup22, StringComparison.OrdinalIgnoreCase) || string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.AlcSup25, StringComparison.OrdinalIgnoreCase) || string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.Premix, StringComparison.OrdinalIgnoreCase) || string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.Rhum, StringComparison.OrdinalIgnoreCase))
                {
                    volumeTypeAlcool.VolumeSpiritueux = volumeTypeAlcool.VolumeSpiritueux + volumeProduit;
                    return;
                }
                if (string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.BiereInf28, StringComparison.OrdinalIgnoreCase) || string.Equals(categPdtImposableCode, ParametreCst.CategPdtImposableCode.BiereSup18, StringComparison.OrdinalIgnoreCase))
                {
                    volumeTypeAlcool.VolumeBiere = volumeTypeAlcool.VolumeBiere + volumeProduit;
                    return;
                }
            }
        }

        #endregion PrivateMethods

        #region InnerClass

        /// <summary>
        /// Mutable accumulator passed by reference to DeterminerTypeVolumeProduit, which adds to
        /// its totals. A new instance is made for each computation and then read by
        /// DeterminerTypeTitreMvtFonctionVolume.
        /// </summary>
        private class VolumeTypeAlcool
        {
            public decimal VolumeSpiritueux { get; set; }

            public decimal VolumeIntermediaire { get; set; }

            public decimal VolumeVinMousseux { get; set; }

            public decimal VolumeVin { get; set; }

            public decimal VolumeBiere { get; set; }
        }

        #endregion InnerClass
    }

    /// <summary>
    /// Classe permettant de faire une association entre entrepriseFiscale et numAccise
    /// </summary>
    public class EntrFiscNrAccise
    {
        /// <summary>
        /// Backing fields for a plain pair of values, with no validation: the fiscal entity Id and
        /// the excise number linked to it.
        /// </summary>
        private Guid entrFiscId;
        private string nrAcciseAssocie;

        /// <summary>
        /// Identifiant de l'entité fiscale
        /// </summary>
        public Guid EntrFiscId
        {
            get
            {
                return entrFiscId;
            }
            set
            {
                entrFiscId = value;
            }
        }

        /// <summary>
        /// Numéro d'accise de l'entreprise fiscale
        /// </summary>
        public string NrAcciseAssocie
        {
            get
            {
                return nrAcciseAssocie;
            }
            set
            {
                nrAcciseAssocie = value;
            }
        }
    }
}
