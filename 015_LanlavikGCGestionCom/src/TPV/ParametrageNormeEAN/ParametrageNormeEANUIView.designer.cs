#pragma warning disable 1591 // remove warning about missing XML comments
#pragma warning disable 0108 // disable hiding base type member
#pragma warning disable 0114 // disable missing new in derived member
namespace Lanlavik.GC.GestionCom.TPV.ParametrageNormeEAN {
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Vue d'entité (ou <ClassDescription>ParametrageNormeEANUI.Description</ClassDescription>).
    /// Cette vue dérive de la classe <see cref="ParametrageNormeEANUI"/>.
    /// </summary>
    public class ParametrageNormeEANUIView : EntityViewBase<ParametrageNormeEANUI> {
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public ParametrageNormeEANUIView() {
            PrefixeDeuxProperty.Changed += PrefixeDeuxProperty_Changed;
            PrefixeTroisProperty.Changed += PrefixeTroisProperty_Changed;
        }

        private void PrefixeDeuxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParametrageNormeEANUI, ParametrageNormeEANUIView, bool> e)
        {
            PrefixeTrois = !e.CurrentValue;
            if(e.CurrentValue == true)
            {
                LongueurPrefixe = 2;
            }
        }

        private void PrefixeTroisProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParametrageNormeEANUI, ParametrageNormeEANUIView, bool> e)
        {
            PrefixeDeux = !e.CurrentValue;
            if (e.CurrentValue == true)
            {
                LongueurPrefixe = 3;
            }
        }

        /// <summary>
        /// Propriété d'entrée en écriture de type Boolean.
        /// </summary>
        public bool PrefixeDeux {
            get {
                return this.GetValue(PrefixeDeuxProperty);
            }
            set {
                this.SetValue(PrefixeDeuxProperty, value);
            }
        }
        public static readonly ViewBase<ParametrageNormeEANUI>.ViewValueProperty<ParametrageNormeEANUIView, bool> PrefixeDeuxProperty = new ViewBase<ParametrageNormeEANUI>.ViewValueProperty<ParametrageNormeEANUIView, bool>("PrefixeDeux", ViewPropertyOptions.Editable);
        
        /// <summary>
        /// Propriété d'entrée en écriture de type Boolean.
        /// </summary>
        public bool PrefixeTrois {
            get {
                return this.GetValue(PrefixeTroisProperty);
            }
            set {
                this.SetValue(PrefixeTroisProperty, value);
            }
        }
        public static readonly ViewBase<ParametrageNormeEANUI>.ViewValueProperty<ParametrageNormeEANUIView, bool> PrefixeTroisProperty = new ViewBase<ParametrageNormeEANUI>.ViewValueProperty<ParametrageNormeEANUIView, bool>("PrefixeTrois", ViewPropertyOptions.Editable);
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParametrageNormeEANUI, ParametrageNormeEANUIView> ParametrageNormeEANUIViewInstance = new EntityInstanceProperty<ParametrageNormeEANUI, ParametrageNormeEANUIView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParametrageNormeEANUI, ParametrageNormeEANUIView, System.Nullable<int>> LongueurPrefixeProperty = new EntityValueProperty<ParametrageNormeEANUI, ParametrageNormeEANUIView, System.Nullable<int>>("LongueurPrefixe");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> LongueurPrefixe {
            get {
                return this.GetValue(LongueurPrefixeProperty);
            }
            set {
                this.SetValue(LongueurPrefixeProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
