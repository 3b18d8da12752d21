using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.Common.Windows;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client.Internal;
using Lanlavik.Windows.Data.Rules;
using Lanlavik.GC.GestionCom.PostTraitements.Internal;
using Lanlavik.CFGIP.General;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentantsFiscaux;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Rules;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole
{
    /// <summary>
    /// Vue de l'entité Taxe Gazole par UI
    /// </summary>
    public class TaxeGazoleUIView : EntityViewBase<TaxeGazoleUI>
    {
        #region Propriétés

        /// <summary>
        /// Accesseur d'instance de l'entité Taxe Gazole par UI.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TaxeGazoleUI, TaxeGazoleUIView> TaxeGazoleUIViewInstance = new EntityInstanceProperty<TaxeGazoleUI, TaxeGazoleUIView>();

        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole par UI.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazoleUI, TaxeGazoleUIView, System.Nullable<System.DateTime>> AnneeCouranteProperty = new EntityValueProperty<TaxeGazoleUI, TaxeGazoleUIView, System.Nullable<System.DateTime>>("AnneeCourante");
        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole par UI.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeGazoleUI, TaxeGazoleUIView, System.Guid> TransporteurIdProperty = new EntityValueProperty<TaxeGazoleUI, TaxeGazoleUIView, System.Guid>("TransporteurId");
        /// <summary>
        /// Accesseur de donnée de l'entité Taxe Gazole par UI.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<TaxeGazoleUI, TaxeGazoleUIView, TaxeGazole, TaxeGazoleView> ListeTaxeGazoleProperty = new EntityListProperty<TaxeGazoleUI, TaxeGazoleUIView, TaxeGazole, TaxeGazoleView>("ListeTaxeGazole");

        #endregion Propriétés

        #region Accesseurs
        [DependOn("AnneeCourante")]
        public string LibelleAnneeCourante
        {
            get
            {
                if (this.AnneeCourante.HasValue)
                {
                    return this.AnneeCourante.Value.Year.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    return "";
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<DateTime> AnneeCourante
        {
            get
            {
                return this.GetValue(AnneeCouranteProperty);
            }
            set
            {
                this.SetValue(AnneeCouranteProperty, value);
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

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<TaxeGazoleView> ListeTaxeGazole
        {
            get
            {
                return this.GetValue(ListeTaxeGazoleProperty);
            }
        }
        #endregion Accesseurs

        #region Constructeurs
        /// <summary>
        /// Constructeur statique
        /// </summary>
        static TaxeGazoleUIView()
        {
            AnneeCouranteProperty.IsNullable = false;
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public TaxeGazoleUIView()
        {
            AnneeCouranteProperty.Changed += this.AnneeCouranteProperty_Changed;
        }
        #endregion Constructeurs

        #region Handlers

        /// <summary>
        /// Déclenché au changement de la propriété AnneeCourante de l'entité.
        /// </summary>
        /// <param name="sender">Object à l'origne de l'evenement.</param>
        /// <param name="e">Classe contenant toutes les données relatives à l'événement.</param>
        private void AnneeCouranteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TaxeGazoleUI, TaxeGazoleUIView, DateTime?> e)
        {
            BusinessResult result = null;
            this.ListeTaxeGazole.Refresh();

            if (this.ListeTaxeGazole.FilteredCount == 0)
            {
                // Récupérer la liste des taxes déjà existante en base
                List<TaxeGazole> listeTaxesExistantes = this.UpdatingEntity.ListeTaxeGazole;

                // Récupérer la liste des taxes de l'année
                List<TaxeGazole> listeTaxesBDD = null;
                // Si l'année courante est remplie
                if (this.AnneeCourante.HasValue)
                {
                    listeTaxesBDD = ServiceProviderHelper<ITaxeGazoleService>.Instance.ChargerListeTaxeGazole(this.TransporteurId, this.AnneeCourante.Value, out result);
                }

                // Si aucune erreur
                if (result.IsSuccess)
                {
                    // Ajouter les mois manquant dans la liste
                    List<TaxeGazole> listeTaxesAjoutees = TaxeGazoleRules.CompleterListeMois(listeTaxesExistantes, listeTaxesBDD, this.AnneeCourante.Value, this.TransporteurId);

                    // S'il y des taxes à ajouter
                    if (listeTaxesAjoutees.Count > 0)
                    {
                        // On les ajoute à la liste existante
                        this.ListeTaxeGazole.AddRangeEntity(listeTaxesAjoutees);
                    }
                }
                this.ThrowBusinessResult(result);

                this.ListeTaxeGazole.MoveCurrentToFirst();
            }

            this.ListeTaxeGazole.SortDescriptions.Add(new SortDescription
            {
                PropertyName = "DateDebut",
                Direction = ListSortDirection.Ascending
            });
        }
        #endregion Handlers
    }
}
