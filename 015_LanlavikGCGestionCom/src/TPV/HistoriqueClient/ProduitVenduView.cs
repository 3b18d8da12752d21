/*
 * Formats one sold-product row for display. On initialization, each row view loads the current
 * currency and the quantity settings through the common data provider. The string properties then
 * format the row's nullable revenue, average and quantity values with those settings. A missing
 * value shows as the empty text that Nullable ToString gives for null.
 */
namespace Lanlavik.GC.GestionCom.TPV.HistoriqueClient
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Windows.Data;
    using System.Globalization;

    public partial class ProduitVenduView : EntityViewBase<ProduitVendu>
    {
        static ProduitVenduView()
        {
            ProduitVenduViewInstance.Initialized += (sender, e) => e.EntityView.ProduitVenduViewInstance_Initialized(sender, e);
        }

        /// <summary>
        /// Runs per row view, so a list of N products makes N currency lookups and N quantity
        /// lookups. Each BusinessResult goes to ThrowBusinessResult right after its call.
        /// </summary>
        private void ProduitVenduViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<ProduitVendu, ProduitVenduView> e)
        {
            BusinessResult bs;
            this.DeviseCourrante = this.CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out bs);
            e.EntityView.ThrowBusinessResult(bs);

            BusinessResult bs2;
            this.ParamQuantite = this.CommonDataProvider.ParamQuantiteUIService.DonnerElement(out bs2);
            e.EntityView.ThrowBusinessResult(bs2);
        }

        private Devise _deviseCourrante;
        /// <summary>
        /// Devise courante client
        /// </summary>
        public Devise DeviseCourrante
        {
            get
            {
                return this._deviseCourrante;
            }
            set
            {
                this._deviseCourrante = value;
            }
        }

        private ParamQuantite _paramQuantite;
        /// <summary>
        /// Parametre de quantite du client
        /// </summary>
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
        /// Looked up from the module on every read. Both service calls in initialization go through
        /// it.
        /// </summary>
        public CommonDataProvider CommonDataProvider { get { return (CommonDataProvider)this.Module.InstanceFor(CommonDataProvider.DefaultDescription); } }
        

        /// <summary>
        /// Monetary text of the pre-tax average. GetValue is called again for each use instead of
        /// being kept in a local. The cast to double changes nothing, since the stored value is
        /// already a double.
        /// </summary>
        [DependOn("Moyenne")]
        public string MoyenneAvecMonnaie
        {
            get
            {
                // When HasValue is false, ToString on the empty Nullable returns an empty string,
                // which matches the empty result of the period totals.
                if (this.GetValue(MoyenneProperty).HasValue)
                    return ((double)this.GetValue(MoyenneProperty).Value).ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourrante, true), CultureInfo.CurrentUICulture);
                else
                    return this.GetValue(MoyenneProperty).ToString();
            }
        }

        /// <summary>
        /// Same pattern as MoyenneAvecMonnaie, for the after-tax average.
        /// </summary>
        [DependOn("MoyenneTtc")]
        public string MoyenneTtcAvecMonnaie
        {
            get
            {
                if (this.GetValue(MoyenneTtcProperty).HasValue)
                    return ((double)this.GetValue(MoyenneTtcProperty).Value).ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourrante, true), CultureInfo.CurrentUICulture);
                else
                    return this.GetValue(MoyenneTtcProperty).ToString();
            }
        }

        /// <summary>
        /// Same pattern, for the row's pre-tax revenue.
        /// </summary>
        [DependOn("CaHt")]
        public string CaHtAvecMonnaie
        {
            get
            {
                if (this.GetValue(CaHtProperty).HasValue)
                    return ((double)this.GetValue(CaHtProperty).Value).ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourrante, true), CultureInfo.CurrentUICulture);
                else
                    return this.GetValue(CaHtProperty).ToString();
            }
        }

        /// <summary>
        /// Same pattern, for the row's after-tax revenue.
        /// </summary>
        [DependOn("CaTtc")]
        public string CaTtcAvecMonnaie
        {
            get
            {
                if (this.GetValue(CaTtcProperty).HasValue)
                    return ((double)this.GetValue(CaTtcProperty).Value).ToString(StringFormatHelperGC.FormatTextMonetaire(this.DeviseCourrante, true), CultureInfo.CurrentUICulture);
                else
                    return this.GetValue(CaTtcProperty).ToString();
            }
        }

        /// <summary>
        /// The quantity is an int? and is formatted with the Quantite1 format from ParamQuantite,
        /// so initialization must have loaded the settings before this is read.
        /// </summary>
        [DependOn("QuantiteUnitaire")]
        public string QuantiteUnitaireFormate
        {
            get
            {
                if (this.GetValue(QuantiteUnitaireProperty).HasValue)
                    return this.GetValue(QuantiteUnitaireProperty).Value.ToString(StringFormatHelperGC.FormatTextQuantite(ParamQuantite.Quantite1, true), CultureInfo.CurrentUICulture);
                else
                    return this.GetValue(QuantiteUnitaireProperty).ToString();
            }
        }
    }
}
