using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Provides a strongly typed view class for the entity class <see cref="ProduitInfosComptables" />.
    /// </summary>
    public class ProduitInfosComptablesView : Lanlavik.Windows.Data.EntityViewBase<ProduitInfosComptables>
    {
        /// <summary>
        /// Defines the circular reference property descriptor between the view class <see cref="ProduitInfosComptablesView"/> and the entity class <see cref="ProduitInfosComptables"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitInfosComptables, ProduitInfosComptablesView> ProduitInfosComptablesViewInstance = new EntityInstanceProperty<ProduitInfosComptables, ProduitInfosComptablesView>();

        /// <summary>
        /// Gets or sets the value of the property "ProduitId" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, System.Guid> ProduitIdProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, System.Guid>("ProduitId");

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
        /// Gets or sets the value of the property "PaysId" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> PaysIdProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("PaysId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysId
        {
            get
            {
                return base.GetValue<string>(PaysIdProperty);
            }

            set
            {
                base.SetValue<string>(PaysIdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "SituationTVA" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> SituationTVAProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("SituationTVA");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SituationTVA
        {
            get
            {
                return base.GetValue<string>(SituationTVAProperty);
            }

            set
            {
                base.SetValue<string>(SituationTVAProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "CptVente" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> CptVenteProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("CptVente");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CptVente
        {
            get
            {
                return base.GetValue<string>(CptVenteProperty);
            }

            set
            {
                base.SetValue<string>(CptVenteProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "TVAVenteCode" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> TVAVenteCodeProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("TVAVenteCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TVAVenteCode
        {
            get
            {
                return base.GetValue<string>(TVAVenteCodeProperty);
            }

            set
            {
                base.SetValue<string>(TVAVenteCodeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "CptAchat" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> CptAchatProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("CptAchat");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CptAchat
        {
            get
            {
                return base.GetValue<string>(CptAchatProperty);
            }

            set
            {
                base.SetValue<string>(CptAchatProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "TVAAchatCode" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string> TVAAchatCodeProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, string>("TVAAchatCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TVAAchatCode
        {
            get
            {
                return base.GetValue<string>(TVAAchatCodeProperty);
            }

            set
            {
                base.SetValue<string>(TVAAchatCodeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property "SocieteId" in the entity class <see cref="ProduitInfosComptables"/>. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, System.Guid> SocieteIdProperty = new EntityValueProperty<ProduitInfosComptables, ProduitInfosComptablesView, System.Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
            get
            {
                return base.GetValue<System.Guid>(SocieteIdProperty);
            }

            set
            {
                base.SetValue<System.Guid>(SocieteIdProperty, value);
            }
        }
    }
}
