using System;
using System.Globalization;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Data;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole
{
    /// <summary>
    /// Vue de l'entité Taxe Gazole
    /// </summary>
    public class TaxeGazoleView : EntityViewBase<TaxeGazole>
    {
        #region Propriétés

        /// <summary>
        /// Accesseur d'instance de l'entité Taxe Gazole.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TaxeGazole, TaxeGazoleView> TaxeGazoleViewInstance = new EntityInstanceProperty<TaxeGazole, TaxeGazoleView>();

        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Guid> IdProperty = new EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Guid>("Id");
        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Nullable<System.DateTime>> DateDebutProperty = new EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Nullable<System.DateTime>>("DateDebut");
        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Nullable<System.Double>> TauxProperty = new EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Nullable<System.Double>>("Taux");
        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Guid> TransporteurIdProperty = new EntityValueProperty<TaxeGazole, TaxeGazoleView, System.Guid>("TransporteurId");

        #endregion Propriétés

        #region Accesseurs

        [DependOn("DateDebut")]
        public string LibelleMois
        {
            get
            {
                if (this.DateDebut.HasValue)
                {
                    switch (this.DateDebut.Value.Month)
                    {
                        case 1:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Janvier", CultureInfo.CurrentUICulture);

                        case 2:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Fevrier", CultureInfo.CurrentUICulture);

                        case 3:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Mars", CultureInfo.CurrentUICulture);

                        case 4:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Avril", CultureInfo.CurrentUICulture);

                        case 5:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Mai", CultureInfo.CurrentUICulture);

                        case 6:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Juin", CultureInfo.CurrentUICulture);

                        case 7:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Juillet", CultureInfo.CurrentUICulture);

                        case 8:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Aout", CultureInfo.CurrentUICulture);

                        case 9:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Septembre", CultureInfo.CurrentUICulture);

                        case 10:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Octobre", CultureInfo.CurrentUICulture);

                        case 11:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Novembre", CultureInfo.CurrentUICulture);

                        case 12:
                            return ApplicationResources.Instance.GetStringByLanguage("Common.Commun.Decembre", CultureInfo.CurrentUICulture);
                    }

                    return "";
                }

                return "";
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<DateTime> DateDebut
        {
            get
            {
                return this.GetValue(DateDebutProperty);
            }
            set
            {
                this.SetValue(DateDebutProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Taux
        {
            get
            {
                return this.GetValue(TauxProperty);
            }
            set
            {
                this.SetValue(TauxProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TransporteurId
        {
            get
            {
                return this.GetValue(TransporteurIdProperty);
            }
            set
            {
                this.SetValue(TransporteurIdProperty, value);
            }
        }

        #endregion Accesseurs

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public TaxeGazoleView()
        {
            TauxProperty.Changing += this.TauxProperty_Changing;
        }
        #endregion Constructeurs

        #region Handlers
        /// <summary>
        /// Déclenché au changement de la propriété Taux de l'entité.
        /// </summary>
        /// <param name="sender">Object à l'origne de l'evenement.</param>
        /// <param name="e">Classe contenant toutes les données relatives à l'événement.</param>
        private void TauxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TaxeGazole, TaxeGazoleView, double?> e)
        {
            if (e.ProposedValue < -100 || e.ProposedValue > 100)
            {
                e.BusinessResult.AddError(() => this.Taux, BusinessErrorKindsGestionCom.Transporteur.TauxIncorrect, BusinessErrorResGestionCom.Transporteur.TauxIncorrect);
            }
        }
        #endregion Handlers
    }
}
