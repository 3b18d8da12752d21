using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    /// <summary>
    /// Vue sur un paramétrage de correspondances de réception d'un connecteur
    /// </summary>
    public class CorrespondancesReceptionConnecteurUIView : EntityViewBase<CorrespondancesReceptionConnecteurUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView> CorrespondancesReceptionConnecteurUIViewInstance = new EntityInstanceProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView, CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView> CorrespondancesReceptionProperty = new EntityReferenceProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView, CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView>("CorrespondancesReception");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView, ModeCommunicationConnecteurEnum> ModeCommunicationConnecteurProperty = new EntityValueProperty<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView, ModeCommunicationConnecteurEnum>("ModeCommunicationConnecteur");

        static CorrespondancesReceptionConnecteurUIView()
        {
            CorrespondancesReceptionConnecteurUIViewInstance.SetDefaultValues += CorrespondancesReceptionConnecteurUIViewInstance_SetDefaultValues;
        }

        private static void CorrespondancesReceptionConnecteurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView> e)
        {
            e.NewEntity.CorrespondancesReception = new CorrespondancesReceptionConnecteur();
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CorrespondancesReceptionConnecteurView CorrespondancesReception
        {
            get
            {
                return this.GetValue<CorrespondancesReceptionConnecteurView>(CorrespondancesReceptionProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ModeCommunicationConnecteurEnum ModeCommunicationConnecteur
        {
            get
            {
                return this.GetValue<ModeCommunicationConnecteurEnum>(ModeCommunicationConnecteurProperty);
            }
            set
            {
                this.SetValue<ModeCommunicationConnecteurEnum>(ModeCommunicationConnecteurProperty, value);
            }
        }
    }
}
