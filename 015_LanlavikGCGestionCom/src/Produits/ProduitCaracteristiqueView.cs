using System;
using GC.GestionCom.Client;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Vue du type Caractéristiques produit
    /// </summary>
    public class ProduitCaracteristiqueView : Lanlavik.Windows.Data.EntityViewBase<ProduitCaracteristique>
    {

        #region Definition des EntityInstanceProperty
        /// <summary>
        /// Description de la propriété portant l'instance Produit dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitCaracteristique, ProduitCaracteristiqueView> ProduitCaracteristiqueViewInstance = new EntityInstanceProperty<ProduitCaracteristique, ProduitCaracteristiqueView>();
        #endregion
        #region Definition des EntityValueProperty
        /// <summary>
        /// Description de la propriété Car1 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car1Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car1");
        /// <summary>
        /// Description de la propriété Car2 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car2Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car2");
        /// <summary>
        /// Description de la propriété Car3 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car3Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car3");
        /// <summary>
        /// Description de la propriété Car4 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car4Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car4");
        /// <summary>
        /// Description de la propriété Car5 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car5Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car5");
        /// <summary>
        /// Description de la propriété Car6 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car6Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car6");
        /// <summary>
        /// Description de la propriété Car7 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car7Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car7");
        /// <summary>
        /// Description de la propriété Car8 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car8Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car8");
        /// <summary>
        /// Description de la propriété Car9 dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string> Car9Property = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, string>("Car9");
        /// <summary>
        /// Description de la propriété CondiId dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>> CondiIdProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>>("CondiId");
        /// <summary>
        /// Description de la propriété CuveeId dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>> CuveeIdProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>>("CuveeId");
        /// <summary>
        /// Description de la propriété EmballageId dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>> EmballageIdProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>>("EmballageId");
        /// <summary>
        /// Description de la propriété EstBib dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<bool>> EstBibProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<bool>>("EstBib");
        /// <summary>
        /// Description de la propriété EstLoge dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<bool>> EstLogeProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<bool>>("EstLoge");
        /// <summary>
        /// Description de la propriété FamilleId dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>> FamilleIdProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>>("FamilleId");
        /// <summary>
        /// Description de la propriété MillesimeId dans la vue Caractéristiques produit
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>> MillesimeIdProperty = new EntityValueProperty<ProduitCaracteristique, ProduitCaracteristiqueView, System.Nullable<System.Guid>>("MillesimeId");
        #endregion

        #region Definition des Properties
        /// <summary>
        /// Obtient ou définit la caractéristique Car1
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car1
        {
            get
            {
                return this.GetValue<string>(Car1Property);
            }
            set
            {
                this.SetValue<string>(Car1Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car2
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car2
        {
            get
            {
                return this.GetValue<string>(Car2Property);
            }
            set
            {
                this.SetValue<string>(Car2Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car3
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car3
        {
            get
            {
                return this.GetValue<string>(Car3Property);
            }
            set
            {
                this.SetValue<string>(Car3Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car4
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car4
        {
            get
            {
                return this.GetValue<string>(Car4Property);
            }
            set
            {
                this.SetValue<string>(Car4Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car5
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car5
        {
            get
            {
                return this.GetValue<string>(Car5Property);
            }
            set
            {
                this.SetValue<string>(Car5Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car6
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car6
        {
            get
            {
                return this.GetValue<string>(Car6Property);
            }
            set
            {
                this.SetValue<string>(Car6Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car7
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car7
        {
            get
            {
                return this.GetValue<string>(Car7Property);
            }
            set
            {
                this.SetValue<string>(Car7Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car8
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car8
        {
            get
            {
                return this.GetValue<string>(Car8Property);
            }
            set
            {
                this.SetValue<string>(Car8Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la caractéristique Car9
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Car9
        {
            get
            {
                return this.GetValue<string>(Car9Property);
            }
            set
            {
                this.SetValue<string>(Car9Property, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'Id du conditionnement
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> CondiId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(CondiIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(CondiIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'Id de la cuvée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> CuveeId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(CuveeIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(CuveeIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'Id de l'emballage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> EmballageId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(EmballageIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(EmballageIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'indicateur EstBib
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstBib
        {
            get
            {
                return this.GetValue<Nullable<bool>>(EstBibProperty);
            }
            set
            {
                this.SetValue<Nullable<bool>>(EstBibProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'indicateur EstLoge
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstLoge
        {
            get
            {
                return this.GetValue<Nullable<bool>>(EstLogeProperty);
            }
            set
            {
                this.SetValue<Nullable<bool>>(EstLogeProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'Id de la famille
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> FamilleId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(FamilleIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(FamilleIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'Id du millésime
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> MillesimeId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(MillesimeIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(MillesimeIdProperty, value);
            }
        }
        #endregion
    }

}
