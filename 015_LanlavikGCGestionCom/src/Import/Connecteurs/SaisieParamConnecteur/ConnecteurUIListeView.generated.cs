namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	using System;
	using System.Windows;
	using IW.WPFToolkit.Controls;
	using IW.WPFToolkit.Controls.Primitives;
	using System.Windows.Controls;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	/// <summary>
	/// Provides a view of the entity that is suitable for the data model.
	/// </summary>
	public class ConnecteurUIListeView : EntityViewBase<ConnecteurUIListe>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ConnecteurUIListe, ConnecteurUIListeView> ConnecteurUIListeViewInstance = new EntityInstanceProperty<ConnecteurUIListe, ConnecteurUIListeView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ConnecteurUIListe, ConnecteurUIListeView, Guid> IdProperty = new EntityValueProperty<ConnecteurUIListe, ConnecteurUIListeView, Guid>("Id");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ConnecteurUIListe, ConnecteurUIListeView, ConnecteurListe, ConnecteurListeView> ConnecteurListeProperty = new EntityReferenceProperty<ConnecteurUIListe, ConnecteurUIListeView, ConnecteurListe, ConnecteurListeView>("ConnecteurListe");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}
			set
			{
				this.SetValue(IdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ConnecteurListeView ConnecteurListe
		{
			get
			{
				return this.GetValue(ConnecteurListeProperty);
			}
		}
	}
}
