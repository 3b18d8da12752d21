#pragma warning disable 1591 // remove warning about missing XML comments
#pragma warning disable 0108 // disable hiding base type member
#pragma warning disable 0114 // disable missing new in derived member
namespace Lanlavik.GC.GestionCom.TPV.SaisieClient {
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Vue d'entité (ou <ClassDescription>ClientUI.Description</ClassDescription>).
    /// Cette vue dérive de la classe <see cref="ClientUI"/>.
    /// </summary>
    public class ClientUIView : EntityViewBase<ClientUI> {
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public ClientUIView() {
            ClientUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ClientUI, ClientUIView>>(ClientUIViewInstance_SetDefaultValues);
        }
        
        /// <summary>
        ///     Permet de définir les valeurs par défaut lors de la création d'une nouvelle instance de la classe <see cref="ClientUI"/>. 
        ///  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClientUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClientUI, ClientUIView> e) {
            e.NewEntity.Client = new Lanlavik.GC.GestionCom.Tiers.Client();
        }

        public System.Guid TitreId {
            get {
                return this.GetValue(TitreIdProperty);
            }
            set {
                this.SetValue(TitreIdProperty, value);
            }
        }
        public static readonly ViewBase<ClientUI>.ViewValueProperty<ClientUIView, System.Guid> TitreIdProperty = new ViewBase<ClientUI>.ViewValueProperty<ClientUIView, System.Guid>("TitreId", ViewPropertyOptions.Editable);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ClientUI, ClientUIView> ClientUIViewInstance = new EntityInstanceProperty<ClientUI, ClientUIView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ClientUI, ClientUIView, System.Guid> IdProperty = new EntityValueProperty<ClientUI, ClientUIView, System.Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<ClientUI, ClientUIView, Lanlavik.GC.GestionCom.Tiers.Client, ClientView> ClientProperty = new EntityReferenceProperty<ClientUI, ClientUIView, Lanlavik.GC.GestionCom.Tiers.Client, ClientView>("Client");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ClientView Client {
            get {
                return this.GetValue(ClientProperty);
            }
        }
    }
}
#pragma warning restore 1591
