using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Provides a strongly typed view class for the entity class <see cref="ProduitTarif" />.
    /// </summary>
    public class ProduitTarifView : Lanlavik.Windows.Data.EntityViewBase<ProduitTarif>
    {
        /// <summary>
        /// Defines the circular reference property descriptor between the view class <see cref="ProduitTarifView"/> and the entity class <see cref="ProduitTarif"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitTarif, ProduitTarifView> ProduitTarifViewInstance = new EntityInstanceProperty<ProduitTarif, ProduitTarifView>();

        /// <summary>
        /// Gets or sets the value of the property "ProduitId" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitTarif, ProduitTarifView, System.Guid> ProduitIdProperty = new EntityValueProperty<ProduitTarif, ProduitTarifView, System.Guid>("ProduitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return base.GetValue<System.Guid>(ProduitIdProperty);
            }

            set
            {
                base.SetValue<System.Guid>(ProduitIdProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the property "UniteVente" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ProduitTarif, ProduitTarifView, UniteVente, UniteVenteView> UniteVenteProperty = new EntityReferenceProperty<ProduitTarif, ProduitTarifView, UniteVente, UniteVenteView>("UniteVente");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public UniteVenteView UniteVente
        {
            get
            {
                return base.GetValue<UniteVenteView>(UniteVenteProperty);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "PrixBaseHT" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>> PrixBaseHTProperty = new EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>>("PrixBaseHT");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> PrixBaseHT
        {
            get
            {
                return base.GetValue<System.Nullable<decimal>>(PrixBaseHTProperty);
            }

            set
            {
                base.SetValue<System.Nullable<decimal>>(PrixBaseHTProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "PrixBaseTTC" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>> PrixBaseTTCProperty = new EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>>("PrixBaseTTC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> PrixBaseTTC
        {
            get
            {
                return base.GetValue<System.Nullable<decimal>>(PrixBaseTTCProperty);
            }

            set
            {
                base.SetValue<System.Nullable<decimal>>(PrixBaseTTCProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "CodeTVA" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitTarif, ProduitTarifView, string> CodeTVAProperty = new EntityValueProperty<ProduitTarif, ProduitTarifView, string>("CodeTVA");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTVA
        {
            get
            {
                return base.GetValue<string>(CodeTVAProperty);
            }

            set
            {
                base.SetValue<string>(CodeTVAProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "PrixRevient" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>> PrixRevientProperty = new EntityValueProperty<ProduitTarif, ProduitTarifView, System.Nullable<decimal>>("PrixRevient");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> PrixRevient
        {
            get
            {
                return base.GetValue<System.Nullable<decimal>>(PrixRevientProperty);
            }

            set
            {
                base.SetValue<System.Nullable<decimal>>(PrixRevientProperty, value);
            }
        }

        /// <summary>
        /// Gets the value of the property "ListeProduitCategTarifaireQte" in the entity class <see cref="ProduitTarif"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<ProduitTarif, ProduitTarifView, ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView> ListeProduitCategTarifaireQteProperty = new EntityListProperty<ProduitTarif, ProduitTarifView, ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView>("ListeProduitCategTarifaireQte");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ProduitCategTarifaireQuantiteView> ListeProduitCategTarifaireQte
        {
            get
            {
                return base.GetValue<ListView<ProduitCategTarifaireQuantiteView>>(ListeProduitCategTarifaireQteProperty);
            }
        }
    }
}
