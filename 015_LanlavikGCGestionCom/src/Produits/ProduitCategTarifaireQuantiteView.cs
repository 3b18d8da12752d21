using System;
using GC.GestionCom.Client;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Vue du type Catégorie tarifaire
    /// </summary>
    public class ProduitCategTarifaireQuantiteView : Lanlavik.Windows.Data.EntityViewBase<ProduitCategTarifaireQuantite>
    {
        
        #region Definition des EntityInstanceProperty
        /// <summary>
        /// Description de la propriété portant l'instance ProduitCategTarifaireQuantite dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView> ProduitCategTarifaireQuantiteViewInstance = new EntityInstanceProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView>();
        #endregion
        #region Definition des EntityValueProperty
        /// <summary>
        /// Description de la propriété CategorieTarifaireId dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, string> CategorieTarifaireIdProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, string>("CategorieTarifaireId");
        /// <summary>
        /// Description de la propriété Quantite dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<double>> QuantiteProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<double>>("Quantite");
        /// <summary>
        /// Description de la propriété TauxRemise dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<double>> TauxRemiseProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<double>>("TauxRemise");
        /// <summary>
        /// Description de la propriété MontantRemise dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>> MontantRemiseProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>>("MontantRemise");
        /// <summary>
        /// Description de la propriété PrixVenteHT dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>> PrixVenteHTProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>>("PrixVenteHT");
        /// <summary>
        /// Description de la propriété PrixVenteTTC dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>> PrixVenteTTCProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>>("PrixVenteTTC");
        /// <summary>
        /// Description de la propriété CodeTVA dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, string> CodeTVAProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, string>("CodeTVA");
        /// <summary>
        /// Description de la propriété PrixRevient dans la vue Catégorie tarifaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>> PrixRevientProperty = new EntityValueProperty<ProduitCategTarifaireQuantite, ProduitCategTarifaireQuantiteView, System.Nullable<decimal>>("PrixRevient");
        #endregion

        #region Definition des Properties
        /// <summary>
        /// Obtient ou définit l' Id du tarif
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategorieTarifaireId
        {
            get
            {
                return this.GetValue<string>(CategorieTarifaireIdProperty);
            }
            set
            {
                this.SetValue<string>(CategorieTarifaireIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la quantité
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Quantite
        {
            get
            {
                return this.GetValue<Nullable<double>>(QuantiteProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(QuantiteProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le taux de remise associé au prix du tarif
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> TauxRemise
        {
            get
            {
                return this.GetValue<Nullable<double>>(TauxRemiseProperty);
            }
            set
            {
                this.SetValue<Nullable<double>>(TauxRemiseProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le montant de la remise associé au prix du tarif
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> MontantRemise
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(MontantRemiseProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(MontantRemiseProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le Prix de vente HT du produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> PrixVenteHT
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(PrixVenteHTProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(PrixVenteHTProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le Prix de vente TTC du produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> PrixVenteTTC
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(PrixVenteTTCProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(PrixVenteTTCProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le code de TVA du produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeTVA
        {
            get
            {
                return this.GetValue<string>(CodeTVAProperty);
            }
            set
            {
                this.SetValue<string>(CodeTVAProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le PMP du produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<decimal> PrixRevient
        {
            get
            {
                return this.GetValue<Nullable<decimal>>(PrixRevientProperty);
            }
            set
            {
                this.SetValue<Nullable<decimal>>(PrixRevientProperty, value);
            }
        }
        #endregion


    }

}
