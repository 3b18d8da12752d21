using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.ComponentModel;


namespace Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition
{
    
    /// <summary>
    /// Vue de Expédition lookup filter
    /// </summary>
    public class ExpeditionLookupFilterView : EntityViewBase<ExpeditionLookupFilter>
    {
        
        /// <summary>
        /// Description de la propriété d'instance (EntityInstance) de la classe de l'entité (ExpeditionLookupFilter) associée à cette vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView> ExpeditionLookupFilterViewInstance;
        
        /// <summary>
        /// Description de la propriété Mode
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, ExpeditionCst.ModeExpeditionEnum> ModeProperty;
        
        /// <summary>
        /// Description de la propriété ListeDocumentId
        /// </summary>
        /// <remarks>
        /// Initialisé dans le constructeur de type
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Guid> ListeDocumentIdProperty;
        
        /// <summary>
        /// Description de la propriété RechercheParExpeditionId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Nullable<bool>> RechercheParExpeditionIdProperty;
        
        /// <summary>
        /// Description de la propriété NrExped
        /// </summary>
        /// <remarks>
        /// Initialisé dans le constructeur de type
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.String> NrExpedProperty;
        
        /// <summary>
        /// Description de la propriété DtExped
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Nullable<System.DateTime>> DtExpedProperty;
        
        /// <summary>
        /// Description de la propriété NrDocument
        /// </summary>
        /// <remarks>
        /// Initialisé dans le constructeur de type
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.String> NrDocumentProperty;
        
        /// <summary>
        /// Description de la propriété Transporteurs
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Guid> TransporteursProperty;
        
        /// <summary>
        /// Description de la propriété NiveauEdition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, ExpeditionCst.NiveauEditionExpedition> NiveauEditionProperty;
        
        /// <summary>
        /// Cstor statique
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        static ExpeditionLookupFilterView()
        {
            ExpeditionLookupFilterViewInstance = new EntityInstanceProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView>();
            ModeProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, ExpeditionCst.ModeExpeditionEnum>("Mode");
            ListeDocumentIdProperty = new EntityListPrimitiveProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Guid>("ListeDocumentId");
            RechercheParExpeditionIdProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Nullable<bool>>("RechercheParExpeditionId");
            NrExpedProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.String>("NrExped");
            DtExpedProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Nullable<System.DateTime>>("DtExped");
            NrDocumentProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.String>("NrDocument");
            TransporteursProperty = new EntityListPrimitiveProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, System.Guid>("Transporteurs");
            NiveauEditionProperty = new EntityValueProperty<ExpeditionLookupFilter, ExpeditionLookupFilterView, ExpeditionCst.NiveauEditionExpedition>("NiveauEdition");
            NrExpedProperty.FilterChar = "-+/%*";
            NrExpedProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Imputation;
            NrExpedProperty.FixedInteger = true;
            NrDocumentProperty.FilterChar = "-+/%*";
            NrDocumentProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Imputation;
            NrDocumentProperty.FixedInteger = true;
        }
        
        /// <summary>
        /// Mode de la sélection
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.ModeExpeditionEnum Mode
        {
            get
            {
                return this.GetValue<ExpeditionCst.ModeExpeditionEnum>(ModeProperty);
            }
            set
            {
                this.SetValue<ExpeditionCst.ModeExpeditionEnum>(ModeProperty, value);
            }
        }
        
        /// <summary>
        ///  Liste des Id de documents
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeDocumentId
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(ListeDocumentIdProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(ListeDocumentIdProperty, value);
            }
        }
        
        /// <summary>
        /// Est ce qu'on recherche par l'id de l'expédition ou par numéro/date ?
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> RechercheParExpeditionId
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(RechercheParExpeditionIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(RechercheParExpeditionIdProperty, value);
            }
        }
        
        /// <summary>
        /// Numéro d'expédition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NrExped
        {
            get
            {
                return this.GetValue<System.String>(NrExpedProperty);
            }
            set
            {
                this.SetValue<System.String>(NrExpedProperty, value);
            }
        }
        
        /// <summary>
        /// Date d'expédition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtExped
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DtExpedProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DtExpedProperty, value);
            }
        }
        
        /// <summary>
        /// Numéro de document
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NrDocument
        {
            get
            {
                return this.GetValue<System.String>(NrDocumentProperty);
            }
            set
            {
                this.SetValue<System.String>(NrDocumentProperty, value);
            }
        }
        
        /// <summary>
        /// Transporteurs sélectionnés
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> Transporteurs
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(TransporteursProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(TransporteursProperty, value);
            }
        }
        
        /// <summary>
        /// Edition lors de la recherche par n° d'expédition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.NiveauEditionExpedition NiveauEdition
        {
            get
            {
                return this.GetValue<ExpeditionCst.NiveauEditionExpedition>(NiveauEditionProperty);
            }
            set
            {
                this.SetValue<ExpeditionCst.NiveauEditionExpedition>(NiveauEditionProperty, value);
            }
        }
    }
}
