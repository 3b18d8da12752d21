using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Model.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Validation;
using Lanlavik.Windows.ValueConverters;
using Lanlavik.Internet;
using Lanlavik.Printing;
using Lanlavik.Office;
using Lanlavik.Data.PropertyDescription;
using Lanlavik;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities.Enumerations;
using Lanlavik.GC.GestionCom.Enumerations;
using Lanlavik.GC.GestionCom.Praticiens;
using Lanlavik.GC.GestionCom.Tiers;
using static Lanlavik.GC.GestionCom.Tiers.Client;
using Lanlavik.GC.GestionCom.Tiers.Enumerations;
using Lanlavik.GC.GestionCom.Expeditions.Commande;
using Lanlavik.GC.GestionCom.Expeditions.Bordereau;
using Lanlavik.GC.GestionCom.Expeditions.Caisse;
using Lanlavik.GC.GestionCom.Expeditions.Recherches;
using Lanlavik.GC.GestionCom.Vente.Document;
using Lanlavik.GC.GestionCom.Achat.Document;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIContracts;
using CFGIP_GeneralResources = Lanlavik.GC.GestionCom.Properties.CFGIP_GeneralResources;
using ResourcesComptaMat = Lanlavik.GC.GestionCom.Properties.ResourcesComptaMat;
using LanlavikGCGestionComResources = Lanlavik.GC.GestionCom.Properties.LanlavikGCGestionComResources;
using GC_GestionComResources = Lanlavik.GC.GestionCom.Properties.GC_GestionComResources;
using Tiers = Lanlavik.GC.GestionCom.Tiers.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort
{
    public class OptimisationFraisPortResultatUIView : Lanlavik.Windows.Data.EntityViewBase<OptimisationFraisPortResultatUI>
    {
        
        #region Fields
        
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public new static readonly EntityInstanceProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView> OptimisationFraisPortResultatUIViewInstance = new EntityInstanceProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Guid> TransporteurIdProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Guid>("TransporteurId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string> CodeTransporteurProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string>("CodeTransporteur");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string> LibelleTransporteurProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string>("LibelleTransporteur");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> TotalTTCProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("TotalTTC");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> TotalHTProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("TotalHT");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> PuTTCProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("PuTTC");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> PuHTProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("PuHT");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> FraisProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("Frais");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string> InfosProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, string>("Infos");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<int>> PositionProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<int>>("Position");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>> QuantiteProperty = new EntityValueProperty<OptimisationFraisPortResultatUI, OptimisationFraisPortResultatUIView, System.Nullable<double>>("Quantite");
        
        #endregion
        
        #region BusinessProperties
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid TransporteurId
        {
            get
            {
                return this.GetValue<global::System.Guid>(TransporteurIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(TransporteurIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CodeTransporteur
        {
            get
            {
                return this.GetValue<global::System.String>(CodeTransporteurProperty);
            }
            set
            {
                this.SetValue<global::System.String>(CodeTransporteurProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String LibelleTransporteur
        {
            get
            {
                return this.GetValue<global::System.String>(LibelleTransporteurProperty);
            }
            set
            {
                this.SetValue<global::System.String>(LibelleTransporteurProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> TotalTTC
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(TotalTTCProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(TotalTTCProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> TotalHT
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(TotalHTProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(TotalHTProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> PuTTC
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(PuTTCProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(PuTTCProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> PuHT
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(PuHTProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(PuHTProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> Frais
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(FraisProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(FraisProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Infos
        {
            get
            {
                return this.GetValue<global::System.String>(InfosProperty);
            }
            set
            {
                this.SetValue<global::System.String>(InfosProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Int32> Position
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Int32>>(PositionProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Int32>>(PositionProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<global::System.Double> Quantite
        {
            get
            {
                return this.GetValue<System.Nullable<global::System.Double>>(QuantiteProperty);
            }
            set
            {
                this.SetValue<System.Nullable<global::System.Double>>(QuantiteProperty, value);
            }
        }
        
        #endregion
    }
}
