/*
 * Views a MvtStockSens entity with a string Id and a string Libelle, each read and written through
 * the inherited GetValue and SetValue calls keyed by a static descriptor. Unlike EmplacementView,
 * where Id is a Guid, the identifier here is a string, so it can be null or empty.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.Views
{
	/// <summary>
	/// Stereotype : EntityView
	/// </summary>
	public class MvtStockSensView : EntityViewBase<MvtStockSens>
	{
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<MvtStockSens, MvtStockSensView > MvtStockSensViewInstance = new EntityInstanceProperty<MvtStockSens, MvtStockSensView>();

		/// <summary>
		/// Typed with string, so IdProperty and LibelleProperty share the same value type and
		/// differ only in their name strings.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockSens, MvtStockSensView, string > IdProperty = new EntityValueProperty<MvtStockSens, MvtStockSensView, string >("Id");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<MvtStockSens, MvtStockSensView, string > LibelleProperty = new EntityValueProperty<MvtStockSens, MvtStockSensView, string >("Libelle");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public string  Id
		{
			get
			{
				return GetValue<string >(IdProperty);
			}
			// The setter passes any string, including null, to SetValue unchanged, and this class
			// performs no check on it.
			set
			{
				SetValue<string >(IdProperty, value);
			}
		}

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public string  Libelle
		{
			get
			{
				return GetValue<string >(LibelleProperty);
			}
			set
			{
				SetValue<string >(LibelleProperty, value);
			}
		}

	}
}
