using System;
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Data.Reflection;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers
{
	/// <summary>
	/// Vue d'une ligne de tiers importée
	/// </summary>
	public class ImportTierUIView : EntityViewBase<ImportTierUI>
	{
		/// <summary>
		/// Cette propriété va retourner et valoriser l'instance de la vue depuis une entité.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ImportTierUI, ImportTierUIView> ImportTierUIViewInstance = new EntityInstanceProperty<ImportTierUI, ImportTierUIView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<int>> NumLigneProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<int>>("NumLigne");
		
		/// <summary>
		/// Numéro de ligne dans le fichier CSV (retient pour gérer infos bulles)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<int>  NumLigne
		{
			get
			{
				return base.GetValue<Nullable<int>>(NumLigneProperty);
			}
			set
			{
				base.SetValue<Nullable<int>>(NumLigneProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, Guid> TiersIdProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, Guid>("TiersId");
		
		/// <summary>
		/// Identifiant du tiers
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid  TiersId
		{
			get
			{
				return base.GetValue<Guid>(TiersIdProperty);
			}
			set
			{
				base.SetValue<Guid>(TiersIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, string> TiersCodeProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, string>("TiersCode");
		
		/// <summary>
		/// Code du tiers
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string  TiersCode
		{
			get
			{
				return base.GetValue<string>(TiersCodeProperty);
			}
			set
			{
				base.SetValue<string>(TiersCodeProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<bool>> EstIntegreProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<bool>>("EstIntegre");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool>  EstIntegre
		{
			get
			{
				return base.GetValue<Nullable<bool>>(EstIntegreProperty);
			}
			set
			{
				base.SetValue<Nullable<bool>>(EstIntegreProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<bool>> EstEnErreurProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, Nullable<bool>>("EstEnErreur");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool>  EstEnErreur
		{
			get
			{
				return base.GetValue<Nullable<bool>>(EstEnErreurProperty);
			}
			set
			{
				base.SetValue<Nullable<bool>>(EstEnErreurProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImportTierUI, ImportTierUIView, string> MessageErreurProperty = new EntityValueProperty<ImportTierUI, ImportTierUIView, string>("MessageErreur");
		
		/// <summary>
		/// Message d'erreur de la ligne
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string  MessageErreur
		{
			get
			{
				return base.GetValue<string>(MessageErreurProperty);
			}
			set
			{
				base.SetValue<string>(MessageErreurProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImportTierUI, ImportTierUIView, string> ListeProprietesEnErreurProperty = new EntityListPrimitiveProperty<ImportTierUI, ImportTierUIView, string>("ListeProprietesEnErreur");
		
		/// <summary>
		/// Liste de toutes les abrevations de colonnes en erreurs
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<string>  ListeProprietesEnErreur
		{
			get
			{
				return base.GetValue<IList<string>>(ListeProprietesEnErreurProperty);
			}
			set
			{
				base.SetValue<IList<string>>(ListeProprietesEnErreurProperty, value);
			}
		}
	}
}
