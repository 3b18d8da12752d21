using System;
using System.Linq;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class TvaParamsView : EntityViewBase<TvaParams>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TvaParams, TvaParamsView> TvaParamsViewInstance = new EntityInstanceProperty<TvaParams, TvaParamsView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<System.Guid>> SocieteProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<System.Guid>>("Societe");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<int>> ExerciceProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<int>>("Exercice");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<System.DateTime>> DateProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<System.DateTime>>("Date");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>> EtalonVisibleProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>>("EtalonVisible");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, TypeTVA> TypeTvaProperty = new EntityValueProperty<TvaParams, TvaParamsView, TypeTVA>("TypeTva");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>> ChangementSocieteInterditProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>>("ChangementSocieteInterdit");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>> AfficherToutesLesTvaProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>>("AfficherToutesLesTva");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, string> CompteProperty = new EntityValueProperty<TvaParams, TvaParamsView, string>("Compte");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>> FiltrerToutesLesTvaInterditProperty = new EntityValueProperty<TvaParams, TvaParamsView, System.Nullable<bool>>("FiltrerToutesLesTvaInterdit");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> Societe
        {
            get
            {
                return GetValue(SocieteProperty);
            }
            set
            {
                SetValue(SocieteProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Exercice
        {
            get
            {
                return GetValue(ExerciceProperty);
            }
            set
            {
                SetValue(ExerciceProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Date
        {
            get
            {
                return GetValue(DateProperty);
            }
            set
            {
                SetValue(DateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EtalonVisible
        {
            get
            {
                return GetValue(EtalonVisibleProperty);
            }
            set
            {
                SetValue(EtalonVisibleProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeTVA TypeTva
        {
            get
            {
                return GetValue(TypeTvaProperty);
            }
            set
            {
                SetValue(TypeTvaProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> ChangementSocieteInterdit
        {
            get
            {
                return GetValue(ChangementSocieteInterditProperty);
            }
            set
            {
                SetValue(ChangementSocieteInterditProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AfficherToutesLesTva
        {
            get
            {
                return GetValue(AfficherToutesLesTvaProperty);
            }
            set
            {
                SetValue(AfficherToutesLesTvaProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Compte
        {
            get
            {
                return GetValue(CompteProperty);
            }
            set
            {
                SetValue(CompteProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> FiltrerToutesLesTvaInterdit
        {
            get
            {
                return GetValue(FiltrerToutesLesTvaInterditProperty);
            }
            set
            {
                SetValue(FiltrerToutesLesTvaInterditProperty, value);
            }
        }
    }
}
