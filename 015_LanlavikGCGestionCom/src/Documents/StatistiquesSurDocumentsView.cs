using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <inheritdoc/>
    /// <summary>
    /// Classe de vue des entités <see cref="T:StatistiquesSurDocuments"/>.
    /// </summary>
    public class StatistiquesSurDocumentsView<T> : EntityViewBase<T>
        where T : StatistiquesSurDocuments
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<T, StatistiquesSurDocumentsView<T>>
                               StatistiquesSurDocumentsViewInstance = new EntityInstanceProperty<T, StatistiquesSurDocumentsView<T>>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               MontantHTProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("MontantHT");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantHT
        {
            get { return this.GetValue<decimal?>(MontantHTProperty); }
            set { this.SetValue<decimal?>(MontantHTProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               MontantMargeProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("MontantMarge");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantMarge
        {
            get { return this.GetValue<decimal?>(MontantMargeProperty); }
            set { this.SetValue<decimal?>(MontantMargeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               MontantTTCProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("MontantTTC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantTTC
        {
            get { return this.GetValue<decimal?>(MontantTTCProperty); }
            set { this.SetValue<decimal?>(MontantTTCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>
                               NombreArticlesProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>("NombreArticles");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NombreArticles
        {
            get { return this.GetValue<int?>(NombreArticlesProperty); }
            set { this.SetValue<int?>(NombreArticlesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>
                               NombreClientsProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>("NombreClients");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NombreClients
        {
            get { return this.GetValue<int?>(NombreClientsProperty); }
            set { this.SetValue<int?>(NombreClientsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>
                               NombreColisProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>("NombreColis");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NombreColis
        {
            get { return this.GetValue<int?>(NombreColisProperty); }
            set { this.SetValue<int?>(NombreColisProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>
                               NombreDocumentsProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, int?>("NombreDocuments");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NombreDocuments
        {
            get { return this.GetValue<int?>(NombreDocumentsProperty); }
            set { this.SetValue<int?>(NombreDocumentsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               PoidsBrutProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("PoidsBrut");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? PoidsBrut
        {
            get { return this.GetValue<decimal?>(PoidsBrutProperty); }
            set { this.SetValue<decimal?>(PoidsBrutProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               PoidsNetProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("PoidsNet");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? PoidsNet
        {
            get { return this.GetValue<decimal?>(PoidsNetProperty); }
            set { this.SetValue<decimal?>(PoidsNetProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               QuantiteProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("Quantite");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Quantite
        {
            get { return this.GetValue<decimal?>(QuantiteProperty); }
            set { this.SetValue<decimal?>(QuantiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               Quantite2Property = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("Quantite2");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Quantite2
        {
            get { return this.GetValue<decimal?>(Quantite2Property); }
            set { this.SetValue<decimal?>(Quantite2Property, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               QuantiteUnitaireProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("QuantiteUnitaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? QuantiteUnitaire
        {
            get { return this.GetValue<decimal?>(QuantiteUnitaireProperty); }
            set { this.SetValue<decimal?>(QuantiteUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>
                               VolumeProperty = new EntityValueProperty<T, StatistiquesSurDocumentsView<T>, decimal?>("Volume");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Volume
        {
            get { return this.GetValue<decimal?>(VolumeProperty); }
            set { this.SetValue<decimal?>(VolumeProperty, value); }
        }

        /// <summary>
        /// Calcul du panier moyen
        /// </summary>
        public double PanierMoyen
        {
            get { return StatistiquesSurDocumentsRules.PanierMoyen(this.Entity); }
        }

        /// <summary>
        /// Calcul de l'équivalent 75
        /// </summary>
        public decimal Equivalent75
        {
            get { return StatistiquesSurDocumentsRules.CalculEquivalent75(this.Entity); }
        }
    }
}
