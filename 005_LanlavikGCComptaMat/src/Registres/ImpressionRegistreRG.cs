/*
 * Supplies a report engine with the lines of a material-accounting register, one callback at a
 * time. NeedIteration walks the REGISTRE iteration over _listeRegistresAImprimer and a nested
 * EMBOUOBTENU iteration over the current line's detail list, and keeps the current items in
 * instance fields. NeedFieldData then answers each field from those fields, from the provider's
 * header values, or from parameter-service lookups. On the first REGISTRE occurrence the
 * sort-criteria cache is rebuilt, and the list can be reordered by ComparerREGISTRE, which chains
 * criteria and hands the dematerialised modes to TriDemat. Iteration fields read
 * _registreEnCoursImpression, so a line must be selected by NeedIteration before its fields are
 * requested.
 */
namespace Lanlavik.GC.ComptaMat.Registres {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Reporting.Rendering;
    using Lanlavik.Reporting.Rendering.NativeInterop;
    using Lanlavik.Services;
    using Lanlavik.Windows.UI;
    using Lanlavik.Reporting;

    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Parametres;

    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;

    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.Contracts;
    using Common;
    using Lanlavik.Data.Security;

    using ParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using CommonCst = Lanlavik.GC.Common.CommonCst;
    using Lanlavik.GC.GestionCom.Parametre;
    using System.Globalization;
    using Declarations;

    /// <summary>
    /// Report handler whose state lives between engine callbacks: the line list in print order, the
    /// line and bottling detail being printed, and the product list loaded at construction. Every
    /// comparer and field resolver reads the current-line fields or the two data providers resolved
    /// through InstanceFor. It keeps no other state.
    /// </summary>
    public class ImpressionRegistreRG : ImpressionComptaMatRGBase {

        #region Proprietes

        /// <summary>
        /// Resolved again through InstanceFor on every access. It exposes the lookup services used
        /// throughout: VinAlc, Millesime, Cepage, capsule colour and type, derived products,
        /// movement natures and fiscal labels. The comparers call it for both elements on every
        /// comparison, so a sort of n lines triggers lookups on the order of n·log n.
        /// </summary>
        private ParametreComptaMatDataProvider parametreComptaMatProvider {
        get { return this.InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Liste des TavMouvements qui seront imprimées dans le rapport.
        /// </summary>
        private List<ImpressionMvtComptaMatDetail> _listeRegistresAImprimer;

        /// <summary>
        /// Registre qui vient d'être récupéré par le RequetteFieldData suivant
        /// Correspond à l'itération en cours.
        /// </summary>
        private ImpressionMvtComptaMatDetail _registreEnCoursImpression;

        /// <summary>
        /// Embouteillage qui vient d'être récupéré par le RequetteFieldData suivant
        /// Correspond à l'itération en cours.
        /// </summary>
        private MvtComptaMatDetail _embouteillageObtenuEnCoursImpression;

        /// <summary>
        /// Embouteillages obtenus du registre en cours d'impression.
        /// </summary>
        private List<MvtComptaMatDetail> _lstEmbouObtenus;

        /// <summary>
        /// Product records loaded once by the constructor. ArticleLibelle and ArticleCode search it
        /// with List.Find by Id, which is a linear scan for each field request. A product that is
        /// not in this list prints as empty text rather than being fetched from a service.
        /// </summary>
        private List<ProduitComptaMat> _lstProduit;

        /// <summary>
        /// Source of the line list, the product list, the unique header fields, the chosen volume
        /// unit and the cached sort criteria. ComparerREGISTRE reads that criteria cache, and
        /// NeedIteration clears and refills it.
        /// </summary>
        private ImpressionRegistreDataProvider impressionRegistreDataProvider {
            get {
                return this.InstanceFor<ImpressionRegistreDataProvider>();
            }
        }

        /// <summary>
        /// Header-level values, read from the provider on each access rather than cached.
        /// NeedFieldData first offers their InfoBase part to AssignedUniqueField, and
        /// NeedFieldDataChampUnique serves the named ZZ fields from them.
        /// </summary>
        private ImpressionRegistreChampsUniques champsUniques {
            get {
                return impressionRegistreDataProvider.InfoChampUniqueRG;
            }
        }

        /// <summary>
        /// Unit in which each line's Volume is expressed. The pure-alcohol fields use it to bring
        /// Volume back to litres before applying the degree. A unit outside Litre, Hectolitre and
        /// Bouteille leaves the litre value at zero.
        /// </summary>
        private ParametreCst.UnitesVolumes volumeChoisi {
            get {
                return impressionRegistreDataProvider.VolumeChoisi;
            }
        }

        #endregion

        #region Initialisations
        /// <summary>
        /// Constructeur
        /// </summary>
        public ImpressionRegistreRG() {
            // No line is current until NeedIteration selects one. Any iteration field requested
            // before that would dereference null.
            _registreEnCoursImpression = null;

            // Initialisation de la liste d'impression
            _listeRegistresAImprimer = new List<ImpressionMvtComptaMatDetail>();
            _lstEmbouObtenus = new List<MvtComptaMatDetail>();

            // ToList gives this instance its own list, so the Sort run by TrierREGISTRE reorders
            // this list only and not the provider's sequence. The elements themselves are the same
            // objects. The empty list built just above is replaced here.
            _listeRegistresAImprimer = impressionRegistreDataProvider.ListeIterationAImprimer.ToList();

            _lstProduit = new List<ProduitComptaMat>();
            // Same snapshot pattern for products. The list is built once per report instance, so
            // products added after construction are not visible to ArticleLibelle or ArticleCode.
            _lstProduit = impressionRegistreDataProvider.ListeProduit.ToList();
        }

        #endregion 

        #region NeedIterationHandler

        // handler less generic for using sorting list
        protected override Boolean NeedIteration(NeedIterationCommandArgs args) {
            // The two iteration names are tested one after the other and ignoring case. A name
            // that matches neither block leaves args untouched, yet the method still reports
            // success.
            Lanlavik.Requires.NotNull(args, "args");

            #region Iteration de Registres
            // Occurrences are numbered from 1. With 4 lines, occurrences 1 to 4 select list
            // indexes 0 to 3, and occurrence 5 ends the iteration.
            if(args.Iteration.Name.Equals("REGISTRE", StringComparison.OrdinalIgnoreCase)) {
                // S'il n'y a plus d'occurrences, on brule la variable _registreEnCoursImpression calculée dans le RequetteFieldData précédent
                // car le RequetteFieldData ne sera plus invoqué comme l'iteration n'est plus valide
                if(args.OccurrenceNumber > this._listeRegistresAImprimer.Count) {
                    _registreEnCoursImpression = null;
                    args.IsOccurrenceExist = false;
                } else {
                    // Sorting is set up only once, on the first occurrence. The criteria cache is
                    // cleared so criteria from an earlier run cannot leak in, and then
                    // AppliquerTriIteration receives the empty cache together with TrierREGISTRE,
                    // whose comparer reads that same cache. If TrierREGISTRE runs during this
                    // call, the line read next already comes from the reordered list.
                    if(args.OccurrenceNumber == 1) {
                        impressionRegistreDataProvider.CritereTriEnCacheRegistre.Clear();
                        ImpressionRGBase.AppliquerTriIteration(args.GeneratingInterface, args.Iteration, impressionRegistreDataProvider.CritereTriEnCacheRegistre, TrierREGISTRE, null);
                    }

                    // Soit le registre à imprimer (LinearIndex est 1 Based)
                    _registreEnCoursImpression = this._listeRegistresAImprimer[(args.OccurrenceNumber - 1)];
                    // The nested list is set to null when the line has no details, not only when
                    // the list is null. As a result EMBOUOBTENU reports no occurrence for lines
                    // with an empty detail list.
                    if(_registreEnCoursImpression.ListeMvtComptaMatDetails != null && _registreEnCoursImpression.ListeMvtComptaMatDetails.Any()){
                        _lstEmbouObtenus = _registreEnCoursImpression.ListeMvtComptaMatDetails;
                    }else{
                        _lstEmbouObtenus = null;
                    }

                    args.IsOccurrenceExist = true;
                }
            }
            #endregion

            #region Iteration de EmbouObtenu
            // Depends on the REGISTRE block having already set _lstEmbouObtenus for the current
            // line. For example, with 3 details, occurrences 1 to 3 set the current detail and
            // occurrence 4 clears it and ends the loop.
            if(args.Iteration.Name.Equals("EMBOUOBTENU", StringComparison.OrdinalIgnoreCase)) {
                if(_lstEmbouObtenus != null) {
                    if(args.OccurrenceNumber > this._lstEmbouObtenus.Count) {
                        _embouteillageObtenuEnCoursImpression = null;
                        args.IsOccurrenceExist = false;
                    } else {
                        _embouteillageObtenuEnCoursImpression = _lstEmbouObtenus[(args.OccurrenceNumber - 1)];
                        args.IsOccurrenceExist = true;
                    }
                } else {
                    _embouteillageObtenuEnCoursImpression = null;
                    args.IsOccurrenceExist = false;
                }
            }
            #endregion 

            // This is the only return, so every call reports success. Whether an occurrence exists
            // is signalled through IsOccurrenceExist alone.
            return true;
        }

        #endregion // NeedIterationHandler

        #region TRI


        /// <summary>
        /// Sorts in place with List.Sort, which is not stable. Lines on which every criterion ties
        /// can therefore come out in any relative order.
        /// </summary>
        private void TrierREGISTRE() {          
            this._listeRegistresAImprimer.Sort(ComparerREGISTRE);
        }

        /// <summary>
        /// Ranks movement types for the dematerialised sort: AchatVin 0, VenteVin 1,
        /// VinAssemblagePart 2, VinAssemblage 3. Each identifier is compared ignoring case against
        /// the enum's data value.
        /// </summary>
        private static int DonnerOrdreTypeMvt(string typeMvtId) {

            // 1°) Achat
            if(string.Equals(typeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase)){
                return 0;
            }
            // 2°) Vente
            if(string.Equals(typeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.VenteVin), StringComparison.OrdinalIgnoreCase)){
                return 1;
            }
            // 3°) VinAssemblagePart
            if(string.Equals(typeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.VinAssemblagePart), StringComparison.OrdinalIgnoreCase)){
                return 2;
            }
            // 4°) VinAssemblage
            if(string.Equals(typeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.VinAssemblage), StringComparison.OrdinalIgnoreCase)){
                return 3;
            }

            // Every other type, including null, gets 99 and sorts after the four ranked types. Two
            // different unranked types tie at this stage.
            return 99;
        }

        /// <summary>
        /// Applies the cached criteria in their cache order and stops at the first non-zero result.
        /// An empty cache, or only unknown names, returns 0 for every pair. The switch is
        /// case-sensitive, so a criterion named in lower case matches no branch and is skipped.
        /// </summary>
        private Int32 ComparerREGISTRE(MvtComptaMatDetail element1, MvtComptaMatDetail element2) {
            Int32 resultatComparaison = 0;
            BusinessResult br = new BusinessResult();

            // br is handed on to the family comparison under REGISTRE_TRICDTM. It is replaced by
            // TriDemat's out parameter whenever a DEMAT criterion runs first.
            foreach(CritereTriIterationRG critere in impressionRegistreDataProvider.CritereTriEnCacheRegistre) {
                switch(critere.NomChamp) {
                    case "DEMAT_TRI":
                    case "DEMAT_TRI_INAO":
                    case "DEMAT_TRI_CIEL":
                        // All three dematerialised criteria share TriDemat. The criterion name is
                        // passed on because it decides where the INAO/CIEL comparison falls in the
                        // chain.
                        resultatComparaison = TriDemat(element1, element2, critere.NomChamp, out br); break;
                    // A line without a vintage id keeps a freshly constructed Millesime, so its
                    // Code is compared as it is. Codes are compared ordinally ignoring case: "A10"
                    // comes before "A9" because '1' is lower than '9'.
                    case "REGISTRE_TRIMILLESIME":
                        BusinessResult br1;
                        Millesime millesime1 = new Millesime();
                        Millesime millesime2 = new Millesime();
                        if(!GuidHelper.IsNullOrEmpty(element1.MillesimeId)) {
                            millesime1 = parametreComptaMatProvider.MillesimeUIService.DonnerElement(element1.MillesimeId.Value, out br1);
                        }  
                        if(!GuidHelper.IsNullOrEmpty(element2.MillesimeId)) {
                            millesime2 = parametreComptaMatProvider.MillesimeUIService.DonnerElement(element2.MillesimeId.Value, out br1);
                        }

                        resultatComparaison = String.Compare(millesime1.Code, millesime2.Code, StringComparison.OrdinalIgnoreCase); break;
                    case "REGISTRE_TRIREFPIECE":
                        resultatComparaison = String.Compare(element1.Reference, element2.Reference, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "REGISTRE_TRITYPECAPSULE":
                        resultatComparaison = String.Compare(element1.TypeCapsuleId, element2.TypeCapsuleId, StringComparison.OrdinalIgnoreCase);
                        break;
                    case "REGISTRE_TRIDATE":
                        resultatComparaison = element1.Dt.CompareTo(element2.Dt);
                        break;
                    case "REGISTRE_TRIREFMVT":
                        resultatComparaison = String.Compare(element1.ReferencePieceAnnexe, element2.ReferencePieceAnnexe, StringComparison.OrdinalIgnoreCase);
                        break;
                    // Three chained keys: family code first, then lot number, then date. Each
                    // later key is reached only when the earlier ones tie.
                    case "REGISTRE_TRICDTM":
                        resultatComparaison = ComparerDematFamilleVinAlc(element1, element2, br);
                        if(resultatComparaison != 0) { break; }
                        resultatComparaison = String.Compare(element1.NrLot, element2.NrLot, StringComparison.OrdinalIgnoreCase);
                        if(resultatComparaison != 0) { break; }

                        resultatComparaison = element1.Dt.CompareTo(element2.Dt);
                        break;
                    case "REGISTRE_CAPSULECHAMPAGNE":
                        // The ordering rule for this criterion is taken entirely from
                        // ImpressionRegistreRules.
                        resultatComparaison = ImpressionRegistreRules.ComparerCapsuleChampagne(element1, element2);
                        break;
                    // An empty criterion name contributes nothing. Because the loop stops at the
                    // first non-zero result, the value is still 0 here, and the next criterion
                    // decides.
                    case "":
                        break;
                }
                // First non-zero result wins. For example, with criteria REGISTRE_TRIDATE then
                // REGISTRE_TRIREFPIECE, two lines on the same date are ordered by reference, and
                // lines on different dates never reach the reference comparison.
                if(resultatComparaison != 0) { break; }
            }
            return resultatComparaison;
        }

        /// <summary>
        /// Méthode permettant de faire un tri pour la déclaration démat
        /// </summary>
        /// <param name="element1">element à comparer</param>
        /// <param name="element2">element à comparer</param>
        /// <param name="champTri"> Le champ sur lequel se fait le tri : libellé fiscal ou bien libellé CIEL</param>
        /// <param name="br">BusinessResult</param>
        /// <returns>Int32</returns>
        public Int32 TriDemat(MvtComptaMatDetail element1, MvtComptaMatDetail element2, string champTri, out BusinessResult br) {
            // Both elements must be non-null. The chain below compares one key at a time and moves
            // to the next only while the result is still 0, so earlier keys always take
            // precedence. br is set to a fresh result and is then overwritten by any service
            // lookup made in the called comparers.
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");
            br = new BusinessResult();

            // Primary key: the movement-type rank. For example, an AchatVin line (0) sorts before
            // a VenteVin line (1) whatever their dates.
            Int32 resultatComparaison = DonnerOrdreTypeMvt(element1.TypeMvtId).CompareTo(DonnerOrdreTypeMvt(element2.TypeMvtId));
            // detention droits
            if(resultatComparaison == 0) {
                // Same type rank: lines are grouped by detention code. A missing code counts as
                // empty text, so it sorts first.
                resultatComparaison = ComparerDematDetentionDroit(element1, element2);
            }
            // Pour les pdts derives
            if(resultatComparaison == 0 && string.Equals(element1.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.VenteVin), StringComparison.OrdinalIgnoreCase) && element1.ProduitDeriveId != null && element2.ProduitDeriveId != null) {
                // Only for VenteVin, judged from element1, and only when both derived-product ids
                // are present. If either id is null the derived product plays no part.
                resultatComparaison = String.Compare(element1.ProduitDeriveId, element2.ProduitDeriveId, StringComparison.OrdinalIgnoreCase);
            }
            // Pour les capsules
            if(resultatComparaison == 0 && string.Equals(element1.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.VinAssemblage), StringComparison.OrdinalIgnoreCase) && element1.CouleurCapsuleId != null && element2.CouleurCapsuleId != null) {
                // For VinAssemblage lines with both capsule colours set, colour decides first and
                // centilisation breaks ties.
                resultatComparaison = String.Compare(element1.CouleurCapsuleId, element2.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase);
                if(resultatComparaison == 0) {
                    // Centilisation is compared as invariant-culture text, character by character.
                    // For example, "0.375" sorts before "0.75" because '3' is lower than '7'.
                    resultatComparaison = String.Compare(element1.Centilisation.ToString(CultureInfo.InvariantCulture), element2.Centilisation.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                }
            }
            // On ordonne les idAlc
            if(resultatComparaison == 0 && (string.Equals(champTri, "DEMAT_TRI_INAO", StringComparison.OrdinalIgnoreCase) || string.Equals(champTri, "DEMAT_TRI_CIEL", StringComparison.OrdinalIgnoreCase))) {
                // For the INAO and CIEL criteria, the fiscal label and chosen code are compared
                // before the DRM family order. Under DEMAT_TRI the same comparison runs only after
                // family order, further down the chain.
                resultatComparaison = ComparerDematFiscalINAOCiel(element1, element2, champTri, br);
            }
            // Trier id de vinAlc --> ordre des familles pour DRM
            if(resultatComparaison == 0) {
                // Uses the family's OrdreTri. It gives 0 unless both families are found, so a line
                // without a family does not move relative to the others at this step.
                resultatComparaison = ComparerDematOrdreFamilleDRM(element1, element2, br);
            }
            // Sous-tri sur la déclaration Demat si on est en mode Demat
            if(resultatComparaison == 0 && string.Equals(champTri, "DEMAT_TRI", StringComparison.OrdinalIgnoreCase)) {
                // DEMAT_TRI runs the same comparison as the INAO/CIEL step above, selecting the
                // CIEL label, but it now ranks below the family order.
                resultatComparaison = ComparerDematFiscalINAOCiel(element1, element2, champTri, br);
            }

            // Millesime en tiroir spécifique
            if(resultatComparaison == 0 && string.Equals(element1.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase) && string.Equals( impressionRegistreDataProvider.InfoChampUniqueRG.ZZTriAvecMillesime, "OUI", StringComparison.OrdinalIgnoreCase)) {
                // Vintage ordering applies only to AchatVin lines, judged from element1, and only
                // when the header field ZZTriAvecMillesime is "OUI", compared ignoring case.
                resultatComparaison = ComparerDematMillesime(element1, element2, br);
            }
            // SOUS TRI 1, Dans le Sens de l'enregistrement
            if(resultatComparaison == 0) {
                // The remaining tie-breaks follow in a fixed order: direction, balise, taxable
                // flag, family code, reference, date, capsule type and capsule colour. Text keys
                // are compared ordinally ignoring case.
                resultatComparaison = String.Compare(element1.MvtComptaMatSensId, element2.MvtComptaMatSensId, StringComparison.OrdinalIgnoreCase);
            }
            // SOUS TRI 2, La balise
            if(resultatComparaison == 0) {
                // Stock balises come first; see ComparerDematBalise.
                resultatComparaison = ComparerDematBalise(element1, element2);
            }
            // SOUS TRI 3, vin Taxable
            if(resultatComparaison == 0) {
                resultatComparaison = String.Compare(element1.EstTaxable, element2.EstTaxable, StringComparison.OrdinalIgnoreCase);
            }
            // SOUS TRI 4, Famille Tiroir
            if(resultatComparaison == 0) {
                resultatComparaison = ComparerDematFamilleVinAlc(element1, element2, br);
            }
            // SOUS TRI 5, Ref pieces comptables
            if(resultatComparaison == 0) {
                resultatComparaison = String.Compare(element1.Reference, element2.Reference, StringComparison.OrdinalIgnoreCase);
            }
            // SOUS TRI 6
            if(resultatComparaison == 0) {
                resultatComparaison = element1.Dt.CompareTo(element2.Dt);
            }
            // SOUS TRI 7 - On ordonne les types de capsules
            if(resultatComparaison == 0){
                resultatComparaison = String.Compare(element1.TypeCapsuleId, element2.TypeCapsuleId, StringComparison.OrdinalIgnoreCase);
            }
            // SOUS TRI 8- On ordonne les couleurs de capsules
            if(resultatComparaison == 0) {
                resultatComparaison = String.Compare(element1.CouleurCapsuleId, element2.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase);
            }
            // 0 here means the two lines tie on every key in the chain.
            return resultatComparaison;
        }

        /// <summary>
        /// Returns empty text when there is no family. Otherwise it returns the family's CIEL
        /// label, possibly extended with a degree.
        /// </summary>
        private static String DonnerLibellePerso(MvtComptaMatDetail ligne, VinAlc vinAlc) {
            Lanlavik.Requires.NotNull(ligne, "ligne");
            if((vinAlc == null)){
                return String.Empty;
            }
            // Qd l'operation est une exportation, on remonte un libelle plus restrictif concatène avec le degre alcool s'il y a besoin
            Double? degreDemat = DematerialisationRules.DonnerDegreDemat(ligne.Degre, vinAlc.DematLibelleFiscal, ligne.TypeContenantId) ;
            // A degree is appended only when DematerialisationRules yields one for this line's
            // degree, fiscal label and container type. Otherwise the CIEL label is returned
            // unchanged.
            if(degreDemat.HasValue){
                return DematerialisationRules.ConcatenerLibelleCielEtDegre(vinAlc.DematLibelleCiel, degreDemat.Value);
            }else{
                return vinAlc.DematLibelleCiel;
            }
            
        }

        /// <summary>
        /// Compares three keys in turn: fiscal label, then the field chosen by the criterion name,
        /// then the CIEL label with any degree. A criterion name that is not one of the three DEMAT
        /// names returns 0.
        /// </summary>
        public Int32 ComparerDematFiscalINAOCiel(MvtComptaMatDetail element1, MvtComptaMatDetail element2, string champTri, BusinessResult br){
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");

            Int32 resultatComparaison = 0;
            VinAlc vinAlc1;
            VinAlc vinAlc2;

            Func<VinAlc, string> valeurSelectChamp = null;
            // DEMAT_TRI_INAO selects the INAO code. DEMAT_TRI_CIEL and plain DEMAT_TRI both select
            // the CIEL label. A missing family gives empty text.
            if(string.Equals(champTri, "DEMAT_TRI_INAO", StringComparison.OrdinalIgnoreCase)){
                valeurSelectChamp = delegate(VinAlc vinAlc) { return (vinAlc != null ? vinAlc.DematCodeINAO : string.Empty); };
            } else if(string.Equals(champTri, "DEMAT_TRI_CIEL", StringComparison.OrdinalIgnoreCase) || string.Equals(champTri, "DEMAT_TRI", StringComparison.OrdinalIgnoreCase)){
                valeurSelectChamp = delegate(VinAlc vinAlc) { return (vinAlc != null ? vinAlc.DematLibelleCiel : string.Empty); };
            }
            if(valeurSelectChamp != null){
                // The family is looked up only for AchatVin lines. Every other type compares as a
                // missing family, so those lines tie on all three keys here.
                if(!GuidHelper.IsNullOrEmpty(element1.VinAlcId) && string.Equals(element1.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase)){
                    vinAlc1 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element1.VinAlcId, out br);
                } else {
                    vinAlc1 = null;
                }
                if(!GuidHelper.IsNullOrEmpty(element2.VinAlcId) && string.Equals(element2.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase)) {
                    vinAlc2 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element2.VinAlcId, out br);
                } else {
                    vinAlc2 = null;
                }
                // The container types are passed along because a Cuve line in an alcohol context
                // gets a different fiscal label.
                resultatComparaison = ComparerDematLibelleFiscal(vinAlc1, element1.TypeContenantId, vinAlc2, element2.TypeContenantId);
                if(resultatComparaison == 0) {
                    resultatComparaison = string.Compare(valeurSelectChamp(vinAlc1), valeurSelectChamp(vinAlc2), StringComparison.OrdinalIgnoreCase);
                }
                // On compare le libelle perso gestion en concatènant le degre
                if(resultatComparaison == 0) {
                    // The final key can still separate two lines with the same CIEL label but
                    // different degrees, because the degree is concatenated into the compared
                    // text.
                    resultatComparaison = String.Compare(DonnerLibellePerso(element1, vinAlc1), DonnerLibellePerso(element2, vinAlc2), StringComparison.OrdinalIgnoreCase);
                }
            }
            return resultatComparaison;
        }

        /// <summary>
        /// Builds a comparable fiscal label for each side and compares them ordinally ignoring
        /// case. A null family gives empty text, which sorts before any non-empty label.
        /// </summary>
        public Int32 ComparerDematLibelleFiscal(VinAlc vinAlc1, string typeContenantId1, VinAlc vinAlc2, string typeContenantId2){
            string valeur1 = string.Empty;
            string valeur2 = string.Empty;
            if(vinAlc1 != null){
                BusinessResult<DRMDematLibelleFiscal> brDRMDematLibelleFiscal1 = parametreComptaMatProvider.DRMDematLibelleFiscalUIService.DonnerElement(vinAlc1.DematLibelleFiscal);
                // In an alcohol context and with a Cuve container, the raw-material label from
                // VinAlcRules replaces the fiscal-label record. Any other combination uses the
                // record's Libelle, or empty text when the record is not found.
                if(DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc1.DematLibelleFiscal) && string.Equals(typeContenantId1, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)){
                    valeur1 = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc1.DematLibelleFiscal);
                } else {
                    valeur1 = brDRMDematLibelleFiscal1.Value != null ? brDRMDematLibelleFiscal1.Value.Libelle : string.Empty;
                }
            }
            if(vinAlc2 != null){
                BusinessResult<DRMDematLibelleFiscal> brDRMDematLibelleFiscal2 = parametreComptaMatProvider.DRMDematLibelleFiscalUIService.DonnerElement(vinAlc2.DematLibelleFiscal);
                if(DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc2.DematLibelleFiscal) && string.Equals(typeContenantId2, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) {
                    valeur2 = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc2.DematLibelleFiscal);
                } else {
                    valeur2 = brDRMDematLibelleFiscal2.Value != null ? brDRMDematLibelleFiscal2.Value.Libelle : string.Empty;
                }
            }

            // The DRMDematLibelleFiscal lookup runs even when the first branch is taken. Its
            // result is simply not used in that case.
            return string.Compare(valeur1, valeur2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Orders by the families' OrdreTri. Each family is looked up only when its id is set. br
        /// is overwritten by each lookup, and the caller's reference is not updated by those
        /// assignments.
        /// </summary>
        public Int32 ComparerDematOrdreFamilleDRM(MvtComptaMatDetail element1, MvtComptaMatDetail element2, BusinessResult br) {
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");

            VinAlc vinAlc1;
            if(!GuidHelper.IsNullOrEmpty(element1.VinAlcId)) {
                vinAlc1 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element1.VinAlcId, out br);
            } else {
                vinAlc1 = null;
            }
            VinAlc vinAlc2;
            if(!GuidHelper.IsNullOrEmpty(element2.VinAlcId)) {
                vinAlc2 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element2.VinAlcId, out br);
            } else {
                vinAlc2 = null;
            }

            Int32 resultatComparaison = 0;
            // If either family is missing, the result stays 0 and later keys decide. For example,
            // OrdreTri 3 against 7 gives a negative result, so the first line comes first.
            if(vinAlc1 != null && vinAlc2 != null) {
                resultatComparaison = vinAlc1.OrdreTri.CompareTo(vinAlc2.OrdreTri);
            }

            return resultatComparaison;
        }

        /// <summary>
        /// Compares detention codes ordinally ignoring case, with null mapped to empty text, so
        /// lines without a code come first.
        /// </summary>
        public static Int32 ComparerDematDetentionDroit(MvtComptaMatDetail element1, MvtComptaMatDetail element2) {
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");

            String detentionId1 = element1.DetentionDroitId != null ? element1.DetentionDroitId : String.Empty;
            String detentionId2 = element2.DetentionDroitId != null ? element2.DetentionDroitId : String.Empty;

            return string.Compare(detentionId1, detentionId2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Orders lines by vintage presence, then by vintage code.
        /// </summary>
        public Int32 ComparerDematMillesime(MvtComptaMatDetail element1, MvtComptaMatDetail element2, BusinessResult br) {
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");

            Millesime millesime1 = null;
            Millesime millesime2 = null;
            int resultatComparaison = 0;

            // When exactly one line has a vintage, that line sorts after the other: element1 with
            // a vintage and element2 without gives 1.
            if(!(GuidHelper.IsNullOrEmpty(element1.MillesimeId)) && (GuidHelper.IsNullOrEmpty(element2.MillesimeId))) {
                resultatComparaison = 1;
            }
            else if(GuidHelper.IsNullOrEmpty(element1.MillesimeId) && !(GuidHelper.IsNullOrEmpty(element2.MillesimeId))) {
                resultatComparaison = -1;
            }
            else {
                if(!GuidHelper.IsNullOrEmpty(element1.MillesimeId)) {
                    millesime1 = this.InstanceFor<MillesimeUIService>().DonnerElement((Guid)element1.MillesimeId, out br);
                }
                if(!GuidHelper.IsNullOrEmpty(element2.MillesimeId)) {
                    millesime2 = this.InstanceFor<MillesimeUIService>().DonnerElement((Guid)element2.MillesimeId, out br);
            }
            // With both ids set, codes are compared. If either lookup returns null, or neither
            // line has a vintage, the result stays 0.
            if((millesime1 != null) && (millesime2 != null)) {
                resultatComparaison = String.Compare(millesime1.Code, millesime2.Code, StringComparison.OrdinalIgnoreCase);
            }
            }
            return resultatComparaison;
        }

        /// <summary>
        /// Only AideDRMDematDetail lines carry a balise. Any other line has empty balise text and
        /// does not count as a stock balise.
        /// </summary>
        public static Int32 ComparerDematBalise(MvtComptaMatDetail element1, MvtComptaMatDetail element2) {
            Int32 resultatComparaison = 0;           
            AideDRMDematDetail aideRegistreDemat1 = element1 as AideDRMDematDetail;
            AideDRMDematDetail aideRegistreDemat2 = element2 as AideDRMDematDetail;

            String codeBalise1 = aideRegistreDemat1 != null ? EnumHelper.GetResourceId<CodeBaliseEnum?>(aideRegistreDemat1.CodeBalise) : String.Empty;
            String codeBalise2 = aideRegistreDemat2 != null ? EnumHelper.GetResourceId<CodeBaliseEnum?>(aideRegistreDemat2.CodeBalise) : String.Empty;
            // Stock balises sort first: a stock line against a non-stock line gives -1.
            Boolean estBaliseStock1 = aideRegistreDemat1 != null && DRMRules.EstBaliseStock(aideRegistreDemat1.CodeBalise);
            Boolean estBaliseStock2 = aideRegistreDemat2 != null && DRMRules.EstBaliseStock(aideRegistreDemat2.CodeBalise);
            // When both lines are stock balises, or neither is, their resource ids are compared as
            // text.
            if(estBaliseStock1 == estBaliseStock2) {
                resultatComparaison = String.Compare(codeBalise1, codeBalise2, StringComparison.OrdinalIgnoreCase);
            } else {
                if(estBaliseStock1){
                    resultatComparaison = -1;
                }else {
                    resultatComparaison = 1;
                }
            }       
            return resultatComparaison;
        }

        /// <summary>
        /// Compares family codes ordinally ignoring case. A missing family id or a failed lookup
        /// gives empty text, which sorts first.
        /// </summary>
        public Int32 ComparerDematFamilleVinAlc(MvtComptaMatDetail element1, MvtComptaMatDetail element2, BusinessResult br) {
            Lanlavik.Requires.NotNull(element1, "element1");
            Lanlavik.Requires.NotNull(element2, "element2");

            VinAlc vinAlc1 = null;
            VinAlc vinAlc2 = null;
            if(!GuidHelper.IsNullOrEmpty(element1.VinAlcId)) {
                vinAlc1 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element1.VinAlcId, out br);
            }
            if(!GuidHelper.IsNullOrEmpty(element2.VinAlcId)) {
                vinAlc2 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)element2.VinAlcId, out br);
            }

            String famille1 = vinAlc1 != null ? vinAlc1.Code : String.Empty;
            String famille2 = vinAlc2 != null ? vinAlc2.Code : String.Empty;

            return String.Compare(famille1, famille2, StringComparison.OrdinalIgnoreCase);
        }

        #endregion // TRI

        #region NeedFieldData

        /// <summary>
        /// Header-level fields handled by AssignedUniqueField are answered first and return at
        /// once. Everything else is filled into a local copy and written back to args at the end.
        /// </summary>
        protected override Boolean NeedFieldData(NeedFieldDataCommandArgs args) {
            // Le champ est il un champs unique
            if(AssignedUniqueField(champsUniques.InfoBase, args)) {
                return true;
            }

            DataValue dataValue = args.DataValue;
            if(args.Field.Kind == FieldKind.NamedField) {
                // ZZSIRETSOCIE is matched ignoring case and is the only field this method
                // declines, by returning false.
                if(args.Field.Name.Equals("ZZSIRETSOCIE",StringComparison.OrdinalIgnoreCase)){
                    return false;
                }
                // Named fields that were not taken by AssignedUniqueField go to
                // NeedFieldDataChampUnique. Iteration fields go to the per-line resolver. A field
                // of any other kind leaves the value as received.
                NeedFieldDataChampUnique(ref dataValue, args.Field.Name);
            } else if(args.Field.Kind == FieldKind.Iteration) {
                NeedFiedDataChampIteration(ref dataValue, args.Field.Name);
            }

            // The value is filled by ref and then assigned back, so the engine only sees changes
            // after this line.
            args.DataValue = dataValue;
            return true;
        }

        /// <summary>
        /// Serves named header fields from champsUniques. The switch is case-sensitive, so names
        /// such as "ZZCodeUnite" must arrive exactly in that form to match.
        /// </summary>
        private void NeedFieldDataChampUnique(ref DataValue dataValue, string nomChampUnique) {
            switch(nomChampUnique) {
                case "ZZAFFICHERBALISEINTERPRO":
                    dataValue.AlphanumericData = champsUniques.ZZAfficherBalisesInterpro;
                    break;
                case "ZZTITREFORME":
                    dataValue.AlphanumericData = champsUniques.ZZTitreForme;
                    break;
                case "ZZPERIODE":
                    dataValue.AlphanumericData = champsUniques.ZZPeriode;
                    break;
                case "ZZBROUILLON":
                    // The draft flag is a Boolean and is printed as the common yes/no code.
                    if(champsUniques.ZZBrouillon) {
                        dataValue.AlphanumericData = CommonCst.CODE_OUI;
                    }
                    else {
                        dataValue.AlphanumericData = CommonCst.CODE_NON;
                    }
                    break;
                case "ZZTITRECOLVOLENTRE":
                    dataValue.AlphanumericData = champsUniques.ZZTitreColonneVolumeEntre;
                    break;
                case "ZZTITRECOLVOLSORTI":
                    dataValue.AlphanumericData = champsUniques.ZZTitreColonneVolumeSorti;
                    break;
                case "ZZVAAEDITER":
                    dataValue.AlphanumericData = champsUniques.ZZVAAEditer;
                    break;
                case "ZZDERIVEAEDITER":
                    dataValue.AlphanumericData = champsUniques.ZZDeriveAEditer;
                    break;
                case "ZZCAPSULEAEDITER" :
                    dataValue.AlphanumericData = champsUniques.ZZCapsuleAEditer;
                    break;
                case "ZZSELECTARTSNONMVT" :
                    dataValue.AlphanumericData = champsUniques.ZZSelectArtsNonMvt;
                    break;
                case "ZZTRIAVECMILLESIME" :
                    dataValue.AlphanumericData = champsUniques.ZZTriAvecMillesime;
                    break;
                case "ZZTypeRegistreESChampenois" :
                    dataValue.AlphanumericData = champsUniques.ZZTypeRegistreESChampenois;
                    break;
                case "ZZCodeUnite" :
                    // Prints the enum member's name through ToString, for example "Litre", and not
                    // a translated label.
                    dataValue.AlphanumericData = impressionRegistreDataProvider.VolumeChoisi.ToString();
                    break;
                default:
                    // Any other named field prints as empty text, so a name mistyped in the report
                    // template yields a blank instead of an error.
                    dataValue.AlphanumericData = "";
                    break;
            }
        }

        /// <summary>
        /// Méthode qui permet de vérifier si l'element est en alcool pur
        /// </summary>
        /// <returns>Si alcool pur, renvoi "O" sinon "N"</returns>
        private String DonnerDemat_EstAlcPur(){
            // Defaults to the "no" code. The answer turns to "yes" only when the current line has
            // a family and VinAlcRules judges its fiscal label and container type to be pure
            // alcohol.
            String estAlcPur = CommonCst.CODE_NON;
            if(!GuidHelper.IsNullOrEmpty(_registreEnCoursImpression.VinAlcId)){
                String librelleFiscal = String.Empty;
                BusinessResult br;
                VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)_registreEnCoursImpression.VinAlcId, out br);
                // If the family lookup fails, the fiscal label stays empty and is still passed to
                // EstDematAlcoolPur with the container type.
                if(br.IsSuccess && vinAlc != null){
                    librelleFiscal = vinAlc.DematLibelleFiscal;
                }
                if(VinAlcRules.EstDematAlcoolPur(librelleFiscal, _registreEnCoursImpression.TypeContenantId)){
                    estAlcPur = CommonCst.CODE_OUI;
                }
            }
            return estAlcPur;
        }

        /// <summary>
        /// Resolves one iteration field for the current line, or, for EmbouObtenu_* fields, for the
        /// current bottling detail. The switch is case-sensitive. Names it does not list, and
        /// branches that assign nothing, leave dataValue as it arrived from args.
        /// </summary>
        private void NeedFiedDataChampIteration(ref DataValue dataValue, string nomChampIteration) {

            BusinessResult br;
            ProduitComptaMat prodcutComptaMat;
            switch(nomChampIteration) {
                case "OrdreTri":
                    // Si le vin alcool existe... sinon on renvoi a l'identique la chaine initiale
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                        if(vinAlc != null) {
                            // The family's OrdreTri is printed as a number. Without a family, or
                            // if the lookup returns null, the value is left as received.
                            dataValue.NumericData = (double)vinAlc.OrdreTri;
                        }
                    }
                    break;

                case "Sens":
                    dataValue.AlphanumericData = this._registreEnCoursImpression.MvtComptaMatSensId;
                    break;

                case "Taxable":
                    dataValue.AlphanumericData = this._registreEnCoursImpression.EstTaxable;
                    break;

                case "FamilleLibelle":
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                        if(vinAlc != null) {
                            dataValue.AlphanumericData = vinAlc.Libelle;
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;

                case "FamilleCode":
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                        if(vinAlc != null) {
                            dataValue.AlphanumericData = vinAlc.Code;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = string.Empty;
                    }
                    break;

                case "Degre":
                    dataValue.NumericData = this._registreEnCoursImpression.Degre;
                    break;

                case "CentilisationLibelle":
                    // Shows the centilisation with up to 4 decimals in the UI culture, without
                    // trailing zeros, followed by " L".
                    dataValue.AlphanumericData = StringFormatHelperGC.FormatNombreDecimalAvecZeroNonSignificatif(this._registreEnCoursImpression.Centilisation, 4, CultureInfo.CurrentUICulture) + " L";
                    break;

                case "Centilisation":
                    // The same centilisation as a raw number, for example for totals in the
                    // template.
                    dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.Centilisation);
                    break;

                case "MillesimeLibelle":
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.MillesimeId)) {

                        Millesime millesime = parametreComptaMatProvider.MillesimeUIService.DonnerElement((Guid)this._registreEnCoursImpression.MillesimeId, out br);
                        if(millesime != null) {
                            dataValue.AlphanumericData = millesime.Code;
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else {
                        dataValue.AlphanumericData = "";                        
                    }
                    break;

                case "CepageLibelle":
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br); 
                        if(vinAlc != null && vinAlc.CepageId != null) {
                            Parametre.Cepage cepage = parametreComptaMatProvider.CepageUIService.DonnerElement(vinAlc.CepageId.Value, out br).CheckNullRef(
                                    ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Cepage, CultureInfo.CurrentUICulture));
                            dataValue.AlphanumericData = cepage.Libelle;
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;

                case "ArticleLibelle":
                    // For "PO" lines the article comes from the oenological product on the cellar
                    // detail, found in the cached product list. A missing detail, id or product
                    // prints empty text.
                    if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PO", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.MvtComptaMatDetailCuverie != null && !GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId)) {
                            prodcutComptaMat = _lstProduit.Find(pdt => pdt.Id == this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId.Value);
                            if(prodcutComptaMat != null) {
                                dataValue.AlphanumericData = prodcutComptaMat.LibCourt;
                            }
                            else {
                                dataValue.AlphanumericData = "";
                            }
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else if(this._registreEnCoursImpression.TypeMvtId != null && !this._registreEnCoursImpression.TypeMvtId.Equals("PD", StringComparison.OrdinalIgnoreCase)) {
                        if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.ProduitId)) {
                            prodcutComptaMat = _lstProduit.Find(pdt => pdt.Id == this._registreEnCoursImpression.ProduitId.Value);
                            if(prodcutComptaMat != null) {
                                dataValue.AlphanumericData = prodcutComptaMat.LibCourt;
                            }
                            else {
                                dataValue.AlphanumericData = "";
                            }
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PD", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.ProduitDeriveId != null) {
                            dataValue.AlphanumericData =  this._registreEnCoursImpression.ProduitDeriveId;
                        } else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    break;
                case "ArticleCode":
                    // Same three-way rule as ArticleLibelle, but returns the product Code instead
                    // of LibCourt.
                    if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PO", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.MvtComptaMatDetailCuverie != null && !GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId)) {
                            prodcutComptaMat = _lstProduit.Find(pdt => pdt.Id == this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId.Value);
                            if(prodcutComptaMat != null) {
                                dataValue.AlphanumericData = prodcutComptaMat.Code;
                            }
                            else {
                                dataValue.AlphanumericData = "";
                            }
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else if(this._registreEnCoursImpression.TypeMvtId != null && !this._registreEnCoursImpression.TypeMvtId.Equals("PD", StringComparison.OrdinalIgnoreCase)) {
                        if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.ProduitId)) {
                            prodcutComptaMat = _lstProduit.Find(pdt => pdt.Id == this._registreEnCoursImpression.ProduitId.Value);
                            if(prodcutComptaMat != null) {
                                dataValue.AlphanumericData = prodcutComptaMat.Code;
                            }
                            else {
                                dataValue.AlphanumericData = "";
                            }
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PD", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.ProduitDeriveId != null) {
                            dataValue.AlphanumericData = this._registreEnCoursImpression.ProduitDeriveId;
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    break;

                case "TypeTraitementPdtOenoLibelle":
                    // Printed only for "PO" lines that have a treatment label. Otherwise the value
                    // is left as received.
                    if(this._registreEnCoursImpression.TypeTraitementPdtOenoLibelle != null && this._registreEnCoursImpression.TypeMvtId.Equals("PO", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.TypeTraitementPdtOenoLibelle;
                    }               
                    break;

                case "EstAlcool":
                    if(this._registreEnCoursImpression.EstAlcool != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.EstAlcool;                      
                    }                 
                    break;

                case "CapsuleLibelle":
                    if(!string.IsNullOrEmpty(this._registreEnCoursImpression.TypeCapsuleId)) {
                        BusinessResult br1;
                        CouleurCapsule couleurCapsule= parametreComptaMatProvider.CouleurCapsuleUIService.DonnerElement(this._registreEnCoursImpression.CouleurCapsuleId, out br1);
                        if(couleurCapsule != null) {
                            dataValue.AlphanumericData = couleurCapsule.Libelle;
                        }
                        else {
                            dataValue.AlphanumericData = "";
                        }
                    }
                    else {
                            dataValue.AlphanumericData = "";
                    }
                    break;

                case "TypeCapsule":
                    if(!string.IsNullOrEmpty(this._registreEnCoursImpression.TypeCapsuleId)) {
                        BusinessResult br1;
                        TypeCapsule typecapsule = parametreComptaMatProvider.TypeCapsuleUIService.DonnerElement(this._registreEnCoursImpression.TypeCapsuleId, out br1);
                        dataValue.AlphanumericData = typecapsule.Libelle;
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;
                case "CategCapsule":
                    if(!string.IsNullOrEmpty(this._registreEnCoursImpression.CouleurCapsuleId)) {
                        // The category text is derived from the capsule colour id by
                        // MvtComptaMatRules.
                        dataValue.AlphanumericData = MvtComptaMatRules.RenvoyerCategPdtImposableCapsule(this._registreEnCoursImpression.CouleurCapsuleId);
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;

                case "DateMouvement":
                    dataValue.DateTimeData = this._registreEnCoursImpression.Dt;
                    break;

                case "QteEntree":
                    // Quantity in is shown only for direction "E", compared ignoring case; other
                    // directions print 0. A "PO" line with a cellar detail shows that detail's
                    // QteOpOeno instead of Quantite.
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("E", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PO", StringComparison.OrdinalIgnoreCase) && this._registreEnCoursImpression.MvtComptaMatDetailCuverie != null) {
                            dataValue.NumericData = (Double?)this._registreEnCoursImpression.MvtComptaMatDetailCuverie.QteOpOeno;
                        }
                        else {
                            dataValue.NumericData = this._registreEnCoursImpression.Quantite;

                        }
                    }
                    else {
                        dataValue.NumericData = 0;
                    }
                    break;

                case "VolEntreEnVolChoisi":
                    // Volume in, in the chosen unit, printed as is for "E" lines. Every other
                    // direction prints 0.
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("E", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.Volume);
                    }
                    else {
                        dataValue.NumericData = 0;

                    }
                    break;

                case "VolEntreEnAP":
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("E", StringComparison.OrdinalIgnoreCase)) {
                        decimal volumeEnL = default(decimal);
                        // Brings Volume back to litres using the chosen unit: litres unchanged,
                        // hectolitres ×100, bottles ×0.75. For example, 2 hL becomes 200 L.
                        switch(this.volumeChoisi) {
                            case ParametreCst.UnitesVolumes.Litre:
                                volumeEnL = this._registreEnCoursImpression.Volume;
                                break;
                            case ParametreCst.UnitesVolumes.Hectolitre:
                                volumeEnL = this._registreEnCoursImpression.Volume * 100;
                                break;
                            case ParametreCst.UnitesVolumes.Bouteille:
                                volumeEnL = this._registreEnCoursImpression.Volume * 0.75M;
                                break;
                            default:
                                break;
                        }
                        // Pure alcohol equals litres × degree / 100. For example, 200 L at degree
                        // 12 gives 24. An unlisted unit leaves litres at 0 and prints 0.
                        dataValue.NumericData =  Convert.ToDouble(ConvVolumeVersVolAlcPur(volumeEnL, this._registreEnCoursImpression.Degre));
                    }
                    else {
                        dataValue.NumericData = 0;

                    }
                    break;

                case "QteSortie":
                    // Mirror of QteEntree for direction "S": the cellar quantity for "PO" lines
                    // with a detail, Quantite otherwise, and 0 for other directions.
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("S", StringComparison.OrdinalIgnoreCase)) {
                        if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PO", StringComparison.OrdinalIgnoreCase) && this._registreEnCoursImpression.MvtComptaMatDetailCuverie != null) {
                            dataValue.NumericData = (Double?)this._registreEnCoursImpression.MvtComptaMatDetailCuverie.QteOpOeno;
                        }
                        else {
                            dataValue.NumericData = this._registreEnCoursImpression.Quantite;

                        }
                    }
                    else {
                        dataValue.NumericData = 0;
                    }
                    break;

                case "VolSortiEnVolChoisi":
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("S", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.Volume);
                    }
                    else {
                        dataValue.NumericData = 0;

                    }
                    break;

                case "VolSortiEnAP":
                    if(this._registreEnCoursImpression.MvtComptaMatSensId != null && this._registreEnCoursImpression.MvtComptaMatSensId.Equals("S", StringComparison.OrdinalIgnoreCase)) {
                        decimal volumeEnL = default(decimal);
                        // Same litre conversion as the entry side. For example, 120 bottles give
                        // 90 L, and at degree 12.5 that prints 11.25 pure alcohol.
                        switch(this.volumeChoisi) {
                            case ParametreCst.UnitesVolumes.Litre:
                                volumeEnL = this._registreEnCoursImpression.Volume;
                                break;
                            case ParametreCst.UnitesVolumes.Hectolitre:
                                volumeEnL = this._registreEnCoursImpression.Volume * 100;
                                break;
                            case ParametreCst.UnitesVolumes.Bouteille:
                                volumeEnL = this._registreEnCoursImpression.Volume * 0.75M;
                                break;
                            default:
                                break;
                        }
                        dataValue.NumericData = Convert.ToDouble(ConvVolumeVersVolAlcPur(volumeEnL, this._registreEnCoursImpression.Degre));
                    }
                    else {
                        dataValue.NumericData = 0;
                    }
                    break;

                case "StockDebutEnVolChoisi": 
                    // For "CA" lines the opening stock is a count held in Quantite. Every other
                    // type uses Volume in the chosen unit.
                    if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("CA", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.Quantite);
                    }
                    else {
                        dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.Volume);
                    }
                    break;

                case "StockDebutEnLAP":
                    // Unlike the in and out pure-alcohol fields, the opening stock in pure alcohol
                    // applies to every line, whatever its direction.
                    decimal volumeStockEnL = default(decimal);
                    switch(this.volumeChoisi) {
                        case ParametreCst.UnitesVolumes.Litre:
                            volumeStockEnL = this._registreEnCoursImpression.Volume;
                            break;
                        case ParametreCst.UnitesVolumes.Hectolitre:
                            volumeStockEnL = this._registreEnCoursImpression.Volume * 100;
                            break;
                        case ParametreCst.UnitesVolumes.Bouteille:
                            volumeStockEnL = this._registreEnCoursImpression.Volume * 0.75M;
                            break;
                        default:
                            break;
                    }
                    dataValue.NumericData = Convert.ToDouble(ConvVolumeVersVolAlcPur(volumeStockEnL, this._registreEnCoursImpression.Degre));
                    break;

                case "Reference":
                    // Builds the reference text by concatenation: the annex piece reference, then
                    // a labelled movement-document number when one exists, then a labelled
                    // purchase-contract number. Any part may be missing.
                    string ref3 = this._registreEnCoursImpression.ReferencePieceAnnexe;
                    if(this._registreEnCoursImpression.TitreMvtRegistre != null && this._registreEnCoursImpression.TitreMvtRegistre.NrTitreMvt != null) {
                        // The label prefixed to the document number depends on the document type:
                        // one resource for TitreExoProduction, another for TitreExoOperation, and
                        // a third for any other type, including null.
                        if(this._registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId != null && this._registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId.Equals(EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.TitreExoProduction), StringComparison.OrdinalIgnoreCase)) {
                            ref3 += ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.NrDSA") + this._registreEnCoursImpression.TitreMvtRegistre.NrTitreMvt;
                        }
                        else if(this._registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId != null && this._registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId.Equals(EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.TitreExoOperation), StringComparison.OrdinalIgnoreCase)) {
                            ref3 += ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.NrDSAEXO") + this._registreEnCoursImpression.TitreMvtRegistre.NrTitreMvt;
                        }
                        else {
                            ref3 += ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.NrDAE") + this._registreEnCoursImpression.TitreMvtRegistre.NrTitreMvt;
                        }
                    }
                    // Appended after any document number. For example, annex reference, document
                    // label and number, then the contract label and contract number, all run
                    // together in that order.
                    if(!Lanlavik.StringHelper.IsNullOrEmpty(this._registreEnCoursImpression.NrContratAchat)) {
                        ref3 += ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.NrContratAchat") + this._registreEnCoursImpression.NrContratAchat;
                    }
                    // A result that is null or empty is printed as empty text.
                    if(string.IsNullOrEmpty(ref3)) {
                        dataValue.AlphanumericData = string.Empty;
                    }
                    else {
                        dataValue.AlphanumericData = ref3;
                    }
                    break;
                case "NumChrono":
                    // Normalement le compteur douane est toujours renseigné, pour pas d'ennui, la condition ci-dessous est laissée
                    if(!this._registreEnCoursImpression.CompteurDouane.HasValue) {
                        dataValue.NumericData = 0;
                    }
                    else {
                        dataValue.NumericData = this._registreEnCoursImpression.CompteurDouane.Value;
                    }
                    break;
                case "Mouvement_Annule":
                    // Prints "O" only when the parent movement exists and is flagged as cancelled.
                    // A missing parent prints "N".
                    if(this._registreEnCoursImpression.MvtComptaMat != null) {
                        if(this._registreEnCoursImpression.MvtComptaMat.Annule) {
                            dataValue.AlphanumericData = "O";
                        }
                        else {
                            dataValue.AlphanumericData = "N";
                        }
                    }
                    else {
                            dataValue.AlphanumericData = "N";
                    }
                    break;

                case "NomFournisseur":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.FournisseurNom != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.FournisseurNom;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "CodeFournisseur":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.FournisseurCode != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.FournisseurCode;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "AdresseFournisseur":
                    // The main supplier address is preferred. The chaptalisation supplier address
                    // is used only when the main one is null, and null is printed when both are
                    // missing.
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.FournisseurAdresse != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.FournisseurAdresse;
                    } else if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.FournisseurAdresseChapta != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.FournisseurAdresseChapta;
                    } else {
                        dataValue.AlphanumericData = null;
                    }
                    break;

                case "CodeLot" :

                    if(_registreEnCoursImpression.NrLot != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.NrLot;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }
                    break;

                case "LibelleLot":

                    if(!GuidHelper.IsNullOrEmpty(_registreEnCoursImpression.LotId)) {
                        // Fetches the lot through the interop proxy by LotId. A failed result or a
                        // null lot prints null.
                        LotInterop lot = LotInteropServiceProxy.Instance.DonnerLotInteropParId(_registreEnCoursImpression.LotId, out br);
                        if(br.IsSuccess && lot != null){
                            dataValue.AlphanumericData = lot.Libelle;
                        }else{
                            dataValue.AlphanumericData = null;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }
                    break;

                case "Commentaire":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.Commentaire != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.Commentaire;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "Heure":
                    // Hours are unpadded and minutes always take two digits: 9 h 5 min prints
                    // "9:05". A zero time span prints null, so midnight entries show no hour.
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.Heure != TimeSpan.Zero) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.Heure.Hours.ToString() + ":" + this._registreEnCoursImpression.Heure.Minutes.ToString("D2", CultureInfo.CurrentCulture);
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "CodeContenant":
                    // With a container id, the container's code is printed when the lookup
                    // succeeds. Otherwise InfoContenants is used only when it holds a single
                    // entry, which is when it contains no ';'.
                    if(this._registreEnCoursImpression != null && !GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.ContenantId)) {
                        BusinessResult<ContenantListe> result = this.InstanceFor<ListeContenantsUIService>().DonnerElement(this._registreEnCoursImpression.ContenantId);
                        if(result.IsSuccess && result.Value != null) {
                            dataValue.AlphanumericData = result.Value.Code;
                        }
                    }
                    else {
                        // Text holding several ';'-separated containers prints null here.
                        // NumContenants prints such lists in full.
                        if(this._registreEnCoursImpression.InfoContenants != null && !this._registreEnCoursImpression.InfoContenants.Contains(";")) {
                            dataValue.AlphanumericData = this._registreEnCoursImpression.InfoContenants;
                        }
                        else {
                            dataValue.AlphanumericData = null;
                        }
                    }
                    break;

                case "TavAvantChapt":
                    // This field and the three chaptalisation fields after it print null rather
                    // than 0 when the stored value is zero, so the report shows a blank.
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.TavAvantChapt != 0) {
                        dataValue.NumericData = (double)this._registreEnCoursImpression.TavAvantChapt;
                    }
                    else {
                        dataValue.NumericData = null;
                    }

                    break;

                case "TavApresChapt":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.TavApresChapt != 0) {
                        dataValue.NumericData = (double)this._registreEnCoursImpression.TavApresChapt;
                    }
                    else {
                        dataValue.NumericData = null;
                    }

                    break;

                case "VolumeAvantChapta":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.VolumeAvantChapta != 0) {
                        dataValue.NumericData = (double)this._registreEnCoursImpression.VolumeAvantChapta;
                    }
                    else {
                        dataValue.NumericData = null;
                    }

                    break;

                case "VolumeApresChapta":
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.VolumeApresChapta != 0) {
                        dataValue.NumericData = (double)this._registreEnCoursImpression.VolumeApresChapta;
                    }
                    else {
                        dataValue.NumericData = null;
                    }

                    break;

                case "LibellePdtManipuleChapt" :
                    // The product label is set only when the lookup succeeds. A failed lookup with
                    // an id present leaves the value as received.
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.ProduitManipuleChaptaId != null) {
                        BusinessResult br1;
                        ProduitReferenceChaptalisation produitReferenceChaptalisation = this.InstanceFor<ProduitReferenceChaptalisationUIService>().DonnerElement(_registreEnCoursImpression.ProduitManipuleChaptaId,out br1);
                        if(br1.IsSuccess && produitReferenceChaptalisation != null){
                            dataValue.AlphanumericData = produitReferenceChaptalisation.Libelle;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "NumTitreMouv" :
                    if(this._registreEnCoursImpression != null && this._registreEnCoursImpression.NumTitreMvt != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.NumTitreMvt;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }

                    break;

                case "TypeContenant":
                    if(this._registreEnCoursImpression.TypeContenantId != null) {
                        // Only the Cuve and EtatFiscal container types produce text, namely their
                        // resource ids. Any other type leaves the value as received.
                        if(this._registreEnCoursImpression.TypeContenantId.Equals(EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) {
                            dataValue.AlphanumericData = EnumHelper.GetResourceId<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Cuve);
                        }
                        if(this._registreEnCoursImpression.TypeContenantId.Equals(EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.EtatFiscal), StringComparison.OrdinalIgnoreCase)) {
                            dataValue.AlphanumericData = EnumHelper.GetResourceId<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.EtatFiscal);
                        }
                    }
                    break;

                case "VolumeVinTraite":
                    dataValue.NumericData = Convert.ToDouble(this._registreEnCoursImpression.VolumeVinTraite);
                    break;

                case "ES_LibelleCircu" :
                    ParametreCst.ModeCirculation? circuLibel = null;
                    // The circulation mode is computed only when the line has both a parent
                    // movement and a movement document. Otherwise the field prints empty text.
                    if(_registreEnCoursImpression.MvtComptaMat != null && _registreEnCoursImpression.TitreMvtRegistre != null) {
                        circuLibel = ModeCircuRules.CalculModeCircu(_registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId, _registreEnCoursImpression.EtatFiscalLogeId);
                    }
                    if(circuLibel.HasValue) {
                        dataValue.AlphanumericData = EnumHelper.GetDataValue<ParametreCst.ModeCirculation>(circuLibel.Value);
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;                   

                case "ES_TypeArticle" :
                    // Maps "PD" to "DERIVE", "CA" to "CAPSU" and "VA" to "VA". Every other type
                    // leaves the value as received.
                    if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("PD", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "DERIVE";
                    } else if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("CA", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "CAPSU";
                    } else if(this._registreEnCoursImpression.TypeMvtId != null && this._registreEnCoursImpression.TypeMvtId.Equals("VA", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "VA";
                    }
                    break;

                case "ES_NatureMvt":
                    // A cancellation that is a return from relogement is reported with the
                    // Relogement nature code. Every other line keeps its own nature id.
                    if(string.Equals(this._registreEnCoursImpression.MvtComptaMatNatureId,EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.AnnulationMvtCpt), StringComparison.OrdinalIgnoreCase) && this._registreEnCoursImpression.EstRetourRelogement) {
                        dataValue.AlphanumericData = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Relogement);
                    } else {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.MvtComptaMatNatureId;
                    }                    
                    break;

                case "ES_NatureMvtLib":
                    // Starts from the nature id. A relogement return becomes the Relogement code.
                    // A cancellation or an acquit inscription becomes a resource label, chosen by
                    // whether the parent movement has compensation.
                    String natureMvtLib = this._registreEnCoursImpression.MvtComptaMatNatureId;
                    if(string.Equals(this._registreEnCoursImpression.MvtComptaMatNatureId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.AnnulationMvtCpt), StringComparison.OrdinalIgnoreCase) && this._registreEnCoursImpression.EstRetourRelogement) {
                        natureMvtLib = EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Relogement);
                    } else if(string.Equals(this._registreEnCoursImpression.MvtComptaMatNatureId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.AnnulationMvtCpt), StringComparison.OrdinalIgnoreCase)
                        || string.Equals(this._registreEnCoursImpression.MvtComptaMatNatureId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.InscriptionAcquit), StringComparison.OrdinalIgnoreCase)) {
                        // This branch reads MvtComptaMat without a null test, so it relies on
                        // cancellation and inscription lines carrying their parent movement.
                        if(this._registreEnCoursImpression.MvtComptaMat.AvecCompensation){
                            natureMvtLib= ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.ReplacementSuspension");
                        }else{
                            natureMvtLib = ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.Reintegration");
                        }
                    }                   
                    ParametreCst.MvtComptaMatNature? natureMvt = null;
                    if(!string.IsNullOrEmpty(natureMvtLib)) {
                        // Text that parses as a nature enum is printed through that enum's
                        // resource string. The resource labels set above normally do not parse,
                        // and they are then printed as they are.
                        if(EnumHelper.Parse(natureMvtLib, ref natureMvt)) {
                            dataValue.AlphanumericData = EnumHelper.GetResourceString<ParametreCst.MvtComptaMatNature?>(natureMvt);
                        }
                        else {                            
                            dataValue.AlphanumericData = natureMvtLib;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = string.Empty;
                    }
                    break;

                case "ES_DetentionDroit":
                    // Detention "A" prints "ACQ" and "S" prints "SUS", compared ignoring case.
                    // Anything else prints empty text.
                    if(this._registreEnCoursImpression.DetentionDroitId != null && this._registreEnCoursImpression.DetentionDroitId.Equals("A", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "ACQ";
                    }
                    else if(this._registreEnCoursImpression.DetentionDroitId != null && this._registreEnCoursImpression.DetentionDroitId.Equals("S", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "SUS";
                    }
                    else {
                        dataValue.AlphanumericData = "";
                    }
                    break;

                case "ES_EtatFiscal":
                    dataValue.AlphanumericData = this._registreEnCoursImpression.EtatFiscalLogeId;
                    break;

                case "ES_TypeTitre":
                    if(this._registreEnCoursImpression.TitreMvtRegistre != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.TitreMvtRegistre.TypeTitreMvtId;
                    }
                    else {
                        dataValue.AlphanumericData = null;
                    }
                    break;

                case "ES_FinCampagne":
                    // This flag and the CRD-tiers flag below are Booleans rendered as the common
                    // yes/no codes.
                    dataValue.AlphanumericData = this._registreEnCoursImpression.FinCampagne ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    break;
                case "ES_CRDTiers":
                    dataValue.AlphanumericData = this._registreEnCoursImpression.EstCRDTiers ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    break;
                case "Autre_Designation":
                    // Built from the movement nature label plus a suffix chosen by movement type;
                    // see AlimenterChampAutreDesignation.
                    dataValue.AlphanumericData = AlimenterChampAutreDesignation();
                    break;
                case "Embou_NumCuve":
                    // Joins the codes of every listed container with ';'. An empty result, or a
                    // missing list, prints empty text.
                    if(!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(this._registreEnCoursImpression.ListeContenantId)) {
                        String nomCuve = FormerInfoContenants(this._registreEnCoursImpression.ListeContenantId);
                        if(!string.IsNullOrEmpty(nomCuve)) {
                            dataValue.AlphanumericData = nomCuve;
                        } else {
                            dataValue.AlphanumericData = "";
                        }
                    } else {
                        dataValue.AlphanumericData = "";
                    }
                    break;
                case "Embou_Degre":
                    dataValue.NumericData = this._registreEnCoursImpression.Degre;
                    break;
                case "Embou_Embouteilleur":
                    if(this._registreEnCoursImpression.MvtComptaMat != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.MvtComptaMat.Embouteilleur;
                    } else {
                        dataValue.AlphanumericData = "";
                    }
                    break;
                case "Embou_NrLot":
                    dataValue.AlphanumericData = _registreEnCoursImpression.NrLot;
                    break;                
                case "Embou_EstVrac":
                    // Only container type "LOGE", compared ignoring case, counts as bulk and
                    // prints "O".
                    if( this._registreEnCoursImpression.TypeContenantId != null && this._registreEnCoursImpression.TypeContenantId.Equals("LOGE", StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = "O";
                    } else {
                        dataValue.AlphanumericData = "N";
                    }
                    break;
                case "NumContenants":
                    // Precomputed InfoContenants text wins. Otherwise the container ids are
                    // resolved to codes and joined with ';'.
                    if(this._registreEnCoursImpression.InfoContenants != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.InfoContenants;
                    }else if(Lanlavik.Data.EnumerableHelper.IsNotNullOrEmpty(this._registreEnCoursImpression.ListeContenantId)) {
                        dataValue.AlphanumericData = this.FormerInfoContenants(this._registreEnCoursImpression.ListeContenantId);
                    } else {
                        dataValue.AlphanumericData = string.Empty;
                    }     
                    break;
                case "Registre_LibelleCouleurFamille" :
                    if(this._registreEnCoursImpression.LibelleCouleurFamille != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.LibelleCouleurFamille;
                    } else {
                        dataValue.AlphanumericData = string.Empty;
                    }
                    break;                    
                case "Registre_CodeCouleurFamille":
                    if(this._registreEnCoursImpression.CodeCouleurFamille != null) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.CodeCouleurFamille;
                    } else {
                        dataValue.AlphanumericData = string.Empty;
                    }
                    break;                    
                
                case "Registre_NomEmbouteilleur":
                    dataValue.AlphanumericData = _registreEnCoursImpression.NomCollaborateur;
                    break;
                case "Registre_Commentaires":
                    dataValue.AlphanumericData = _registreEnCoursImpression.Commentaires;
                    break;
                case "Registre_NrPiece":
                    dataValue.NumericData = _registreEnCoursImpression.NrPiece;
                    break;

                // The EmbouObtenu_* fields read the detail chosen by the EMBOUOBTENU iteration,
                // not the register line, so they depend on that nested iteration having selected
                // an occurrence.
                case "EmbouObtenu_QteObtenue":
                    dataValue.NumericData = _embouteillageObtenuEnCoursImpression.Quantite;

                    break;

                case "EmbouObtenu_VolObtenuEnVolChoisi":
                    dataValue.NumericData = Convert.ToDouble(_embouteillageObtenuEnCoursImpression.Volume);
                    break;

                case "EmbouObtenu_LibelleCentilisation":
                    dataValue.AlphanumericData = StringFormatHelperGC.FormatNombreDecimalAvecZeroNonSignificatif(_embouteillageObtenuEnCoursImpression.Centilisation, 4, CultureInfo.CurrentUICulture) + " L";
                    break;

                case "EmbouObtenu_NumeroLot":
                    dataValue.AlphanumericData = _embouteillageObtenuEnCoursImpression.NrLot;
                    break;

                case "EmbouObtenu_NatureMvt":
                    dataValue.AlphanumericData = _embouteillageObtenuEnCoursImpression.MvtComptaMatNatureId;
                    break;

                case "Embou_ProAddit_NumCuve":
                    // Only these additive-product fields guard against having no current line. In
                    // that case they leave the value as received.
                    if(_registreEnCoursImpression == null) {
                        break;
                    }

                    dataValue.AlphanumericData = _registreEnCoursImpression.LiqueurCuve;

                    break;

                case "Embou_ProdAddit_Designation":
                    if(_registreEnCoursImpression == null) {
                        break;
                    }

                    dataValue.AlphanumericData = _registreEnCoursImpression.MCRLib;

                    break;

                case "Embou_ProdAddit_QtUti":
                    if(_registreEnCoursImpression == null) {
                        break;
                    }

                    dataValue.NumericData = Convert.ToDouble(_registreEnCoursImpression.QuantiteLiqueurMCR);

                    break;
                case "Demat_BaliseCode":
                    // Prints the balise's resource id. The next case prints its resource string,
                    // and both fall back to empty text when there is no balise.
                    if(_registreEnCoursImpression.CodeBalise != null) {
                        dataValue.AlphanumericData = EnumHelper.GetResourceId(_registreEnCoursImpression.CodeBalise.Value);
                    }
                    else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;

                case "Demat_BaliseLib":
                    if(_registreEnCoursImpression.CodeBalise != null) {
                        dataValue.AlphanumericData = EnumHelper.GetResourceString(_registreEnCoursImpression.CodeBalise.Value);
                    }
                    else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;

                case "Demat_BaliseCodeInterpro":
                    if(_registreEnCoursImpression.CodeBalise2 != null) {
                        dataValue.AlphanumericData = EnumHelper.GetResourceId(_registreEnCoursImpression.CodeBalise2.Value);
                    } else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;
                case "Demat_BaliseLibInterpro":
                    // The interprofession variants read CodeBalise2 and otherwise follow the same
                    // pattern as the main balise.
                    if(_registreEnCoursImpression.CodeBalise2 != null) {
                        dataValue.AlphanumericData = EnumHelper.GetResourceString(_registreEnCoursImpression.CodeBalise2);
                    } else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;
                case "Demat_MoisDeclaration":                   
                    dataValue.DateTimeData = _registreEnCoursImpression.MoisDeclaration;
                    break;             

                case "Demat_Tri":
                    // These sort-named fields always print empty text. This case and the next four
                    // resolve to no line data.
                    dataValue.AlphanumericData = String.Empty;
                    break;

                case "Registre_TriMillesime":
                    dataValue.AlphanumericData = String.Empty;
                    break;

                case "Registre_TriRefPiece":
                    dataValue.AlphanumericData = String.Empty;
                    break;

                case "Demat_Tri_Inao":
                    dataValue.AlphanumericData = String.Empty;
                    break;

                case "Demat_Tri_Ciel":
                    dataValue.AlphanumericData = String.Empty;
                    break;

                case "Demat_EstAlcPur":
                    // Yes/no pure-alcohol flag; see DonnerDemat_EstAlcPur.
                    dataValue.AlphanumericData = DonnerDemat_EstAlcPur();
                    break;

                case "VinAlc_LibCiel":
                    dataValue.AlphanumericData = String.Empty;
                    // Lines of type AideDRMDematDetail carry their own CIEL label. Other lines
                    // build it from the family via DonnerLibellePerso, degree included. Without a
                    // family the field prints empty text.
                    if(_registreEnCoursImpression is AideDRMDematDetail) {
                        dataValue.AlphanumericData = (_registreEnCoursImpression as AideDRMDematDetail).LibelleCIEL;
                    }else if(!GuidHelper.IsNullOrEmpty(_registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)_registreEnCoursImpression.VinAlcId, out br);
                        if(vinAlc != null) {
                            dataValue.AlphanumericData = DonnerLibellePerso(_registreEnCoursImpression, vinAlc);
                        }
                    }
                    break;

                case "VinAlc_InaoCode":
                    if(!GuidHelper.IsNullOrEmpty(_registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)_registreEnCoursImpression.VinAlcId, out br);
                        if(vinAlc != null) {
                            // Same degree rule as the CIEL label, applied to the INAO code. For
                            // example, a code with a demat degree prints as that code joined with
                            // the degree by ConcatenerLibelleCielEtDegre.
                            Double? degreDemat = DematerialisationRules.DonnerDegreDemat(_registreEnCoursImpression.Degre, vinAlc.DematLibelleFiscal, _registreEnCoursImpression.TypeContenantId);
                            if(degreDemat != null) {
                                dataValue.AlphanumericData = DematerialisationRules.ConcatenerLibelleCielEtDegre(vinAlc.DematCodeINAO, (Double)degreDemat);
                            }else {
                                dataValue.AlphanumericData = vinAlc.DematCodeINAO;
                            }
                        }
                        else {
                            dataValue.AlphanumericData = String.Empty;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;

                case "EmbouObtenu_CodeArticle":
                    dataValue.AlphanumericData = string.Empty;
                    // The product's code, label and packaging are taken from the current register
                    // line's DictionnaireInfosProduitDetails, keyed by the bottling detail's
                    // product id. A missing id or key prints empty text.
                    if(_embouteillageObtenuEnCoursImpression.ProduitId == null) {
                        break;
                    }

                    ImpressionMvtComptaMatDetail infosProduit;
                    if(!_registreEnCoursImpression.DictionnaireInfosProduitDetails.TryGetValue((Guid)_embouteillageObtenuEnCoursImpression.ProduitId, out infosProduit)) {
                        break;
                    }

                    dataValue.AlphanumericData = infosProduit.CodeArticle;

                    break;

                case "EmbouObtenu_LibelleArticle":
                    dataValue.AlphanumericData = string.Empty;
                    if(_embouteillageObtenuEnCoursImpression.ProduitId == null) {
                        break;
                    }

                    ImpressionMvtComptaMatDetail infosProduit1;
                    if(!_registreEnCoursImpression.DictionnaireInfosProduitDetails.TryGetValue((Guid)_embouteillageObtenuEnCoursImpression.ProduitId, out infosProduit1)) {
                        break;
                    }

                    dataValue.AlphanumericData = infosProduit1.LibelleArticle;
                    break;

                case "EmbouObtenu_LibelleConditionnement":
                    dataValue.AlphanumericData = string.Empty;
                    if(_embouteillageObtenuEnCoursImpression.ProduitId == null) {
                        break;
                    }

                    ImpressionMvtComptaMatDetail infosProduit2;
                    if(!_registreEnCoursImpression.DictionnaireInfosProduitDetails.TryGetValue((Guid)_embouteillageObtenuEnCoursImpression.ProduitId, out infosProduit2)) {
                        break;
                    }

                    dataValue.AlphanumericData = infosProduit2.LibelleConditionnement;
                    break;

                case "EmbouObtenu_Millesime":
                    dataValue.AlphanumericData = string.Empty;
                    // The vintage code is printed only when the id is set and the lookup both
                    // succeeds and returns an element.
                    if(GuidHelper.IsNullOrEmpty(_embouteillageObtenuEnCoursImpression.MillesimeId)) {
                        break;
                    }
                    Millesime millesimeObtenu = this.InstanceFor<MillesimeUIService>().DonnerElement((Guid)_embouteillageObtenuEnCoursImpression.MillesimeId, out br);
                    if(millesimeObtenu == null || !br.IsSuccess) {
                        break;
                    }

                    dataValue.AlphanumericData = millesimeObtenu.Code;
                    break;

                case "Registre_PdtDerive":
                    dataValue.AlphanumericData = string.Empty;
                    // The label comes from the derived-product service. The next case prints the
                    // raw id. Both print empty text when the id is null.
                    if(this._registreEnCoursImpression.ProduitDeriveId == null) {
                        break;
                    }

                    ProduitDerive pdtDerive = this.InstanceFor<ProduitDeriveUIService>().DonnerElement(this._registreEnCoursImpression.ProduitDeriveId, out br);
                    if(pdtDerive == null || !br.IsSuccess) {
                        break;
                    }

                    dataValue.AlphanumericData = pdtDerive.Libelle;
                    break;

                case "Registre_PdtDeriveCode":
                    dataValue.AlphanumericData = string.Empty;
                    if(this._registreEnCoursImpression.ProduitDeriveId == null) {
                        break;
                    }

                    dataValue.AlphanumericData = this._registreEnCoursImpression.ProduitDeriveId;
                    break;

                case "TypeRegistreESChampagne":
                    dataValue.AlphanumericData = string.Empty;
                    if(_registreEnCoursImpression.TypeRegistreESChampagne == null) {
                        break;
                    }

                    dataValue.AlphanumericData = _registreEnCoursImpression.TypeRegistreESChampagne;
                    break;

                case "EstReserve":
                    // Yes/no from the family's EstReserve flag. Without a family, or if the lookup
                    // returns null, the field prints empty text.
                    if(!GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br); 
                        if(vinAlc != null) {
                            if(vinAlc.EstReserve){
                                dataValue.AlphanumericData = CommonCst.CODE_OUI;
                            }else {
                                dataValue.AlphanumericData = CommonCst.CODE_NON;
                            }
                        }
                        else {
                            dataValue.AlphanumericData = String.Empty;
                        }
                    }
                    else {
                        dataValue.AlphanumericData = String.Empty;
                    }
                    break;

                case "Registre_TypeContenant" :
                    if(!string.IsNullOrEmpty(this._registreEnCoursImpression.TypeContenantId)) {
                        dataValue.AlphanumericData = this._registreEnCoursImpression.TypeContenantId;
                        break;
                    } else {
                        dataValue.AlphanumericData = String.Empty;
                    }

                    break;

                case "VinAlc_InaoLib":
                    dataValue.AlphanumericData = String.Empty;
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        break;
                    }
                    VinAlc vinAlc1 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(vinAlc1 == null) {
                        break;
                    }
                    // Both INAO ids must be present, although only the product id is looked up. A
                    // failed lookup prints empty text.
                    if(vinAlc1.InaoAppelationId == null || vinAlc1.InaoProduitId == null) {
                        break;
                    }
                    INAOProduitUIService inaoProduitUIService = this.InstanceFor<INAOProduitUIService>();
                    BusinessResult<INAOProduit> brInaoProduit = inaoProduitUIService.DonnerElement(vinAlc1.InaoProduitId.Value);
                    if(!brInaoProduit.IsSuccess) {
                        break;
                    }

                    dataValue.AlphanumericData = brInaoProduit.Value.Libelle;
                    break;

                case "VinAlc_LibFiscal":
                    dataValue.AlphanumericData = String.Empty;
                    // Same label rule as ComparerDematLibelleFiscal, limited to AchatVin lines.
                    // Other types, and failed lookups, print empty text.
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId) || !string.Equals(this._registreEnCoursImpression.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase)) {
                        break;
                    }
                    VinAlc vinAlc2 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(!br.IsSuccess || vinAlc2 == null) {
                        break;
                    }

                    if(DematerialisationActualysRules.EstVinAlcContexteAlcool(vinAlc2.DematLibelleFiscal) && string.Equals(_registreEnCoursImpression.TypeContenantId, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Cuve), StringComparison.OrdinalIgnoreCase)) {
                        dataValue.AlphanumericData = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc2.DematLibelleFiscal);
                    } else {
                        BusinessResult<DRMDematLibelleFiscal> brDRMDematLibelleFiscal = this.InstanceFor<ParametreComptaMatDataProvider>().DRMDematLibelleFiscalUIService.DonnerElement(vinAlc2.DematLibelleFiscal);
                        if(!brDRMDematLibelleFiscal.IsSuccess || brDRMDematLibelleFiscal.Value == null) {
                            break;
                        }

                        dataValue.AlphanumericData = brDRMDematLibelleFiscal.Value.Libelle;
                    }
                    break;

                case "VinAlc_Millesime":
                    // Defaults to the "no" code. It prints "yes" only for an AchatVin line whose
                    // family has its Millesime flag set.
                    dataValue.AlphanumericData = CommonCst.CODE_NON;
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId) || !string.Equals(this._registreEnCoursImpression.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.AchatVin), StringComparison.OrdinalIgnoreCase)) {
                        break;
                    }
                    VinAlc vinAlc3 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(!br.IsSuccess || vinAlc3 == null) {
                        break;
                    }
                    dataValue.AlphanumericData = vinAlc3.Millesime ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                    break;

                case "EstLibelleFiscalFamilleUnique":
                    // Prints "O" when exactly one distinct family across the whole printed list
                    // has this line's fiscal label. The family's DematLibelleFiscal is matched
                    // against the fiscal-label record's Code.
                    dataValue.AlphanumericData = "N";
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        break;
                    }
                    VinAlc vinAlc4 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(!br.IsSuccess || vinAlc4 == null) {
                        break;
                    }

                    BusinessResult<DRMDematLibelleFiscal> brDRMDematLibelleFiscal1 = this.InstanceFor<ParametreComptaMatDataProvider>().DRMDematLibelleFiscalUIService.DonnerElement(vinAlc4.DematLibelleFiscal);
                    if(!brDRMDematLibelleFiscal1.IsSuccess || brDRMDematLibelleFiscal1.Value == null) {
                        break;
                    }
                    // DonnerListeFamilleRegistre looks up every line's family again on each call.
                    // For n lines this field costs n lookups per printed line.
                    Int32 nombreResultat = DonnerListeFamilleRegistre().Count(f => string.Equals(f.DematLibelleFiscal, brDRMDematLibelleFiscal1.Value.Code, StringComparison.OrdinalIgnoreCase));
                    if(nombreResultat == 1) {
                        dataValue.AlphanumericData = "O";
                    }
                    break;

                case "EstCodeINAOFamilleUnique":
                    dataValue.AlphanumericData = "N";
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        break;
                    }
                    VinAlc vinAlc5 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(vinAlc5 == null) {
                        break;
                    }
                    // Same uniqueness test applied to the INAO code. For example, if two families
                    // share one code, the count is 2 and the field prints "N".
                    Int32 nombreDonneesFamille = DonnerListeFamilleRegistre().Count(f => string.Equals(f.DematCodeINAO, vinAlc5.DematCodeINAO, StringComparison.OrdinalIgnoreCase));
                    if(nombreDonneesFamille == 1) {
                        dataValue.AlphanumericData = "O";
                    }
                    break;

                case "EstLibelleCIELFamilleUnique":
                    dataValue.AlphanumericData = "N";
                    if(GuidHelper.IsNullOrEmpty(this._registreEnCoursImpression.VinAlcId)) {
                        break;
                    }
                    VinAlc vinAlc6 = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)this._registreEnCoursImpression.VinAlcId, out br);
                    if(vinAlc6 == null) {
                        break;
                    }
                    // Same uniqueness test applied to the CIEL label.
                    Int32 nombreVinAlc = DonnerListeFamilleRegistre().Count(f => string.Equals(f.DematLibelleCiel, vinAlc6.DematLibelleCiel, StringComparison.OrdinalIgnoreCase));
                    if(nombreVinAlc == 1) {
                        dataValue.AlphanumericData = "O";
                    }
                    break;

                case "Unite":
                    // When the cellar detail has an oenological product, the unit comes from that
                    // product, and the field stops there even if that lookup fails. Otherwise the
                    // unit comes from the line's own product.
                    if(this._registreEnCoursImpression.MvtComptaMatDetailCuverie != null) {
                        if(this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId != null) {
                            BusinessResult<PdtOeno> brPdtOeno = this.InstanceFor<ProduitOenologiqueUIService>().DonnerElement((Guid)this._registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId);
                            if(brPdtOeno.IsSuccess && brPdtOeno.Value != null) {
                                dataValue.AlphanumericData = brPdtOeno.Value.UniteStockId;
                            }
                            break;
                        }
                    }

                    // Reached when there is no cellar detail or it has no oenological product. If
                    // this lookup also fails, the value is left as received.
                    if(this._registreEnCoursImpression.ProduitId != null) {
                        BusinessResult<Produit> brProduit = this.InstanceFor<ProduitUIService>().DonnerElement((Guid)this._registreEnCoursImpression.ProduitId);
                        if(brProduit.IsSuccess && brProduit.Value != null) {
                            dataValue.AlphanumericData = brProduit.Value.UniteStockId;
                            break;
                        }
                    }
                    break;

                // Quality text is printed as stored, null included.
                case "Qualite":
                    dataValue.AlphanumericData = this._registreEnCoursImpression.Qualite;
                    break;
            }
        }

        /// <summary>
        /// Resolves each container id to its code and joins them with ';'. For example, two found
        /// containers give "code1;code2". Ids whose lookup fails are skipped, and an empty list
        /// gives empty text.
        /// </summary>
        private String FormerInfoContenants(List<Guid> listeContenantId){
            ListeContenantsUIService listeContenantsUIService = this.InstanceFor<ListeContenantsUIService>();
            List<String> listeNomCuves = new List<String>();

            foreach(Guid idContenant in listeContenantId) {
                BusinessResult<ContenantListe> contenant = listeContenantsUIService.DonnerElement(idContenant);
                if(contenant.IsSuccess && contenant.Value != null) {
                    listeNomCuves.Add(contenant.Value.Code);
                }
            }
            return string.Join(";", listeNomCuves);
        }
        /// <summary>
        /// Methode permettant d'alimenter le libellé de l'autre désignation d'un regsitre suivant
        /// le type du mouvement contenu dans le registre
        /// </summary>
        /// <returns>retourne un string a afficher dans le registre</returns>
        public String AlimenterChampAutreDesignation() {
            // The nature label starts the designation; a failed lookup leaves it empty. A
            // type-specific suffix is then appended.
            String autreDesignation = "";
            BusinessResult brNature;
            MvtComptaMatNature natureMvt = parametreComptaMatProvider.MvtComptaMatNatureUIService.DonnerElement(_registreEnCoursImpression.MvtComptaMatNatureId, out brNature) as MvtComptaMatNature;
            if(natureMvt != null) {
                autreDesignation = natureMvt.Libelle;
            }
            // The switch is case-sensitive and covers "VA", "CA", "PD" and "PO". Any other type
            // gets the nature label alone.
            switch(_registreEnCoursImpression.TypeMvtId) {
                case "VA":
                    autreDesignation += ConstruireLibelleAutreDesignationMvtVA();
                    break;
                case "CA":
                    autreDesignation += ConstruireLibelleAutreDesignationMvtCA();
                    break;
                case "PD":
                    autreDesignation += ConstruireLibelleAutreDesignationMvtPD();
                    break;
                case "PO":
                    autreDesignation += ConstruireLibelleAutreDesignationMvtPO();
                    break;
            }
            return autreDesignation;
        }

        /// <summary>
        /// Produces " - &lt;family label&gt; - &lt;grape label&gt; &lt;vintage code&gt;". Each part
        /// is added only when present, so a line with only a vintage gives " &lt;vintage code&gt;".
        /// </summary>
        public string ConstruireLibelleAutreDesignationMvtVA() {
            string autreDesignation = string.Empty;

            // Libellé de l'autré désignation mouvement VA
            VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)_registreEnCoursImpression.VinAlcId, out BusinessResult br);
            Parametre.Cepage cepage = null;
            String millesime = "";
            // Recuperation du millesime utilisé
            if(!GuidHelper.IsNullOrEmpty(_registreEnCoursImpression.MillesimeId)) {
                // A set vintage id whose lookup returns null makes CheckNullRef fail with the
                // localised vintage message instead of silently printing nothing.
                millesime = parametreComptaMatProvider.MillesimeUIService.DonnerElement((Guid)_registreEnCoursImpression.MillesimeId, out BusinessResult br2).CheckNullRef(ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Millesime, CultureInfo.CurrentUICulture)).Code;
            }
            if(vinAlc != null && vinAlc.CepageId != null) {
                cepage = parametreComptaMatProvider.CepageUIService.DonnerElement((Int32)vinAlc.CepageId, out BusinessResult br1);
            }

            // Si le vinAlc.Libelle de la famille existe alors on l'utilise dans l'autre désignation
            if(vinAlc != null && !string.IsNullOrEmpty(vinAlc.Libelle)) {
                // Each part is appended to the previous text, so the order is fixed: family label,
                // then grape, then vintage.
                autreDesignation = autreDesignation + " - " + vinAlc.Libelle;
            }

            // Si le cepage existe on l ajoute à l'autre désignation
            if(cepage != null && !Lanlavik.StringHelper.IsNullOrEmpty(cepage.Libelle)) {
                autreDesignation = autreDesignation + " - " + cepage.Libelle;
            }

            // Si le millesime existe on l ajoute à l'autre désignation
            if(! string.IsNullOrEmpty(millesime)) {
                autreDesignation = autreDesignation + " " + millesime;
            }

            return autreDesignation;
        }

        /// <summary>
        /// Produces " - &lt;capsule type&gt; - &lt;capsule colour&gt;", each part only when
        /// present, followed in every case by a space, the centilisation with up to 4 decimals and
        /// the litre resource label.
        /// </summary>
        public string ConstruireLibelleAutreDesignationMvtCA() {
            string autreDesignation = string.Empty;

            // Libellé de l'autré désignation mouvement CA
            CouleurCapsule couleurCapsule = parametreComptaMatProvider.CouleurCapsuleUIService.DonnerElement(_registreEnCoursImpression.CouleurCapsuleId, out BusinessResult br);
            TypeCapsule typeCapsule = parametreComptaMatProvider.TypeCapsuleUIService.DonnerElement(_registreEnCoursImpression.TypeCapsuleId, out BusinessResult br1);
            
            // Si le type de capsule existe
            if(typeCapsule != null && !string.IsNullOrEmpty(typeCapsule.Libelle)) {
                autreDesignation = autreDesignation + " - " + typeCapsule.Libelle;
            }

            // Si la couleur de la capsule existe
            if(couleurCapsule != null && !string.IsNullOrEmpty(couleurCapsule.Libelle)) {
                autreDesignation = autreDesignation + " - " + couleurCapsule.Libelle;
            }

            //On ajoute a la fin le litrage
            autreDesignation = autreDesignation + " " + StringFormatHelperGC.FormatNombreDecimalAvecZeroNonSignificatif(_registreEnCoursImpression.Centilisation, 4, CultureInfo.CurrentUICulture)+ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.L");
        
            return autreDesignation;
        }

        /// <summary>
        /// Appends " - &lt;derived-product label&gt;" when the product is found with a label.
        /// Otherwise the suffix is empty.
        /// </summary>
        public string ConstruireLibelleAutreDesignationMvtPD() {
            string autreDesignation = string.Empty;

            // Libellé de l'autré désignation mouvement PD
            ProduitDerive pdtDeriv = parametreComptaMatProvider.ProduitDeriveUIService.DonnerElement(_registreEnCoursImpression.ProduitDeriveId, out BusinessResult br);

            // Si le produit derivé existe on l ajoute à l'autre désignation
            if(pdtDeriv!=null && !string.IsNullOrEmpty(pdtDeriv.Libelle)) {
                autreDesignation = autreDesignation + " - " + pdtDeriv.Libelle;
            }

            return autreDesignation;
        }

        /// <summary>
        /// Only a line with a cellar detail whose oenological product is found gets a suffix. It
        /// starts with the Utilisation label for outgoing lines and the Achat label otherwise, then
        /// adds the product's label.
        /// </summary>
        public string ConstruireLibelleAutreDesignationMvtPO() {
            string autreDesignation = string.Empty;

            // Libellé de l'autré désignation mouvement PO
            if(_registreEnCoursImpression.MvtComptaMatDetailCuverie != null) {
                if(_registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId != null) {
                    BusinessResult<PdtOeno> brPdtOeno = this.InstanceFor<ProduitOenologiqueUIService>().DonnerElement((Guid)_registreEnCoursImpression.MvtComptaMatDetailCuverie.PdtOenoId);
                    if(brPdtOeno.IsSuccess && brPdtOeno.Value != null) {
                        String utilisation = String.Empty;
                        if(_registreEnCoursImpression.ProduitId != null) {
                            BusinessResult<Produit> brProduit = this.InstanceFor<ProduitUIService>().DonnerElement((Guid)_registreEnCoursImpression.ProduitId);
                            if(brProduit.IsSuccess && brProduit.Value != null) {
                                utilisation = brProduit.Value.LibCourt;
                            }
                        }
                        // Object.Equals makes the direction comparison exact and case-sensitive,
                        // unlike the ignore-case tests used elsewhere in this class.
                        if(Object.Equals(_registreEnCoursImpression.MvtComptaMatSensId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Sortie))) {
                            autreDesignation = ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.Utilisation");
                        }else {
                            autreDesignation = ApplicationResources.Instance.GetString("ComptaMat.Registres.ImpressionRegistreForm.Achat");
                        }
                        autreDesignation = autreDesignation + " " + brPdtOeno.Value.Libelle;
                        // The line's own product short label is appended after " - " only when
                        // that product is found.
                        if(!utilisation.IsNullOrEmpty()) {
                            autreDesignation = autreDesignation + " - " + utilisation;
                        }
                    }
                }
            }

            return autreDesignation;
        }

        /// <summary>
        /// Collects the families of every printed line, skipping lines without a family id.
        /// Duplicates are removed with List.Contains, so two lookups of one id count once only if
        /// VinAlc's equality treats them as equal.
        /// </summary>
        private List<VinAlc> DonnerListeFamilleRegistre() {
            List<VinAlc> listeVinAlc = new List<VinAlc>();
            foreach(ImpressionMvtComptaMatDetail registre in _listeRegistresAImprimer) {
                if(!GuidHelper.IsNullOrEmpty(registre.VinAlcId)) {
                    VinAlc vinAlc = parametreComptaMatProvider.VinAlcUIService.DonnerElement((Guid)registre.VinAlcId, out BusinessResult br);
                    if(!listeVinAlc.Contains(vinAlc)) {
                        listeVinAlc.Add(vinAlc);
                    }
                }
            }
            return listeVinAlc;
        }

        /// <summary>
        /// Pure-alcohol volume is litres × degree / 100, computed in decimal. For example, 750 L at
        /// degree 12.5 gives 93.75.
        /// </summary>
        private static decimal ConvVolumeVersVolAlcPur(decimal volumeEnL, double degre) {
            return volumeEnL * Convert.ToDecimal(degre) / 100;
        }

        #endregion // NeedFieldData

    }
}
