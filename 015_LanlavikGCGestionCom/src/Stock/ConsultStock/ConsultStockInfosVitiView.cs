using System.CodeDom.Compiler;
using System;
using System.Globalization;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.ConsultStock
{
    public class ConsultStockInfosVitiView : EntityViewBase<ConsultStockInfosViti>
    {
		#region GENERATED! (Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator, 10.66.26.0)

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ConsultStockInfosViti, ConsultStockInfosVitiView> ConsultStockInfosVitiViewInstance =
            new EntityInstanceProperty<ConsultStockInfosViti, ConsultStockInfosVitiView>();

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> QteNonCapsuleProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("QteNonCapsule");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> QteCRDProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("QteCRD");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> QteNeutreProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("QteNeutre");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolVracProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolVrac");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolNonCapsuleProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolNonCapsule");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolCRDProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolCRD");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolNeutreProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolNeutre");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> QteAcquitteProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("QteAcquitte");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> QteSuspenduProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("QteSuspendu");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolAcquitteProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolAcquitte");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<double>> VolSuspenduProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<double>>("VolSuspendu");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<bool>> PossedeVracAcquitteProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<bool>>("PossedeVracAcquitte");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView,
            Nullable<bool>> PossedeVracSuspenduProperty =
                new EntityValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, Nullable<bool>>("PossedeVracSuspendu");

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QteNonCapsule
        {
            get { return GetValue<Nullable<double>>(QteNonCapsuleProperty); }
            set { SetValue<Nullable<double>>(QteNonCapsuleProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QteCRD
        {
            get { return GetValue<Nullable<double>>(QteCRDProperty); }
            set { SetValue<Nullable<double>>(QteCRDProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QteNeutre
        {
            get { return GetValue<Nullable<double>>(QteNeutreProperty); }
            set { SetValue<Nullable<double>>(QteNeutreProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolVrac
        {
            get { return GetValue<Nullable<double>>(VolVracProperty); }
            set { SetValue<Nullable<double>>(VolVracProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolNonCapsule
        {
            get { return GetValue<Nullable<double>>(VolNonCapsuleProperty); }
            set { SetValue<Nullable<double>>(VolNonCapsuleProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolCRD
        {
            get { return GetValue<Nullable<double>>(VolCRDProperty); }
            set { SetValue<Nullable<double>>(VolCRDProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolNeutre
        {
            get { return GetValue<Nullable<double>>(VolNeutreProperty); }
            set { SetValue<Nullable<double>>(VolNeutreProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QteAcquitte
        {
            get { return GetValue<Nullable<double>>(QteAcquitteProperty); }
            set { SetValue<Nullable<double>>(QteAcquitteProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> QteSuspendu
        {
            get { return GetValue<Nullable<double>>(QteSuspenduProperty); }
            set { SetValue<Nullable<double>>(QteSuspenduProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolAcquitte
        {
            get { return GetValue<Nullable<double>>(VolAcquitteProperty); }
            set { SetValue<Nullable<double>>(VolAcquitteProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> VolSuspendu
        {
            get { return GetValue<Nullable<double>>(VolSuspenduProperty); }
            set { SetValue<Nullable<double>>(VolSuspenduProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> PossedeVracAcquitte
        {
            get { return GetValue<Nullable<bool>>(PossedeVracAcquitteProperty); }
            set { SetValue<Nullable<bool>>(PossedeVracAcquitteProperty, value); }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> PossedeVracSuspendu
        {
            get { return GetValue<Nullable<bool>>(PossedeVracSuspenduProperty); }
            set { SetValue<Nullable<bool>>(PossedeVracSuspenduProperty, value); }
        }
        #endregion

        public ConsultStockInfosVitiView()
        {
        }
        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteCRDLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteCRDLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteNeutreLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteNeutreLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteNonCapsuleLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteNonCapsuleLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteVracLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteVracLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteStockLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteStockLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteStockDetentionLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteStockDetentionLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteAcquitteLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteAcquitteLib");

        public static readonly ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string> QteSuspenduLibProperty =
            new ViewValueProperty<ConsultStockInfosViti, ConsultStockInfosVitiView, string>("QteSuspenduLib");

        public string QteCRDLib
        {
            get { return this.GetValue(QteCRDLibProperty); }
            set { this.SetValue(QteCRDLibProperty, value); }
        }

        public string QteNeutreLib
        {
            get { return this.GetValue(QteNeutreLibProperty); }
            set { this.SetValue(QteNeutreLibProperty, value); }
        }
        public string QteNonCapsuleLib
        {
            get { return this.GetValue(QteNonCapsuleLibProperty); }
            set { this.SetValue(QteNonCapsuleLibProperty, value); }
        }
        public string QteVracLib
        {
            get { return this.GetValue(QteVracLibProperty); }
            set { this.SetValue(QteVracLibProperty, value); }
        }

        public string QteStockLib
        {
            get { return this.GetValue(QteStockLibProperty); }
            set { this.SetValue(QteStockLibProperty, value); }
        }

        public string QteStockDetentionLib
        {
            get { return this.GetValue(QteStockDetentionLibProperty); }
            set { this.SetValue(QteStockDetentionLibProperty, value); }
        }


        public string QteAcquitteLib
        {
            get { return this.GetValue(QteAcquitteLibProperty); }
            set { this.SetValue(QteAcquitteLibProperty, value); }
        }

        public string QteSuspenduLib
        {
            get { return this.GetValue(QteSuspenduLibProperty); }
            set { this.SetValue(QteSuspenduLibProperty, value); }
        }

        [DependOn("VolCRD"), DependOn("VolNeutre"), DependOn("VolNonCapsule"), DependOn("VolVrac")]
        public Brush CouleurQte
        {
            get
            {
                var somme = this.VolVrac + this.VolNonCapsule + this.VolNeutre + this.VolCRD;

                return (somme < 0 ? Brushes.Red : Brushes.Black);
            }
        }

        [DependOn("QteCRD")]
        public Brush CouleurQteCRD
        {
            get
            {
                return RenvoyerCouleur(this.QteCRD);
            }
        }

        [DependOn("QteNeutre")]
        public Brush CouleurQteNeutre
        {
            get
            {
                return RenvoyerCouleur(this.QteNeutre);
            }
        }

        [DependOn("QteNonCapsule")]
        public Brush CouleurQteNonCapsule
        {
            get
            {
                return RenvoyerCouleur(this.QteNonCapsule);
            }
        }

        [DependOn("VolVrac")]
        public Brush CouleurQteVrac
        {
            get
            {
                return RenvoyerCouleur(this.VolVrac);
            }
        }

        [DependOn("QteAcquitte"), DependOn("QteSuspendu")]
        public Brush CouleurQteDetention
        {
            get
            {
                var somme = this.QteAcquitte + this.QteSuspendu;

                return (somme < 0 ? Brushes.Red : Brushes.Black);
            }
        }

        [DependOn("QteAcquitte")]
        public Brush CouleurQteAcquitte
        {
            get
            {
                return RenvoyerCouleur(this.QteAcquitte);
            }
        }

        [DependOn("QteSuspendu")]
        public Brush CouleurQteSuspendu
        {
            get
            {
                return RenvoyerCouleur(this.QteSuspendu);
            }
        }

        public int NbChiffresApresVirgule { get; set; }

        public static string RenvoyerQuantiteVolumeAAfficher(double qte, double volume, int nbChiffres)
        {
            if (volume != 0)
            {
                return string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteLitre"), StringFormatHelperGC.FormatNombreDecimal(volume, nbChiffres, CultureInfo.CurrentUICulture));
            }
            else if (qte != 0)
            {
                return string.Format(CultureInfo.CurrentUICulture, ApplicationResources.Instance.GetString("GestionCom.Stock.ConsultStockForm.QuantiteCol"), StringFormatHelperGC.FormatNombreDecimal(qte, nbChiffres, CultureInfo.CurrentUICulture));
            }

            return string.Empty;
        }

        private static Brush RenvoyerCouleur(double? qteVol)
        {
            return ((qteVol != null && qteVol < 0) ? Brushes.Red : Brushes.Black);
        }
    }
}
