/*
 * Adds computed display and editability properties to the VAT parameter view. Each of Taux and the
 * three RightType properties calls DonnerTVATAux, and LibelleTVA calls DonnerTVA; both of those
 * first build search criteria through DeterminerCriteresListeTva. DeterminerCriteresListeTva
 * resolves the billing company from SocieteId, then that company's accounting year from its
 * Dossier code. When SocieteId is empty or a lookup fails, the criteria are null, and every
 * property falls back to an empty string or ReadOnly. Nothing is cached, so each getter call
 * repeats the service lookups.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Data;
    using System.Collections;
    using System.ComponentModel;
    using Lanlavik.Windows.Data;
    using static Lanlavik.Windows.Controls.Lookup;
    using Lanlavik.Data;
    using Lanlavik.Windows.Lookup;
    using Lanlavik.Exceptions;
    using Lanlavik.Windows;
    using Lanlavik.ComponentModel;
    using static Lanlavik.ApplicationResources;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Threading;
    using Lanlavik.Windows.Wizard;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Rights;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.GestionCom.Compta;

    public partial class ParamDocItalieTVAView : EntityViewBase<ParamDocItalieTVA>
    {
        public string Taux
        {
            get
            {
                // Stays empty when no rate is found, so the column shows nothing rather than a
                // placeholder.
                string taux = string.Empty;

                ValeurTauxTVA valeurTauxTva = this.DonnerTVATAux();

                if (valeurTauxTva != null && valeurTauxTva.Taux.HasValue)
                {
                    // The rate is formatted with two decimals in the current culture and inserted
                    // into the localized percentage pattern.
                    taux = string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.TVAPourcent"), Lanlavik.GC.Common.StringFormatHelperGC.FormatNombreDecimalAvecZeroNonSignificatif(valeurTauxTva.Taux.Value, 2, CultureInfo.CurrentCulture));
                }

                return taux;
            }
        }

        public string LibelleTVA
        {
            get
            {
                string libelle = string.Empty;

                Lanlavik.GC.GestionCom.Compta.TaxeValeurAjoutee tva = this.DonnerTVA();

                if (tva != null && tva.Identification != null)
                {
                    libelle = tva.Identification.Libelle;
                }

                return libelle;
            }
        }

        public RightType NatureRygthtType
        {
            get
            {
                // Defaults to ReadOnly so the field is locked while no company or rate can be
                // resolved.
                RightType returnValue = RightType.ReadOnly;

                ValeurTauxTVA valeurTauxTva = this.DonnerTVATAux();

                if (valeurTauxTva != null && valeurTauxTva.Taux.HasValue)
                {
                    // The helper takes a read-only flag, so the rule's answer is negated: the
                    // field becomes editable only when the rule says a nature must be asked for
                    // this rate.
                    returnValue = RightTypeHelper.ReadOnlyToRightType(!ParamsDocItalieRules.EstDemandeNatureTVA(valeurTauxTva.Taux.Value));
                }

                return returnValue;
            }
        }

        public RightType RefNormeRygthtType
        {
            get
            {
                RightType returnValue = RightType.ReadOnly;

                ValeurTauxTVA valeurTauxTva = this.DonnerTVATAux();

                if (valeurTauxTva != null && valeurTauxTva.Taux.HasValue)
                {
                    // Same pattern as NatureRygthtType, driven by the rule on whether a reference
                    // norm is asked for the rate.
                    returnValue = RightTypeHelper.ReadOnlyToRightType(!ParamsDocItalieRules.EstDemandeNormeReferenceTVA(valeurTauxTva.Taux.Value));
                }

                return returnValue;
            }
        }

        public RightType TypeEligibiliteTVARightType
        {
            get
            {
                RightType returnValue = RightType.ReadOnly;

                ValeurTauxTVA valeurTauxTva = this.DonnerTVATAux();

                if (valeurTauxTva != null && valeurTauxTva.Taux.HasValue)
                {
                    // Same pattern, driven by the rule on whether an eligibility type is asked for
                    // the rate.
                    returnValue = RightTypeHelper.ReadOnlyToRightType(!ParamsDocItalieRules.EstDemandeTypeEligibiliteTVA(valeurTauxTva.Taux.Value));
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Donner un tagva.
        /// </summary>
        /// <returns>Retourne une entité tva</returns>
        private TaxeValeurAjoutee DonnerTVA()
        {
            TaxeValeurAjoutee tva = null;

            CriteresListeTva criteres = this.DeterminerCriteresListeTva();

            if (criteres != null)
            {
                // Looks up the VAT entity by CodeTVA within the company and accounting-year
                // criteria.
                BusinessResult<TaxeValeurAjoutee> businessResult = this.Module.InstanceFor<TvaBusinessDataProvider>().LireTva(this.CodeTVA, criteres);

                // The value is kept only when the check passes and is not null; otherwise the
                // method returns null.
                if (this.CheckBusinessResult(businessResult) && businessResult.Value != null)
                {
                    tva = businessResult.Value;
                }
            }

            return tva;
        }

        /// <summary>
        /// Donner un tagvatauxview
        /// </summary>
        /// <returns>Retourne une entité tvataux</returns>
        private ValeurTauxTVA DonnerTVATAux()
        {
            ValeurTauxTVA val = null;

            CriteresListeTva criteres = this.DeterminerCriteresListeTva();

            if (criteres != null)
            {
                // LireTauxTva returns a sequence of rates for the code under the same criteria.
                BusinessResult<IEnumerable<ValeurTauxTVA>> businessResult = this.Module.InstanceFor<TvaBusinessDataProvider>().LireTauxTva(this.CodeTVA, criteres);

                if (this.CheckBusinessResult(businessResult) && businessResult.Value != null)
                {
                    // Only the first rate is used; an empty sequence yields null, which the
                    // callers treat as no rate.
                    val = businessResult.Value.FirstOrDefault();
                }
            }

            return val;
        }

        /// <summary>
        /// Déterminer les critères liste tva
        /// </summary>
        /// <returns>retourne les critères liste tva</returns>
        private CriteresListeTva DeterminerCriteresListeTva()
        {
            // Starts with no Value, so null is returned when SocieteId is empty or any lookup
            // below fails.
            BusinessResult<CriteresListeTva> veBusinessResult = new BusinessResult<CriteresListeTva>();

            if (!this.SocieteId.IsNullOrEmpty())
            {
                BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> entrepriseFacturanteBusinessResult = this.Module.InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>().DonnerElement(this.SocieteId);

                // Merging makes the company lookup's failure the accumulated result, and the
                // IsSuccess test then stops the chain before the accounting-year lookup.
                veBusinessResult.Merge(entrepriseFacturanteBusinessResult);

                if (veBusinessResult.IsSuccess)
                {
                    // The accounting year is looked up from the Dossier code of the resolved
                    // company.
                    BusinessResult<Lanlavik.GC.Common.ExoComptaSocie> exoComptaSocieBusinessResult = this.Module.InstanceFor<Lanlavik.GC.Common.ExoComptaSocieUIService>().DonnerExercice(entrepriseFacturanteBusinessResult.Value.Dossier.Code);

                    veBusinessResult.Merge(exoComptaSocieBusinessResult);

                    if (veBusinessResult.IsSuccess)
                    {
                        // Criteria carry no reference date, exclude the standard VAT, and search
                        // by grouping.
                        veBusinessResult.Value = new CriteresListeTva()
                        {
                            DateReference = null,
                            TVAEtalon = false,
                            Exercice = exoComptaSocieBusinessResult.Value,
                            Societe = entrepriseFacturanteBusinessResult.Value,
                            TypeTva = TypeTVA.ParRegroupement
                        };
                    }
                }

                // Runs only when SocieteId is set, so the check covers the accumulated outcome of
                // both lookups.
                this.CheckBusinessResult(veBusinessResult);
            }

            return veBusinessResult.Value;
        }
    }
}
