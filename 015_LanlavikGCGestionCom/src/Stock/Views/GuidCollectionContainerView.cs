/*
 * Wraps a GuidCollectionContainer as a view whose only member is the Items list, with each entry
 * shown as a GuidContainerView. The list is read through the inherited GetValue, using the static
 * ItemsProperty descriptor, which pairs the container entity and view with the item entity and
 * view types.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock.Views
{
	/// <summary>
	/// Stereotype : EntityView
	/// </summary>
	public class GuidCollectionContainerView : EntityViewBase<GuidCollectionContainer>
	{
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<GuidCollectionContainer, GuidCollectionContainerView > GuidCollectionContainerViewInstance = new EntityInstanceProperty<GuidCollectionContainer, GuidCollectionContainerView>();

		/// <summary>
		/// The four type arguments give the owner entity and view first, then the element entity
		/// and view, which is why Items yields GuidContainerView entries.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityListProperty<GuidCollectionContainer, GuidCollectionContainerView, GuidContainer, GuidContainerView  > ItemsProperty = new EntityListProperty<GuidCollectionContainer, GuidCollectionContainerView, GuidContainer, GuidContainerView  >("Items");

		/// <summary>
		/// Items has only a getter, so callers cannot replace the list through this property and
		/// can only work with the ListView it returns.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public ListView<GuidContainerView> Items
		{
			get
			{
				return GetValue<ListView<GuidContainerView>>(ItemsProperty);
			}
		}

	}
}
