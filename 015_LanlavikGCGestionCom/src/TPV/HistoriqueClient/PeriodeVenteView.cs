/*
 * Builds the display values for one sales period. When a view instance is initialized, it sets up
 * sums over the period's sold products and loads the current currency and quantity settings. The
 * string getters read those sums from the product list's DataTotal and format them. They return an
 * empty string when there is no total. The two averages divide a revenue sum by the quantity sum.
 */
namespace Lanlavik.GC.GestionCom.TPV.HistoriqueClient
{
    using Lanlavik.Data;
    using Lanlavik.Data.Totalization;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows.Data;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public partial class PeriodeVenteView : EntityViewBase<PeriodeVente>
    {
        static PeriodeVenteView()
        {
            // The handler is attached once, for every view, so totals, currency and quantity format
            // are ready before any total property is read.
            PeriodeVenteViewInstance.Initialized += (sender, e) => e.EntityView.PeriodeVenteViewInstance_Initialized(sender, e);
        }

        /// <summary>
        /// Runs once per view instance. The DataTotal is built from the entity's own product list,
        /// not from the view list. Each service call returns its status in a BusinessResult, which
        /// is passed to ThrowBusinessResult right after that call.
        /// </summary>
        private void PeriodeVenteViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<PeriodeVente, PeriodeVenteView> e)
        {
            AjouterDataTotal(e.EntityView.ProduitsVendus.DataTotal, e.EntityView.Entity.ProduitsVendus);
            BusinessResult bs;
            // The currency is kept on the view, and every monetary total getter reads it to choose
            // its format.
            this.DeviseCourante = this.CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out bs);
            e.EntityView.ThrowBusinessResult(bs);

            BusinessResult bs2;
            // Quantite1 from these settings sets the format of QuantiteUnitaireTotal.
            this.ParamQuantite = this.CommonDataProvider.ParamQuantiteUIService.DonnerElement(out bs2);
            e.EntityView.ThrowBusinessResult(bs2);
        }

        /// <summary>
        /// Resets the DataTotal, registers sums for quantity, pre-tax and after-tax revenue, then
        /// computes them from the given list. Clear runs first, so the DataTotal holds only these
        /// three sums whatever it held before. The sum names are the same strings the getters pass
        /// to GetTotal, so both must change together.
        /// </summary>
        internal static void AjouterDataTotal(DataTotal dt, List<ProduitVendu> lstProduitsVendus)
        {
            dt.Clear();
            dt.AddSum("QuantiteUnitaire");
            dt.AddSum("CaHt");
            dt.AddSum("CaTtc");

            dt.InitTotals(lstProduitsVendus);
        }

        private Devise _deviseCourante;
        public Devise DeviseCourante
        {
            get
            {
                return this._deviseCourante;
            }
            set
            {
                this._deviseCourante = value;
            }
        }

        private ParamQuantite _paramQuantite;
        public ParamQuantite ParamQuantite
        {
            get
            {
                return this._paramQuantite;
            }
            set
            {
                this._paramQuantite = value;
            }
        }

        /// <summary>
        /// Resolved from the module on every read, with no caching in this class.
        /// </summary>
        public CommonDataProvider CommonDataProvider { get { return (CommonDataProvider)this.Module.InstanceFor(CommonDataProvider.DefaultDescription); } }

        /// <summary>
        /// Formats the pre-tax revenue sum as money. It gives an empty string when the list has no
        /// DataTotal or the sum is null.
        /// </summary>
        [DependOn("ProduitsVendus.DataTotal.CaHt")]
        public string CaHtTotal
        {
            get
            {
                if (this.ProduitsVendus.HasDataTotal)
                {
                    Nullable<decimal> total = this.ProduitsVendus.DataTotal.GetTotal("CaHt");
                    if (total.HasValue)
                        return total.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourante, true), CultureInfo.CurrentUICulture);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same as CaHtTotal, for the after-tax revenue sum.
        /// </summary>
        [DependOn("ProduitsVendus.DataTotal.CaTtc")]
        public string CaTtcTotal
        {
            get
            {
                if (this.ProduitsVendus.HasDataTotal)
                {
                    Nullable<decimal> total = this.ProduitsVendus.DataTotal.GetTotal("CaTtc");
                    if (total.HasValue)
                        return total.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourante, true), CultureInfo.CurrentUICulture);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Average pre-tax price per unit; both DependOn paths name sums this getter reads.
        /// </summary>
        [DependOn("ProduitsVendus.DataTotal.CaHt")]
        [DependOn("ProduitsVendus.DataTotal.QuantiteUnitaire")]
        public string MoyenneTotal
        {
            get
            {
                if (this.ProduitsVendus.HasDataTotal)
                {
                    // Nullable division: if either total is null the result is null and an empty
                    // string is shown. A zero quantity total also shows an empty string.
                    // Example: CaHt 150 over 12 units gives 12.5.
                    Nullable<decimal> quantite = this.ProduitsVendus.DataTotal.GetTotal("QuantiteUnitaire");
                    // The zero check is needed because decimal division by zero throws
                    // DivideByZeroException. A null quantity compares unequal to 0m, so it reaches
                    // the division, which then yields null.
                    Nullable<decimal> total
                        = quantite == 0m ? (Nullable<decimal>)null : this.ProduitsVendus.DataTotal.GetTotal("CaHt") / quantite;

                    if (total.HasValue)
                        return total.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(DeviseCourante, true), CultureInfo.CurrentUICulture);
                }

                return string.Empty;
            }
        }

        [DependOn("ProduitsVendus.DataTotal.CaTtc")]
        [DependOn("ProduitsVendus.DataTotal.QuantiteUnitaire")]
        public string MoyenneTtcTotal
        {
            get
            {
                if (this.ProduitsVendus.HasDataTotal)
                {
                    Nullable<decimal> quantite = this.ProduitsVendus.DataTotal.GetTotal("QuantiteUnitaire");
                    // Same rule as MoyenneTotal with the after-tax sum: CaTtc 180 over 12 units
                    // gives 15, and a quantity total of 0 gives an empty string.
                    Nullable<decimal> total
                        = quantite == 0m ? (Nullable<decimal>)null : this.ProduitsVendus.DataTotal.GetTotal("CaTtc") / quantite;

                    if (total.HasValue)
                        return total.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(DeviseCourante, true), CultureInfo.CurrentUICulture);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Total quantity, formatted with the quantity setting rather than the currency, so
        /// ParamQuantite must already be loaded.
        /// </summary>
        [DependOn("ProduitsVendus.DataTotal.QuantiteUnitaire")]
        public string QuantiteUnitaireTotal
        {
            get
            {
                if (this.ProduitsVendus.HasDataTotal)
                {
                    Nullable<decimal> total = this.ProduitsVendus.DataTotal.GetTotal("QuantiteUnitaire");
                    if (total.HasValue)
                    {
                        return total.Value.ToString(StringFormatHelperGC.FormatTextQuantite(ParamQuantite.Quantite1, true), CultureInfo.CurrentUICulture);
                    }
                }
                return string.Empty;
            }
        }
    }
}
