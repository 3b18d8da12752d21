#region Usages

using System;
using System.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{

    #region Classe DeclinaisonProduitConnecteurLookupFilterView - Implémentation de la vue

    /// <summary>
    /// Vue du filtre du lookup des déclinaisons issues de connecteurs.
    /// </summary>
    public class DeclinaisonProduitConnecteurLookupFilterView : global::Lanlavik.Windows.Data.EntityViewBase<DeclinaisonProduitConnecteurLookupFilter>
    {

        #region Propriété(s)

        /// <summary>
        /// Adresse du site du connecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdresseSiteWeb
        {
            get { return GetValue<System.String>(AdresseSiteWebProperty); }
            set { SetValue<System.String>(AdresseSiteWebProperty, value); }
        }

        /// <summary>
        /// Clé du service web du connecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CleConnecteur
        {
            get { return GetValue<System.String>(CleConnecteurProperty); }
            set { SetValue<System.String>(CleConnecteurProperty, value); }
        }

        /// <summary>
        /// Code de la langue externe utilisée.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeLangueExterne
        {
            get { return GetValue<System.String>(CodeLangueExterneProperty); }
            set { SetValue<System.String>(CodeLangueExterneProperty, value); }
        }

        /// <summary>
        /// Code produit dans le système externe.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeProduitExterne
        {
            get { return GetValue<System.String>(CodeProduitExterneProperty); }
            set { SetValue<System.String>(CodeProduitExterneProperty, value); }
        }
        /// <summary>
        /// Identifiant du connecteur.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get { return GetValue<System.Guid>(ConnecteurIdProperty); }
            set { SetValue<System.Guid>(ConnecteurIdProperty, value); }
        }
        #endregion

        #region Properties description

        /// <summary>
        ///Instance de l'entité du filtre associé.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView> DeclinaisonProduitConnecteurLookupFilterViewInstance =
        new EntityInstanceProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView>();

        /// <summary>
        /// Description de la propriété: AdresseSiteWeb.
        /// </summary>
        /// <seealso cref="AdresseSiteWeb"/>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String> AdresseSiteWebProperty =
        new EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String>("AdresseSiteWeb");

        /// <summary>
        /// Description de la propriété: CleConnecteur.
        /// </summary>
        /// <seealso cref="CleConnecteur"/>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String> CleConnecteurProperty =
        new EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String>("CleConnecteur");

        /// <summary>
        /// Description de la propriété: CodeLangueExterne.
        /// </summary>
        /// <seealso cref="CodeLangueExterne"/>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String> CodeLangueExterneProperty =
        new EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String>("CodeLangueExterne");

        /// <summary>
        /// Description de la propriété: CodeProduitExterne.
        /// </summary>
        /// <seealso cref="CodeProduitExterne"/>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String> CodeProduitExterneProperty =
        new EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.String>("CodeProduitExterne");
        /// <summary>
        /// Description de la propriété: ConnecteurId.
        /// </summary>
        /// <seealso cref="ConnecteurId"/>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.Guid> ConnecteurIdProperty =
        new EntityValueProperty<
            DeclinaisonProduitConnecteurLookupFilter,
            DeclinaisonProduitConnecteurLookupFilterView, System.Guid>("ConnecteurId");

        #endregion

    }

    #endregion

}
