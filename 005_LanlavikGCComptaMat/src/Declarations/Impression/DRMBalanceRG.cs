/*
 * Part of a DRM balance report class that resolves reference data for the row currently being
 * printed in each report section. Each section keeps its current row in an iteration field; lookup
 * properties read that row's VinAlc identifier, load the VinAlc through the parameter data
 * provider, then load its INAO appellation, denomination and product from the matching
 * identifiers. Nomenclatures are loaded once and cached, while every other lookup calls its
 * service again on each read. Two comparison methods order BALAN rows so that client and export
 * movement natures come after all other natures.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Documents;
using Lanlavik.GC.ComptaMat.Mouvements;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using ProduitDerive = Lanlavik.GC.ComptaMat.Parametre.ProduitDerive;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.IW.Reporting;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Cuverie.Mouvements;
using Lanlavik.Data.Enumerations;

namespace Lanlavik.GC.ComptaMat.Declarations.Impression
{
    public partial class DRMBalanceRG : ImpressionComptaMatRGBase
    {
        #region Champs

        /// <summary>
        /// Current BALAN row, read by VinAlc and ProduitDerive and, through VinAlc, by the three
        /// INAO lookups for this section; it must be assigned before any of them is read, since
        /// they dereference it without a null check.
        /// </summary>
        private DRMBalanceIterationBALAN IterationBalanEnCours;
        private DRMBalanceIterationCAPSU IterationCapsuEnCours;
        private DRMBalanceIterationCAPSUDemat IterationCapsuDematEnCours;
        private DRMBalanceIterationLIQUID IterationLiquidEnCours;
        /// <summary>
        /// Current CONTRAT row, read by VinAlcContrat and the Contrat INAO lookups; like the other
        /// iteration fields it must be set before those properties are read.
        /// </summary>
        private DRMBalanceIterationCONTRAT IterationContratEnCours;
        /// <summary>
        /// Current VINBQ row, read by VinAlcVinBq and the INAO lookups with the VinBq suffix.
        /// </summary>
        private DRMBalanceIterationVINBQ IterationVinBqEnCours;
        private DRMBalanceIterationNAPUR IterationNapurEnCours;
        /// <summary>
        /// Current TITREMVT row, read by VinAlcListeTITREMVT and the INAO lookups with the
        /// ListeTITREMVT suffix.
        /// </summary>
        private DRMListeTitreIterationTITREMVT IterationListeTitreMvtEnCours;
        /// <summary>
        /// Current ANIVIN row, read by VinAlcAnivin and the INAO lookups with the Anivin suffix.
        /// </summary>
        private DRMAnivinIterationANIVIN IterationAnivinEnCours;
        private DRMBalanceIterationMAJLIBCIEL iterationMajLibCIELEnCours;

        /// <summary>
        /// Backing cache for ListeNomenclature; null means the list has not been loaded yet, any
        /// other value is returned as is.
        /// </summary>
        private List<NomenclatureUE> _listeNomenclature;

        private bool TriVinAlcLibOptimise;
        private bool Balan_TriDRMNegoceCouleur;
        private List<ElementVADRMParCouleur> Balan_VAOrdreTriDRMParCouleur;
        private List<ElementPDDRMParCouleur> Balan_PDOrdreTriDRMNegoceCouleur;
        #endregion

        #region Méthodes

        /// <summary>
        /// Resolves the report data provider through InstanceFor with its default description on
        /// every access rather than holding it in a field.
        /// </summary>
        public ImpressionDRMDataProvider DRMBalanceDataProvider
        {
            get { return InstanceFor(ImpressionDRMDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Delegates to the data provider, so each read goes through InstanceFor before reaching
        /// the single-value fields.
        /// </summary>
        private DRMBalanceChampUnique ChampUnique
        {
            get { return this.DRMBalanceDataProvider.DRMBalanceChampUnique; }
        }

        /// <summary>
        /// Récupération des nomenclatures des UE
        /// </summary>
        private List<NomenclatureUE> ListeNomenclature
        {
            get
            {
                // Loads on first access only; later reads return the cached list without calling
                // the service again.
                if (_listeNomenclature == null)
                {
                    BusinessResult CR;
                    // The BusinessResult filled by the service is not inspected, so a failed load
                    // is only seen through the returned list.
                    _listeNomenclature = NomenclatureUEServiceProxy.Instance.ChargerListeNomenclaturesUE(out CR);
                    // A null result is replaced by an empty list so callers can enumerate without
                    // a null check and the service is not called again on the next read.
                    if (_listeNomenclature == null)
                    {
                        _listeNomenclature = new List<NomenclatureUE>();
                    }                    
                }
                return _listeNomenclature;
            }
        }

        /// <summary>
        /// Récupération du VinAlc
        /// </summary>
        private VinAlc VinAlc
        {
            get
            {
                // When the current BALAN row has no VinAlc identifier (null or empty) the property
                // returns null without calling the service; the out BusinessResult is discarded.
                if (!IterationBalanEnCours.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationBalanEnCours.VinAlcId.Value, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'appellation INAO en fonction de id de VinAlc
        /// </summary>
        private INAOAppellation INAOAppellation
        {
            get
            {
                // Each mention of VinAlc runs its getter again, so one read of this property can
                // issue up to three VinAlc service calls plus the appellation call; callers
                // reading it often pay for each of them.
                if (VinAlc != null)
                {
                    // A VinAlc without an appellation identifier yields null, the same as a row
                    // without a VinAlc, so callers cannot tell the two cases apart.
                    if (VinAlc.InaoAppelationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOAppellationUIService.DonnerElement(VinAlc.InaoAppelationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du de produit dérivé
        /// </summary>
        private ProduitDerive ProduitDerive
        {
            get
            {
                // The derived product is looked up by its code string taken from the BALAN row; a
                // null or empty code returns null and skips the service call.
                if (!string.IsNullOrEmpty(IterationBalanEnCours.ProduitDerive))
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).ProduitDeriveUIService.DonnerElement(IterationBalanEnCours.ProduitDerive, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de la dénomination INAO
        /// </summary>
        private INAODenomination INAODenomination
        {
            get
            {
                // Same three-step pattern as INAOAppellation: null VinAlc or missing denomination
                // identifier gives null, otherwise the denomination is fetched by identifier.
                if (VinAlc != null)
                {
                    if (VinAlc.InaoDenominationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAODenominationUIService.DonnerElement(VinAlc.InaoDenominationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'INAO
        /// </summary>
        private INAOProduit INAOProduit
        {
            get
            {
                // Null when there is no VinAlc or it carries no INAO product identifier; otherwise
                // the product is fetched from the INAO product service.
                if (VinAlc != null)
                {
                    if (VinAlc.InaoProduitId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOProduitUIService.DonnerElement(VinAlc.InaoProduitId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du VinAlc en VinBq
        /// </summary>
        private VinAlc VinAlcVinBq
        {
            get
            {
                // Mirrors VinAlc but reads the identifier from the current VINBQ row, so it
                // depends on IterationVinBqEnCours being set.
                if (!IterationVinBqEnCours.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationVinBqEnCours.VinAlcId.Value, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'appellation INAO en fonction de id de VinAlc en VinBq
        /// </summary>
        private INAOAppellation INAOAppellationVinBQ
        {
            get
            {
                // Each reference to VinAlcVinBq reloads the VinAlc, so up to three VinAlc calls
                // precede the appellation call.
                if (VinAlcVinBq != null)
                {
                    if (VinAlcVinBq.InaoAppelationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOAppellationUIService.DonnerElement(VinAlcVinBq.InaoAppelationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de la dénomination INAO En VinBq
        /// </summary>
        private INAODenomination INAODenominationVinBq
        {
            get
            {
                // Returns null unless the VINBQ row resolves to a VinAlc that carries a
                // denomination identifier.
                if (VinAlcVinBq != null)
                {
                    if (VinAlcVinBq.InaoDenominationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAODenominationUIService.DonnerElement(VinAlcVinBq.InaoDenominationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'INAO En VinBq
        /// </summary>
        private INAOProduit INAOProduitVinBq
        {
            get
            {
                // Returns null unless the VINBQ row resolves to a VinAlc that carries an INAO
                // product identifier.
                if (VinAlcVinBq != null)
                {
                    if (VinAlcVinBq.InaoProduitId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOProduitUIService.DonnerElement(VinAlcVinBq.InaoProduitId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récuperer le VinAlc
        /// </summary>
        private VinAlc VinAlcListeTITREMVT
        {
            get
            {
                // Reads the identifier from the current TITREMVT row; null or empty returns null
                // without a service call.
                if (!IterationListeTitreMvtEnCours.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationListeTitreMvtEnCours.VinAlcId, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'appellation INAO en fonction de id de VinAlc
        /// </summary>
        private INAOAppellation INAOAppellationListeTITREMVT
        {
            get
            {
                // Resolves the appellation for the TITREMVT row through VinAlcListeTITREMVT, which
                // is reloaded on each of its references here.
                if (VinAlcListeTITREMVT != null)
                {
                    if (VinAlcListeTITREMVT.InaoAppelationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOAppellationUIService.DonnerElement(VinAlcListeTITREMVT.InaoAppelationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de la dénomination INAO
        /// </summary>
        private INAODenomination INAODenominationListeTITREMVT
        {
            get
            {
                // Null unless the TITREMVT row resolves to a VinAlc with a denomination
                // identifier.
                if (VinAlcListeTITREMVT != null)
                {
                    if (VinAlcListeTITREMVT.InaoDenominationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAODenominationUIService.DonnerElement(VinAlcListeTITREMVT.InaoDenominationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'INAO
        /// </summary>
        private INAOProduit INAOProduitListeTITREMVT
        {
            get
            {
                // Null unless the TITREMVT row resolves to a VinAlc with an INAO product
                // identifier.
                if (VinAlcListeTITREMVT != null)
                {
                    if (VinAlcListeTITREMVT.InaoProduitId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOProduitUIService.DonnerElement(VinAlcListeTITREMVT.InaoProduitId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du VinAlc en Contrat
        /// </summary>
        private VinAlc VinAlcContrat
        {
            get
            {
                // Reads the identifier from the current CONTRAT row; null or empty returns null
                // and the service is not called.
                if (!IterationContratEnCours.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationContratEnCours.VinAlcId, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'appellation INAO en fonction de id de VinAlc en Contrat
        /// </summary>
        private INAOAppellation INAOAppellationContrat
        {
            get
            {
                // Appellation for the CONTRAT row, obtained by loading the VinAlc and then its
                // appellation by identifier.
                if (VinAlcContrat != null)
                {
                    if (VinAlcContrat.InaoAppelationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOAppellationUIService.DonnerElement(VinAlcContrat.InaoAppelationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de la dénomination INAO en Contrat
        /// </summary>
        private INAODenomination INAODenominationContrat
        {
            get
            {
                // Null unless the CONTRAT row resolves to a VinAlc with a denomination identifier.
                if (VinAlcContrat != null)
                {
                    if (VinAlcContrat.InaoDenominationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAODenominationUIService.DonnerElement(VinAlcContrat.InaoDenominationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'INAO en Contrat
        /// </summary>
        private INAOProduit INAOProduitContrat
        {
            get
            {
                // Null unless the CONTRAT row resolves to a VinAlc with an INAO product
                // identifier.
                if (VinAlcContrat != null)
                {
                    if (VinAlcContrat.InaoProduitId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOProduitUIService.DonnerElement(VinAlcContrat.InaoProduitId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du VinAlc en Anivin
        /// </summary>
        private VinAlc VinAlcAnivin
        {
            get
            {
                // Reads the identifier from the current ANIVIN row; null or empty returns null and
                // the service is not called.
                if (!IterationAnivinEnCours.VinAlcId.IsNullOrEmpty())
                {
                    BusinessResult CR;
                    // Base de travail
                    return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(IterationAnivinEnCours.VinAlcId, out CR);
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'appellation INAO en fonction de id de VinAlc en Anivin
        /// </summary>
        private INAOAppellation INAOAppellationAnivin
        {
            get
            {
                // Appellation for the ANIVIN row, reloading VinAlcAnivin on each of its references
                // in this getter.
                if (VinAlcAnivin != null)
                {
                    if (VinAlcAnivin.InaoAppelationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOAppellationUIService.DonnerElement(VinAlcAnivin.InaoAppelationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de la dénomination INAO en Anivin
        /// </summary>
        private INAODenomination INAODenominationAnivin
        {
            get
            {
                // Null unless the ANIVIN row resolves to a VinAlc with a denomination identifier.
                if (VinAlcAnivin != null)
                {
                    if (VinAlcAnivin.InaoDenominationId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAODenominationUIService.DonnerElement(VinAlcAnivin.InaoDenominationId.Value, out CR);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Récupération du libellé de l'INAO en Anivin
        /// </summary>
        private INAOProduit INAOProduitAnivin
        {
            get
            {
                // Null unless the ANIVIN row resolves to a VinAlc with an INAO product identifier.
                if (VinAlcAnivin != null)
                {
                    if (VinAlcAnivin.InaoProduitId.HasValue)
                    {
                        BusinessResult CR;
                        return this.InstanceFor(ParametreComptaMatDataProvider.DefaultDescription).INAOProduitUIService.DonnerElement(VinAlcAnivin.InaoProduitId.Value, out CR);
                    }
                }
                return null;
            }
        }

       /// <summary>
        /// Méthode de tri par nature de document
        /// </summary>
        private int ComparerNatureMvtDocument(DRMBalanceIterationBALAN element1, DRMBalanceIterationBALAN element2)
        {
            // Each element gets a sort key of 1 when its nature is Client, ExportCLiE or
            // ExportCLiEC and 0 otherwise; the signature fits Comparison of
            // DRMBalanceIterationBALAN, so it can be passed to List.Sort.
            int vat1 = 0;
            int vat2 = 0;
            // Ordinal comparison, so the nature must match the data value exactly, including case,
            // to count as client or export.
            if (string.Equals(element1.NatureMvt, MvtComptaMatNature.Client.GetDataValue(), StringComparison.Ordinal) || string.Equals(element1.NatureMvt,
                MvtComptaMatNature.ExportCLiE.GetDataValue(), StringComparison.Ordinal) || string.Equals(element1.NatureMvt, MvtComptaMatNature.ExportCLiEC.GetDataValue(), StringComparison.Ordinal))
            {
                vat1 = 1;
            }

            if (string.Equals(element2.NatureMvt, MvtComptaMatNature.Client.GetDataValue(), StringComparison.Ordinal) || string.Equals(element2.NatureMvt,
                MvtComptaMatNature.ExportCLiE.GetDataValue(), StringComparison.Ordinal) || string.Equals(element2.NatureMvt, MvtComptaMatNature.ExportCLiEC.GetDataValue(), StringComparison.Ordinal))
            {
                vat2 = 1;
            }

            // Orders by group only: for a Client row against a stock row the result is
            // 1.CompareTo(0) = 1, placing the client row after; two rows in the same group compare
            // as 0, and since List.Sort is not stable their relative order is not guaranteed.
            return vat1.CompareTo(vat2);
        }

        /// <summary>
        /// Méthode de tri par nature de mouvement
        /// </summary>
        private int ComparerNatureMvt(DRMBalanceIterationBALAN element1, DRMBalanceIterationBALAN element2)
        {
            // Uses the same grouping as ComparerNatureMvtDocument, with key 1 for Client,
            // ExportCLiE and ExportCLiEC and 0 for every other nature.
            int vat1 = 0;
            int vat2 = 0;
            if (string.Equals(element1.NatureMvt, MvtComptaMatNature.Client.GetDataValue(), StringComparison.Ordinal) || string.Equals(element1.NatureMvt,
                MvtComptaMatNature.ExportCLiE.GetDataValue(), StringComparison.Ordinal) || string.Equals(element1.NatureMvt, MvtComptaMatNature.ExportCLiEC.GetDataValue(), StringComparison.Ordinal))
            {
                vat1 = 1;
            }

            if (string.Equals(element2.NatureMvt, MvtComptaMatNature.Client.GetDataValue(), StringComparison.Ordinal) || string.Equals(element2.NatureMvt,
                MvtComptaMatNature.ExportCLiE.GetDataValue(), StringComparison.Ordinal) || string.Equals(element2.NatureMvt, MvtComptaMatNature.ExportCLiEC.GetDataValue(), StringComparison.Ordinal))
            {
                vat2 = 1;
            }

            //Si c'est la même nature mvt on tri alphabétiquement
            if (vat1 == 0 && vat2 == 0)
            {
                // When neither row is client or export, rows are ordered by their nature string
                // through StringHelperGc.CompareNullable; if both rows are client or export they
                // compare as 0, and if only one is, the group keys decide, so that row sorts last,
                // e.g. 0.CompareTo(1) = -1 when element2 is the export row.
                return StringHelperGc.CompareNullable(element1.NatureMvt, element2.NatureMvt);
            }

            //Sinon
            return vat1.CompareTo(vat2);
        }
        #endregion
    }
}
