namespace Lanlavik.GC.GestionCom.Stock.Views
{
#pragma warning disable 1591  // Disables warnings on XML comments not written

	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using AppRes = Lanlavik.ResourceManager;


	/// <summary>Implements the presentation layer for the AchatCinqPourcentUI entity.</summary>
	public class AchatCinqPourcentUIView : EntityViewBase<AchatCinqPourcentUI>
	{

        #region Property definition

        /// <summary>Gets a <see cref="EntityInstanceProperty"/> that describes the instance.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AchatCinqPourcentUI, AchatCinqPourcentUIView> AchatCinqPourcentUIViewInstance = new EntityInstanceProperty<AchatCinqPourcentUI, AchatCinqPourcentUIView>();

        /// <summary>Gets a <see cref="EntityReferenceProperty"/> that describes the AchatCinqPourcent property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<AchatCinqPourcentUI, AchatCinqPourcentUIView, AchatCinqPourcent, AchatCinqPourcentView> AchatCinqPourcentProperty = new EntityReferenceProperty<AchatCinqPourcentUI, AchatCinqPourcentUIView, AchatCinqPourcent, AchatCinqPourcentView>("AchatCinqPourcent");

        #endregion Property definition
        static AchatCinqPourcentUIView()
        {
            AchatCinqPourcentUIViewInstance.SetDefaultValues += AchatCinqPourcentUIViewInstance_SetDefaultValues;
        }

        /// <summary>Initializes a new instance of <see cref="AchatCinqPourcentUIView"/>.</summary>
        public AchatCinqPourcentUIView()
        {
        }

        private static void AchatCinqPourcentUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AchatCinqPourcentUI, AchatCinqPourcentUIView> e)
        {
            e.NewEntity.AchatCinqPourcent = new AchatCinqPourcent();
        }

        #region Properties
        
        /// <summary>Gets the AchatCinqPourcent property value.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public AchatCinqPourcentView AchatCinqPourcent { get { return this.GetValue(AchatCinqPourcentProperty); } }
    
		#endregion Properties
	}

#pragma warning restore 1591
}
