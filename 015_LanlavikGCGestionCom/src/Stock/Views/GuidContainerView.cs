/*
 * Views a GuidContainer through a single Guid member, GuidId, which is read and written through
 * the inherited GetValue and SetValue using the static GuidIdProperty descriptor.
 * GuidCollectionContainerView uses this type as the element view of its Items list.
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
	public class GuidContainerView : EntityViewBase<GuidContainer>
	{
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityInstanceProperty<GuidContainer, GuidContainerView > GuidContainerViewInstance = new EntityInstanceProperty<GuidContainer, GuidContainerView>();

		/// <summary>
		/// Descriptor keyed by the name "GuidId", which matches the property below; both accessors
		/// pass this same static instance.
		/// </summary>
		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public static readonly EntityValueProperty<GuidContainer, GuidContainerView, System.Guid > GuidIdProperty = new EntityValueProperty<GuidContainer, GuidContainerView, System.Guid >("GuidId");

		[ GeneratedCode( "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0" ) ]
		public System.Guid  GuidId
		{
			get
			{
				return GetValue<System.Guid >(GuidIdProperty);
			}
			set
			{
				SetValue<System.Guid >(GuidIdProperty, value);
			}
		}

	}
}
