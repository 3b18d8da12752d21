/*
 * Exposes an Emplacement entity through a view with three typed members: a Guid Id, a string
 * Libelle and a Guid DepotId. Each public property reads and writes through the GetValue and
 * SetValue methods inherited from EntityViewBase, keyed by a static descriptor declared on the
 * class, so no value is kept in a field of this class. Every instance shares the same readonly
 * descriptors, and each one carries the same name string as the property it backs.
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
	public class EmplacementView : EntityViewBase<Emplacement>
	{
		/// <summary>
		/// Instance descriptor that pairs the Emplacement entity type with this view type; unlike
		/// the value descriptors below, it takes no name string.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<Emplacement, EmplacementView > EmplacementViewInstance = new EntityInstanceProperty<Emplacement, EmplacementView>();

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<Emplacement, EmplacementView, System.Guid > IdProperty = new EntityValueProperty<Emplacement, EmplacementView, System.Guid >("Id");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<Emplacement, EmplacementView, string > LibelleProperty = new EntityValueProperty<Emplacement, EmplacementView, string >("Libelle");

		/// <summary>
		/// DepotId is typed as a non-nullable Guid, so it cannot hold null, and its name string
		/// matches the DepotId property that uses it.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<Emplacement, EmplacementView, System.Guid > DepotIdProperty = new EntityValueProperty<Emplacement, EmplacementView, System.Guid >("DepotId");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Guid  Id
		{
			get
			{
				// Reads and writes go through the descriptor rather than a backing field, so the
				// getter and the setter for this member both key on IdProperty.
				return GetValue<System.Guid >(IdProperty);
			}
			set
			{
				SetValue<System.Guid >(IdProperty, value);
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

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Guid  DepotId
		{
			get
			{
				return GetValue<System.Guid >(DepotIdProperty);
			}
			set
			{
				SetValue<System.Guid >(DepotIdProperty, value);
			}
		}

	}
}
