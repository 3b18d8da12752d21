/*
 * Binds a catalogue filter UI entity. It exposes a nullable visibility flag, the selected filter's
 * label, a read-only reference to the filter view, and a WPF Visibility computed from the flag.
 */
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
	public class FiltreCatalogueUIView
		: EntityViewBase<FiltreCatalogueUI>
	{
		public static readonly EntityInstanceProperty<FiltreCatalogueUI, FiltreCatalogueUIView> FiltreCatalogueUIViewInstance = new EntityInstanceProperty<FiltreCatalogueUI, FiltreCatalogueUIView>();

		public static readonly EntityValueProperty<FiltreCatalogueUI, FiltreCatalogueUIView, bool?> EstVisibleProperty = new EntityValueProperty<FiltreCatalogueUI, FiltreCatalogueUIView, bool?>("EstVisible");

		public static readonly EntityValueProperty<FiltreCatalogueUI, FiltreCatalogueUIView, string> LibelleFiltreSelectionneProperty = new EntityValueProperty<FiltreCatalogueUI, FiltreCatalogueUIView, string>("LibelleFiltreSelectionne");

		public static readonly EntityReferenceProperty<FiltreCatalogueUI, FiltreCatalogueUIView, FiltreCatalogue, FiltreCatalogueView> FiltreCatalogueProperty = new EntityReferenceProperty<FiltreCatalogueUI, FiltreCatalogueUIView, FiltreCatalogue, FiltreCatalogueView>("FiltreCatalogue");

		/// <summary>
		/// The attribute links this computed value to EstVisible, its only input.
		/// </summary>
		[DependOn("EstVisible")]
		public Visibility FiltreCatalogueVisibilite
		{
			get
			{
				// A null flag counts as hidden: null gives Collapsed, false gives Collapsed, and
				// only true gives Visible.
				return EstVisible.HasValue && EstVisible.Value == true ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public bool? EstVisible
		{
			get { return base.GetValue<bool?>(EstVisibleProperty); }
			set { base.SetValue<bool?>(EstVisibleProperty, value); }
		}

		public string LibelleFiltreSelectionne
		{
			get { return base.GetValue<string>(LibelleFiltreSelectionneProperty); }
			set { base.SetValue<string>(LibelleFiltreSelectionneProperty, value); }
		}

		/// <summary>
		/// There is no setter, so the reference can only be read through this view.
		/// </summary>
		public FiltreCatalogueView FiltreCatalogue
		{
			get { return base.GetValue<FiltreCatalogueView>(FiltreCatalogueProperty); }
		}
	}
}
