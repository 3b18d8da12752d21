/*
 * Supplies data to the reporting engine for the DAI printout through two overrides. NeedIteration
 * steps through the STOCKFINCPG and STOCKFINCRD row lists held by DAIDataProvider and stores the
 * row for each occurrence. NeedFieldData then fills each requested field from the stored row or
 * from the single-value data. On the first occurrence of each iteration, the provider list is
 * sorted in place with comparers driven by the cached criteria in CritereTriEnCacheStockFin, so
 * later occurrences read rows in sorted order. For STOCKFINCPG rows, the VinAlc, DroitTaxe and
 * TauxCirculation properties derive the product, its duty entry and its rate from the current row.
 * These properties also use a lazily loaded duties list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting;
using System.Globalization;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.Client.UI;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations.UI;
using Lanlavik.GC.ComptaMat.Parametre;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre.UI;
using Lanlavik.GC.ComptaMat.Parametre.Client;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    /// <summary>
    /// Classe de management de l'impression du DAI
    /// </summary>
    public class ImpressionDAIRG : ImpressionComptaMatRGBase
    {
        /// <summary>
        /// Itération sur les stocks fins de campagne en cours
        /// </summary>
        private DAIIterationSTOCKFINCPG iterationStockFinCpgEnCours;
        /// <summary>
        /// Itération sur les stocks fins de CRD en cours
        /// </summary>
        private DAIIterationRecapCRD _iterationStockFinCRD;
        /// <summary>
        /// Dataprovider, c'est lui qui possède la liste servant aux itérations
        /// </summary>
        public DAIDataProvider DAIDataProvider
        {
            // Resolved through the base class's InstanceFor with the provider's default
            // description on every access. The row lists, the cached sort criteria and the
            // single-value data all come from the instance returned here.
            get { return base.InstanceFor<DAIDataProvider>(DAIDataProvider.DefaultDescription); }
        }
        /// <summary>
        /// Shortcut to the provider's single-value data. NeedFieldData hands its InfoBase to
        /// AssignedUniqueField before doing any per-field work.
        /// </summary>
        private DAIChampUnique ChampUnique
        {
            get { return DAIDataProvider.DAIChampUnique; }
        }

        public bool FinEdition { get; set; }

        /// <summary>
        /// Gives access to the VinAlc and taxable category services used to look up products and
        /// category labels. Like DAIDataProvider, it is resolved through InstanceFor on each
        /// access.
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return base.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #region Récupérer les critères de tri des itération

        /// <summary>
        /// Comparison passed to List.Sort for STOCKFINCPG rows. Criteria are tried in their cached
        /// order, and the first one giving a non-zero result decides, negated when that criterion
        /// is descending. A criterion with an unrecognised name leaves compare at zero and the loop
        /// goes on, so two rows equal on every criterion return 0. Example: with criteria type code
        /// then category, two rows with equal type codes fall through to the category comparison.
        /// </summary>
        private int ComparerSTOCKFINCPG(DAIIterationSTOCKFINCPG element1, DAIIterationSTOCKFINCPG element2)
        {
            int compare = 0;
            for (int i = 0; i < DAIDataProvider.CritereTriEnCacheStockFin.Count; i++)
            {
                switch (DAIDataProvider.CritereTriEnCacheStockFin[i].NomChamp)
                {
                    case "STOCKFINCPG_ORDRETRI":
                        {
                            // Uses the OrdreTri type's own CompareTo. A row with OrdreTri 2
                            // therefore sorts before one with 5 unless the criterion is
                            // descending.
                            compare = element1.OrdreTri.CompareTo(element2.OrdreTri);
                            break;
                        }
                    case "STOCKFINCPG_VINALCTYPECODE":
                        {
                            // compare is still zero on entry, because any earlier non-zero result
                            // has already ended the loop. ComparerTypeDroit hands it back
                            // unchanged when either type code cannot be resolved.
                            compare = ComparerTypeDroit(element1, element2, compare);
                            break;
                        }
                    case "STOCKFINCPG_VINALCCATEGORIECODE":
                        {
                            // Same convention through ref: compare is only overwritten when both
                            // category codes are found.
                            ComparerCategorie(element1, element2, ref compare);
                            break;
                        }
                }
                if (compare != 0)
                {
                    // Negation is applied only once the deciding criterion is found, so a
                    // descending flag on a criterion that compared equal has no effect. Example:
                    // OrdreTri 2 against 5 gives a negative value, and a descending criterion
                    // turns it positive, putting the 5 first.
                    if (DAIDataProvider.CritereTriEnCacheStockFin[i].TriDecroissant)
                    {
                        compare = -compare;
                    }
                    break;
                }
            }
            return (compare);
        }

        /// <summary>
        /// Resolves a taxable category code for each row and compares the two codes ordinally. A
        /// row with a VinAlcId whose Capsule does not match CODE_OUI takes the category of the duty
        /// that VinAlcRules.RecupererDroit picks from its VinAlc's DroitsTaxes. Any other row takes
        /// its own CodeCategorieImposable. A failed lookup, a null VinAlc or no duty leaves that
        /// code empty, and an empty code on either side leaves compare as it was.
        /// </summary>
        private void ComparerCategorie(DAIIterationSTOCKFINCPG element1, DAIIterationSTOCKFINCPG element2, ref int compare)
        {
            String codeCategorie1;
            String codeCategorie2;
            VinAlc vinAlc;
            DroitsTaxesDouane droitTaxeDouane;

            codeCategorie1 = codeCategorie2 = String.Empty;
            // The product lookup goes through the service inside the comparison itself. It is
            // therefore repeated on every comparison that involves this row, not once per row for
            // the whole sort.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(element1.VinAlcId) && !StringHelperGc.CompareChainesSansCasseSensitive(element1.Capsule, CommonCst.CODE_OUI))
            {
                BusinessResult res;
                vinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElementParId(
                                element1.VinAlcId, out res);
                if (res.IsSuccess && vinAlc != null)
                {
                    droitTaxeDouane = VinAlcRules.RecupererDroit(vinAlc.DroitsTaxes);
                    if (droitTaxeDouane != null)
                    {
                        codeCategorie1 = droitTaxeDouane.CategPdtImposableId;
                    }
                }
            }
            else
            {
                // Rows marked as capsule, and rows without a product id, are compared on the
                // category code stored in the row itself.
                codeCategorie1 = element1.CodeCategorieImposable;
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(element2.VinAlcId) && !StringHelperGc.CompareChainesSansCasseSensitive(element2.Capsule, CommonCst.CODE_OUI))
            {
                BusinessResult res;
                vinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElementParId(
                    element2.VinAlcId, out res);
                if (res.IsSuccess && vinAlc != null)
                {
                    droitTaxeDouane = VinAlcRules.RecupererDroit(vinAlc.DroitsTaxes);
                    if (droitTaxeDouane != null)
                    {
                        codeCategorie2 = droitTaxeDouane.CategPdtImposableId;
                    }
                }
            }
            else
            {
                codeCategorie2 = element2.CodeCategorieImposable;
            }
            // Ordinal comparison is case-sensitive and goes by character codes. For example, "A"
            // sorts before "a", and codes differing only in case do not compare equal.
            if (!String.IsNullOrEmpty(codeCategorie1) && !String.IsNullOrEmpty(codeCategorie2))
            {
                compare = String.Compare(codeCategorie1, codeCategorie2, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Same resolution as ComparerCategorie, but for the duty type code, and compare is
        /// returned unchanged when either code is missing. For rows that are capsules or lack a
        /// product id, the type comes from the first entry of the cached duties list whose
        /// CategPdtImposableId matches the row's CodeCategorieImposable, ignoring case. When
        /// several entries share a category, list order decides which type is used.
        /// </summary>
        private int ComparerTypeDroit(DAIIterationSTOCKFINCPG element1, DAIIterationSTOCKFINCPG element2, int compare)
        {
            String codeTypeDroit1;
            String codeTypeDroit2;
            codeTypeDroit1 = codeTypeDroit2 = String.Empty;
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(element1.VinAlcId) && !StringHelperGc.CompareChainesSansCasseSensitive(element1.Capsule, CommonCst.CODE_OUI))
            {
                BusinessResult res;
                VinAlc vinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElementParId(
                                element1.VinAlcId, out res);
                if (res.IsSuccess && vinAlc != null)
                {
                    DroitsTaxesDouane droitTaxeDouane = VinAlcRules.RecupererDroit(vinAlc.DroitsTaxes);
                    if (droitTaxeDouane != null)
                    {
                        codeTypeDroit1 = droitTaxeDouane.DroitsTaxesDouaneTypeId;
                    }
                }
            }
            else
            {
                // FirstOrDefault keeps only the first matching entry. If no entry matches, the
                // code stays empty and the pair compares as before.
                var droit = (from droitTaxe in ListeDroitsTaxes
                             where String.Equals(droitTaxe.CategPdtImposableId, element1.CodeCategorieImposable, StringComparison.OrdinalIgnoreCase)
                             select droitTaxe).FirstOrDefault();
                if (droit != null)
                {
                    codeTypeDroit1 = droit.DroitsTaxesDouaneTypeId;
                }
            }

            if (!Lanlavik.GuidHelper.IsNullOrEmpty(element2.VinAlcId) && !StringHelperGc.CompareChainesSansCasseSensitive(element2.Capsule, CommonCst.CODE_OUI))
            {
                BusinessResult res;
                VinAlc vinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElementParId(
                    element2.VinAlcId, out res);
                if (res.IsSuccess && vinAlc != null)
                {
                    DroitsTaxesDouane droitTaxeDouane = VinAlcRules.RecupererDroit(vinAlc.DroitsTaxes);
                    if (droitTaxeDouane != null)
                    {
                        codeTypeDroit2 = droitTaxeDouane.DroitsTaxesDouaneTypeId;
                    }
                }
            }
            else
            {
                var droit = (from droitTaxe in ListeDroitsTaxes
                             where String.Equals(droitTaxe.CategPdtImposableId, element2.CodeCategorieImposable, StringComparison.OrdinalIgnoreCase)
                             select droitTaxe).FirstOrDefault();
                if (droit != null)
                {
                    codeTypeDroit2 = droit.DroitsTaxesDouaneTypeId;
                }
            }
            // Both codes are required. A row whose type cannot be resolved is treated as equal to
            // the other row on this criterion, so the next criterion decides.
            if (!String.IsNullOrEmpty(codeTypeDroit1) && !String.IsNullOrEmpty(codeTypeDroit2))
            {
                compare = String.Compare(codeTypeDroit1, codeTypeDroit2, StringComparison.Ordinal);
            }

            return (compare);
        }

        /// <summary>
        /// Détermine la liste de tri par défaut en cas d'aucun tri sur le DAIIterationStockFinCPG.
        /// </summary>
        /// <returns>Liste des tri par défaut.</returns>
        private List<CritereTriIterationRG> TriParDefautSTOCKFINCPG()
        {
            // Returns an empty list, so no default criterion is supplied to AppliquerTriIteration
            // for this iteration.
            return new List<CritereTriIterationRG>();
        }

        protected void TrierSTOCKFINCPG()
        {
            // Sorts the provider's list in place. List.Sort is not stable, so rows equal on every
            // criterion may end up in any relative order.
            DAIDataProvider.DAIIterationStockFinCpg.Sort(ComparerSTOCKFINCPG);
        }

        /// <summary>
        /// Same first-decisive-criterion scheme as ComparerSTOCKFINCPG, applied to STOCKFINCRD rows
        /// and reading the same CritereTriEnCacheStockFin list. Capsule type and category compare
        /// ordinally, and Centilisation uses its own CompareTo. The unrecognised-name and
        /// descending rules work exactly as in ComparerSTOCKFINCPG.
        /// </summary>
        private int ComparersStockFinCRD(DAIIterationRecapCRD element1, DAIIterationRecapCRD element2)
        {
            int compare = 0;
            for (int i = 0; i < DAIDataProvider.CritereTriEnCacheStockFin.Count; i++)
            {
                switch (DAIDataProvider.CritereTriEnCacheStockFin[i].NomChamp)
                {
                    case "STOCKFINCRD_TYPECAPSULE":
                        {
                            // String.Compare treats null as less than any string, so rows without
                            // a capsule type come first in ascending order.
                            compare = String.Compare(element1.TypeCapsule, element2.TypeCapsule, StringComparison.Ordinal);
                            break;
                        }
                    case "STOCKFINCRD_CATEG":
                        {
                            compare = String.Compare(element1.CategPdtImposable, element2.CategPdtImposable, StringComparison.Ordinal);
                            break;
                        }
                    case "STOCKFINCRD_CENTILISATION":
                        {
                            compare = element1.Centilisation.CompareTo(element2.Centilisation);
                            break;
                        }
                }
                if (compare != 0)
                {
                    if (DAIDataProvider.CritereTriEnCacheStockFin[i].TriDecroissant)
                    {
                        compare = -compare;
                    }
                    break;
                }
            }
            return (compare);
        }

        /// <summary>
        /// Détermine la liste de tri par défaut en cas d'aucun tri sur le DAIIterationStockFinCRD.
        /// </summary>
        /// <returns>Liste des tri par défaut.</returns>
        private List<CritereTriIterationRG> TriParDefautStockFinCRD()
        {
            // Default criteria name capsule type, then category, then centilisation, and are used
            // in that order of precedence.
            return new List<CritereTriIterationRG>
                           {
                               new CritereTriIterationRG {NomChamp = "StockFinCRD_TypeCapsule"},
                               new CritereTriIterationRG {NomChamp = "StockFinCRD_Categ"},
                               new CritereTriIterationRG {NomChamp = "StockFinCRD_Centilisation"}
                           };
        }

        protected void TrierStockFinCRD()
        {
            // Sorts DAIIterationStockCRD in place, which changes the order in which later
            // occurrences read the rows.
            DAIDataProvider.DAIIterationStockCRD.Sort(ComparersStockFinCRD);
        }

        #endregion


        /// <summary>
        /// Le VinAlc correspondant à l'élément de la boucle
        /// </summary>
        private VinAlc VinAlc
        {
            // Looks the product up through the service on every read, with no caching, so each use
            // in a field case repeats the call. Returns null when no row is current, the row has
            // no VinAlcId, the row is a capsule, or the lookup fails. On success it returns
            // whatever the service gave, which can itself be null, so callers still test for null.
            get
            {
                if (iterationStockFinCpgEnCours != null && !Lanlavik.GuidHelper.IsNullOrEmpty(iterationStockFinCpgEnCours.VinAlcId)
                    && !StringHelperGc.CompareChainesSansCasseSensitive(iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI))
                {
                    BusinessResult res;
                    VinAlc vinAlc = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElementParId(
                                    iterationStockFinCpgEnCours.VinAlcId, out res);
                    if (res.IsSuccess)
                    {
                        return vinAlc;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne le droit taxe correspondant à l'instance courante.
        /// </summary>
        public DroitsTaxesDouane DroitTaxe
        {
            // Resolves the duty entry for the current STOCKFINCPG row in one of two ways. For a
            // product row, the duty picked by VinAlcRules.RecupererDroit is matched against the
            // cached list by category and type, ignoring case, so the returned object comes from
            // that list. For a capsule row, the first list entry is taken whose category is the
            // row's CodeCategorieImposable, whose type is CIRCULATION or CONSOMMATION, and which
            // has a rate based on QTE_ALCOOL_100.
            get
            {
                // VinAlc is read twice in this branch, and each read does its own service lookup.
                // All of this is recomputed every time DroitTaxe is read.
                if (VinAlc != null)
                {
                    DroitsTaxesDouane droitTaxeDouane = VinAlcRules.RecupererDroit(VinAlc.DroitsTaxes);
                    if (droitTaxeDouane != null)
                    {
                        return (from droitTaxe in ListeDroitsTaxes
                                where String.Equals(droitTaxe.CategPdtImposableId, droitTaxeDouane.CategPdtImposableId, StringComparison.OrdinalIgnoreCase) &&
                                    String.Equals(droitTaxe.DroitsTaxesDouaneTypeId, droitTaxeDouane.DroitsTaxesDouaneTypeId, StringComparison.OrdinalIgnoreCase)
                                select droitTaxe).FirstOrDefault();
                    }
                    // A product whose duty cannot be picked gets null rather than falling through
                    // to the capsule branch.
                    return null;
                }
                // Reached only when no product was found. Capsule rows are resolved from the row's
                // own category, and any other row yields null.
                if (StringHelperGc.CompareChainesSansCasseSensitive(iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI))
                {
                    return (from droitTaxe in ListeDroitsTaxes
                            where String.Equals(droitTaxe.CategPdtImposableId, iterationStockFinCpgEnCours.CodeCategorieImposable, StringComparison.OrdinalIgnoreCase) &&
                            (String.Equals(droitTaxe.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CIRCULATION, StringComparison.OrdinalIgnoreCase)
                                || String.Equals(droitTaxe.DroitsTaxesDouaneTypeId, ParametreCst.DroitsTaxesDouaneTypeCode.CONSOMMATION, StringComparison.OrdinalIgnoreCase))
                                && droitTaxe.Taux.Exists(x => String.Equals(x.DroitsTaxesDouaneBaseId, EnumHelper.GetDataValue(ParametreCst.DroitsTaxesDouaneBaseEnum.QTE_ALCOOL_100), StringComparison.OrdinalIgnoreCase))
                            select droitTaxe).FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Liste mise en mémoire cache des droits et des taxes.
        /// </summary>
        private List<DroitsTaxesDouane> _listeDroitsTaxes;
        private List<DroitsTaxesDouane> ListeDroitsTaxes
        {
            get
            {
                // Loaded on first access and then kept for the life of this instance. A failed
                // call, or one returning no value, leaves the field null, so the next access calls
                // the service again.
                if (_listeDroitsTaxes == null)
                {
                    BusinessResult<List<DroitsTaxesDouane>> res = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouaneAvecTaxe();
                    if (res.IsSuccess && res.Value != null)
                    {
                        _listeDroitsTaxes = res.Value;
                    }
                }
                return _listeDroitsTaxes;
            }
        }

        /// <summary>
        /// Taux de circulation à afficher pour les stocks fins CPG
        /// </summary>
        public DroitsTaxesDouaneTaux TauxCirculation
        {
            // Returns the rate that VinAlcRules.RecupererTaxe picks from DroitTaxe for the current
            // campaign, when the row has a product or is a capsule; otherwise null. Like DroitTaxe
            // it is recomputed on every read. A field case that reads it three times therefore
            // repeats all the product and duty lookups three times.
            get
            {
                if (VinAlc != null || StringHelperGc.CompareChainesSansCasseSensitive(iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI))
                {
                    return VinAlcRules.RecupererTaxe(DroitTaxe, Campagne);
                }
                return null;
            }
        }

        #region Fonctions d'originales de l'objet RGBase

        /// <summary>
        /// Called for each occurrence of an iteration, with OccurrenceNumber counting from 1. It
        /// stores the matching row in the field for that iteration and returns true, or clears the
        /// field and returns false once the list is exhausted. Example: with three STOCKFINCPG
        /// rows, occurrences 1 to 3 select indexes 0 to 2, and occurrence 4 returns false. An
        /// iteration name not handled here returns false at once.
        /// </summary>
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            Lanlavik.Requires.NotNull(args, "args");

            // Set to true whatever the outcome, including for unknown iterations and past the end
            // of a list. The boolean returned is what carries the end-of-list signal.
            args.IsOccurrenceExist = true;
            switch (args.Iteration.Name)
            {
                case "STOCKFINCPG":
                    if (DAIDataProvider.DAIIterationStockFinCpg.Count >= args.OccurrenceNumber)
                    {
                        // Sorting only on the first occurrence puts the whole list in order before
                        // any row is read, and it is not sorted again for later rows. Criteria
                        // come from CritereTriEnCacheStockFin, with TriParDefautSTOCKFINCPG
                        // supplied as the default.
                        if (args.OccurrenceNumber == 1)
                        {
                            ImpressionRGBase.AppliquerTriIteration(args.GeneratingInterface, args.Iteration,
                                        DAIDataProvider.CritereTriEnCacheStockFin, TrierSTOCKFINCPG, TriParDefautSTOCKFINCPG);
                        }
                        // The Count test above keeps the index OccurrenceNumber - 1 below the list
                        // size.
                        iterationStockFinCpgEnCours = DAIDataProvider.DAIIterationStockFinCpg.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        // Clearing the stored row makes the return below false, which ends the
                        // iteration.
                        iterationStockFinCpgEnCours = null;
                    }
                    return iterationStockFinCpgEnCours != null;
                case "STOCKFINCRD":
                    if (DAIDataProvider.DAIIterationStockCRD.Count >= args.OccurrenceNumber)
                    {
                        if (args.OccurrenceNumber == 1)
                        {
                            // Same first-occurrence sort for capsule stock rows. It reads the same
                            // cached criteria list as STOCKFINCPG, with TriParDefautStockFinCRD as
                            // the default.
                            ImpressionRGBase.AppliquerTriIteration(args.GeneratingInterface, args.Iteration,
                                        DAIDataProvider.CritereTriEnCacheStockFin, TrierStockFinCRD, TriParDefautStockFinCRD);
                        }
                        _iterationStockFinCRD = DAIDataProvider.DAIIterationStockCRD.ElementAt(args.OccurrenceNumber - 1);
                    }
                    else
                    {
                        _iterationStockFinCRD = null;
                    }
                    return _iterationStockFinCRD != null;
            }
            return false;
        }

        /// <summary>
        /// Fills args.DataValue for one field. Fields already covered by the single-value data
        /// return early; otherwise the value is reset to empty text and zero. Text fields are then
        /// resolved by name, and iteration fields by iteration and name from the current row.
        /// Returning false, done only for a fixed list of text fields, reports the field as not
        /// provided here; every other path returns true, even when no case set a value.
        /// </summary>
        protected override bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            Lanlavik.Requires.NotNull(args, "args");

            // Si Champs unique a déjà était assigné alors pas besoins de tout refaire à chaque ligne
            if (AssignedUniqueField(ChampUnique.InfoBase, args))
            {
                return true;
            }

            DataValue dataValue;
            dataValue = args.DataValue;

            // Resetting both parts first means any case that breaks without assigning prints empty
            // text and zero, not whatever the value held on entry. ZZNBMOIS with no campaign is
            // one such case.
            dataValue.AlphanumericData = string.Empty;
            dataValue.NumericData = 0;

            #region Data d'un Field de type Texte

            if (args.Field.Kind == FieldKind.Text)
            {
                switch (args.Field.Name)
                {
                    case "ZZEXEMPLAIREDOUANE":
                    case "ZZEXEMPLAIREDECL":
                    case "ZZEXEMPLAIREINTERPROF1":
                    case "ZZEXEMPLAIREINTERPROF2":
                    case "ZZFORMEIMPRESSION":
                    case "ZZGAMMAUTILISATION":
                    case "ZZGAMMADAAUE":
                    case "ZZGAMMADAANAT":
                    case "ZZGAMMADSA":
                    case "ZZSIRETSOCIE":
                    case "ZZNRTVASOCIE":
                    case "ZZNRAPESOCIE":
                    case "ZZCAPITALSOCIE":
                    case "ZZNUMEROFRANCEAGRIMER":
                        {
                            // These fields return false with the value already reset, so this
                            // class leaves them unanswered.
                            return false;
                        }
                    case "ZZPROVISOIRE":
                        {
                            // EditionProvisoire maps to CODE_OUI when true and to CODE_NON when
                            // false.
                            dataValue.AlphanumericData = DAIDataProvider.DAIChampUnique.EditionProvisoire ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                            break;
                        }
                    case "ZZNBMOIS":
                        {
                            if (Campagne == null)
                            {
                                break;
                            }
                            // DRMRules counts the months between the campaign's start and end
                            // dates. With no campaign, the field stays at 0.
                            dataValue.NumericData = DRMRules.CalculerNbMoisCampagne(Campagne.DtDebut, Campagne.DtFin);
                            break;
                        }
                    case "ZZCAMPAGNE":
                        {
                            if (Campagne != null)
                            {
                                // Start and end dates are formatted as short dates in the current
                                // culture and inserted into the resource format string. Without a
                                // campaign, the field shows the resource message instead.
                                dataValue.AlphanumericData = String.Format(CultureInfo.CurrentUICulture,
                                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.PeriodeCampagneFmt"),
                                        Campagne.DtDebut.ToShortDateString(), Campagne.DtFin.ToShortDateString());
                            }
                            else
                            {
                                dataValue.AlphanumericData = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.ImpressionDRM.DAICampagneNonOuverte");
                            }
                            break;
                        }
                    case "ZZTAUXEMBOUTEILLAGE":
                        {
                            dataValue.NumericData = System.Convert.ToDouble(DAIDataProvider.DAIChampUnique.TauxPerteEmbouteillage);
                            break;
                        }
                    case "ZZINSCRIPTIONPERTE":
                        {
                            // The enum is printed through EnumHelper.GetDataValue, the same helper
                            // DroitTaxe uses for QTE_ALCOOL_100.
                            dataValue.AlphanumericData = EnumHelper.GetDataValue(DAIDataProvider.DAIChampUnique.InscriptionPerte);
                            break;
                        }
                    default:
                        // Unknown text fields get placeholders chosen by data type: the field name
                        // for text, 9999 for integers and numbers, and a fixed date for date
                        // fields. Any other data type keeps the reset value.
                        switch (args.Field.DataType)
                        {
                            case DataType.Alpha:
                                dataValue.AlphanumericData = args.Field.Name;
                                break;
                            case DataType.Integer:
                            case DataType.Numeric:
                                dataValue.NumericData = 9999;
                                break;
                            case DataType.DateTime:
                                dataValue.DateTimeData = new DateTime(1980, 1, 15);
                                break;
                        }
                        break;
                }

            }

            #endregion

            #region Data d'un Field utilisant l'itération

            // These fields read the row stored by the last NeedIteration call for their iteration,
            // so they rely on that call having returned true for the current occurrence.
            if (args.Field.Kind == FieldKind.Iteration)
            {
                switch (args.Iteration.Name)
                {
                    case "STOCKFINCPG":
                        {
                            switch (args.Field.Name)
                            {
                                case "StockFinCpg_OrdreTri":
                                    {
                                        // OrdreTri is the same value that ComparerSTOCKFINCPG
                                        // sorts on.
                                        dataValue.NumericData = iterationStockFinCpgEnCours.OrdreTri;
                                        break;
                                    }
                                case "StockFinCpg_VinAlcCode":
                                    {
                                        dataValue.AlphanumericData = iterationStockFinCpgEnCours.VinAlcCode;
                                        break;
                                    }
                                case "StockFinCpg_VinAlcLib":
                                    {
                                        // Capsule rows and rows without a product leave the label
                                        // empty.
                                        if (VinAlc == null || StringHelperGc.CompareChainesSansCasseSensitive(
                                            iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI))
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = VinAlc.Libelle;
                                        break;
                                    }
                                case "StockFinCpg_VinAlcCategorie":
                                    {
                                        // The label is looked up by the category id of the
                                        // resolved duty entry; no entry leaves the field empty.
                                        // DroitTaxe is read twice in this case, repeating its
                                        // lookups.
                                        if (DroitTaxe == null)
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = RecupererCategorieLib(DroitTaxe.CategPdtImposableId);
                                        break;
                                    }
                                case "StockFinCpg_VinAlcCategorieCode":
                                    {
                                        // Falls back on the row's own category for capsule rows,
                                        // through RecupererCategorieCode.
                                        dataValue.AlphanumericData = RecupererCategorieCode();
                                        break;
                                    }
                                case "StockFinCpg_VinAlcType":
                                    {
                                        // The type label comes from the type object attached to
                                        // the duty entry. If either the entry or the type object
                                        // is absent, the field stays empty.
                                        if (DroitTaxe == null || DroitTaxe.DroitsTaxesDouaneTypes == null)
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = DroitTaxe.DroitsTaxesDouaneTypes.Libelle;
                                        break;
                                    }
                                case "StockFinCpg_VinAlcTypeCode":
                                    {
                                        if (DroitTaxe == null || String.IsNullOrEmpty(DroitTaxe.DroitsTaxesDouaneTypeId))
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = DroitTaxe.DroitsTaxesDouaneTypeId;
                                        break;
                                    }
                                case "StockFinCpg_TaxeCode":
                                    {
                                        if (DroitTaxe == null || String.IsNullOrEmpty(DroitTaxe.CodeDouane))
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = DroitTaxe.CodeDouane;
                                        break;
                                    }
                                case "StockFinCpg_TaxeTaux":
                                    {
                                        // The rate amount is converted with the invariant culture.
                                        // With no rate, the field stays at 0.
                                        if (TauxCirculation != null)
                                        {
                                            dataValue.NumericData = System.Convert.ToDouble(TauxCirculation.Montant, CultureInfo.InvariantCulture);
                                        }
                                        break;
                                    }
                                case "StockFinCpg_UniteBaseTaxationCode":
                                    {
                                        // The code and label of the taxation base come from the
                                        // rate's DroitsTaxesDouaneBases. A missing rate, base or
                                        // value leaves the field empty.
                                        if (TauxCirculation == null || TauxCirculation.DroitsTaxesDouaneBases == null
                                            || string.IsNullOrEmpty(TauxCirculation.DroitsTaxesDouaneBases.Id))
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = TauxCirculation.DroitsTaxesDouaneBases.Id;
                                        break;
                                    }
                                case "StockFinCpg_UniteBaseTaxation":
                                    {
                                        if (TauxCirculation == null || TauxCirculation.DroitsTaxesDouaneBases == null
                                            || string.IsNullOrEmpty(TauxCirculation.DroitsTaxesDouaneBases.Libelle))
                                        {
                                            break;
                                        }
                                        dataValue.AlphanumericData = TauxCirculation.DroitsTaxesDouaneBases.Libelle;
                                        break;
                                    }
                                case "StockFinCpg_Capsule":
                                    {
                                        // Normalises the row's Capsule to CODE_OUI or CODE_NON, so
                                        // any stored value not matching CODE_OUI prints as
                                        // CODE_NON.
                                        if (StringHelperGc.CompareChainesSansCasseSensitive(iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI))
                                        {
                                            dataValue.AlphanumericData = CommonCst.CODE_OUI;
                                        }
                                        else
                                        {
                                            dataValue.AlphanumericData = CommonCst.CODE_NON;
                                        }
                                        break;
                                    }
                                case "StockFinCpg_VolumeTaxableCRD":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.VolumeTaxableCRD);
                                        break;
                                    }
                                case "StockFinCpg_TauxPerte":
                                    {
                                        // The loss rate comes from the product, not from the row.
                                        // Capsule rows have no product, so their field stays at 0.
                                        if (VinAlc != null)
                                        {
                                            dataValue.NumericData = System.Convert.ToDouble(VinAlc.TauxPerteDAI, CultureInfo.InvariantCulture);
                                        }
                                        break;
                                    }
                                case "StockFinCpg_StockDrm01":
                                    {
                                        // The StockDrm fields map one to one onto StockDrm01 to
                                        // StockDrm12 of the row.
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm01);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm02":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm02);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm03":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm03);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm04":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm04);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm05":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm05);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm06":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm06);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm07":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm07);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm08":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm08);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm09":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm09);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm10":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm10);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm11":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm11);
                                        break;
                                    }
                                case "StockFinCpg_StockDrm12":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockDrm12);
                                        break;
                                    }
                                case "StockFinCpg_StockFinCpg":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockFinCpg);
                                        break;
                                    }
                                case "StockFinCpg_TotalPertesSaisies":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.TotalPertesSaisies);
                                        break;
                                    }
                                case "StockFinCpg_PertesEmbouteillage":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.PertesEmbouteillage);
                                        break;
                                    }
                                case "StockFinCpg_TotalEmbouteillage":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.TotalEmbouteillage);
                                        break;
                                    }
                                case "StockFinCpg_TypeAlcool":
                                    {
                                        // Gives CODE_OUI when VinAlcRules.EstConcerneParAlcoolPur
                                        // accepts the product's type, quality and fiscal label. A
                                        // missing product or a missing type id gives CODE_NON.
                                        if (VinAlc != null && VinAlc.TypeVinAlcId.HasValue)
                                        {
                                            dataValue.AlphanumericData = VinAlcRules.EstConcerneParAlcoolPur(VinAlc.TypeVinAlcId.Value, VinAlc.QualiteAlcId, VinAlc.DematLibelleFiscal) ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                                        }
                                        else
                                        {
                                            dataValue.AlphanumericData = CommonCst.CODE_NON;
                                        }

                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm01":
                                    {
                                        // Same one-to-one mapping as the StockDrm cases, applied
                                        // to the StockAlcDrm values.
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm01);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm02":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm02);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm03":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm03);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm04":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm04);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm05":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm05);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm06":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm06);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm07":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm07);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm08":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm08);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm09":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm09);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm10":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm10);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm11":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm11);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcDrm12":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcDrm12);
                                        break;
                                    }
                                case "StockFinCpg_StockAlcFinCpg":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.StockAlcFinCpg);
                                        break;
                                    }
                                case "StockFinCpg_TotalAlcPertesSaisies":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.TotalAlcPertesSaisies);
                                        break;
                                    }
                                case "StockFinCpg_AlcPertesEmbouteillage":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.AlcPertesEmbouteillage);
                                        break;
                                    }
                                case "StockFinCpg_TotalAlcEmbouteillage":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(iterationStockFinCpgEnCours.TotalAlcEmbouteillage);
                                        break;
                                    }
                                case "StockFinCpg_DetentionDroitCode":
                                    {
                                        dataValue.AlphanumericData = iterationStockFinCpgEnCours.DetentionDroitCode;
                                        break;
                                    }
                                case "StockFinCpg_NbMoisAvecStock":
                                    {
                                        // NombreMoisDAIAvecStock is copied from the row without
                                        // conversion.
                                        dataValue.NumericData = iterationStockFinCpgEnCours.NombreMoisDAIAvecStock;
                                        break;
                                    }
                                default:
                                    // Unknown STOCKFINCPG fields get the same placeholders as
                                    // unknown text fields.
                                    switch (args.Field.DataType)
                                    {
                                        case DataType.Alpha:
                                            dataValue.AlphanumericData = args.Field.Name;
                                            break;
                                        case DataType.Integer:
                                        case DataType.Numeric:
                                            dataValue.NumericData = 9999;
                                            break;
                                        case DataType.DateTime:
                                            dataValue.DateTimeData = new DateTime(1980, 1, 15);
                                            break;
                                    }
                                    break;
                            }
                            break;
                        }
                    case "STOCKFINCRD":
                        {
                            switch (args.Field.Name)
                            {
                                case "StockFinCRD_Categ":
                                    {
                                        // Capsule stock fields read _iterationStockFinCRD. This
                                        // iteration has no default case, so an unknown field keeps
                                        // the reset value and still returns true.
                                        dataValue.AlphanumericData = _iterationStockFinCRD.CategPdtImposable;
                                        break;
                                    }
                                case "StockFinCRD_TypeCapsule":
                                    {
                                        // The capsule type is shown through a resource key built
                                        // by appending it to a fixed prefix. For example, a type
                                        // stored as X reads the key
                                        // ReferenceResources.GCComptaMat.TypeCapsule.X.
                                        dataValue.AlphanumericData = ApplicationResources.Instance.GetString(
                                        "ReferenceResources.GCComptaMat.TypeCapsule." + _iterationStockFinCRD.TypeCapsule);
                                        break;
                                    }
                                case "StockFinCRD_Centilisation":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(_iterationStockFinCRD.Centilisation);
                                        break;
                                    }
                                case "StockFinCRD_StockTheorique":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(_iterationStockFinCRD.StockTheorique);
                                        break;
                                    }
                                case "StockFinCRD_StockReel":
                                    {
                                        dataValue.NumericData = System.Convert.ToDouble(_iterationStockFinCRD.StockReel);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }

            #endregion

            // Définition du champ comme traité
            args.DataValue = dataValue;
            // Returning true marks the field as handled. This also holds when the field kind was
            // neither text nor iteration and only the reset value was written.
            return true;
        }

        /// <summary>
        /// Récupération du code catégorie pour le traitement d'itérations
        /// </summary>
        /// <returns>code catégorie pour le traitement d'itérations.</returns>
        private string RecupererCategorieCode()
        {
            // Builds the category code in two steps. Capsule rows start from the row's
            // CodeCategorieImposable, then a resolved duty entry with a non-empty category
            // overrides it. Example: for a capsule row whose duty entry is found, the result is
            // that entry's category, which the capsule branch of DroitTaxe matched to the row's
            // code ignoring case; if no entry is found, the row's own code stays. A non-capsule
            // row with no duty entry returns an empty string.
            string result = String.Empty;
            if (String.Equals(iterationStockFinCpgEnCours.Capsule, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                result = iterationStockFinCpgEnCours.CodeCategorieImposable;
            }
            // DroitTaxe is read twice here, and each read repeats its own lookups.
            if (DroitTaxe != null && !String.IsNullOrEmpty(DroitTaxe.CategPdtImposableId))
            {
                result = DroitTaxe.CategPdtImposableId;
            }
            return result;
        }

        /// <summary>
        /// Récupération du libellé de la catégorie de la VinAlc pour le traitement d'itérations.
        /// </summary>
        /// <returns>libellé de la catégorie de la VinAlc pour le traitement d'itérations.</returns>
        private string RecupererCategorieLib(string categPdtImposableId)
        {
            // Looks the category up through the service by id. A failed call or a missing element
            // returns an empty string rather than null.
            string result = string.Empty;
            var categPdtImposable = ParametreComptaMatDataProvider.CategPdtImposableUIService.DonnerElement(categPdtImposableId);
            if (categPdtImposable.IsSuccess && categPdtImposable.Value != null)
            {
                result = categPdtImposable.Value.Libelle;
            }
            return result;
        }
        #endregion
    }
}
