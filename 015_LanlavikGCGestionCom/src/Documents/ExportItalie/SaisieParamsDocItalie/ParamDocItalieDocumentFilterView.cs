/*
 * Holds the filter values for selecting documents: a DtDebut and a DtFin date and an
 * InclureDocumentsTraites flag, all nullable. Each value lives in the base entity view and is
 * reached through a static descriptor, so the properties keep no fields of their own.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	using System;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Rights;
	
	public class ParamDocItalieDocumentFilterView : EntityViewBase<ParamDocItalieDocumentFilter>
	{
		/// <summary>
		/// Instance descriptor for this view type, declared once as a static and shared by every
		/// ParamDocItalieDocumentFilterView.
		/// </summary>
		public static readonly EntityInstanceProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView> ParamDocItalieDocumentFilterViewInstance = new EntityInstanceProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView>();
		
		/// <summary>
		/// The descriptor registers its value under the name "DtDebut", and every view of this type
		/// reads and writes its own value through this one object.
		/// </summary>
		public static readonly EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?> DtDebutProperty = new EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?>("DtDebut");
		
		public static readonly EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?> DtFinProperty = new EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?>("DtFin");
		
		public static readonly EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, bool?> InclureDocumentsTraitesProperty = new EntityValueProperty<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, bool?>("InclureDocumentsTraites");
		
		public ParamDocItalieDocumentFilterView()
		{
		}
		
		/// <summary>
		/// Both the getter and the setter go through the base view with DtDebutProperty, so the
		/// value stays in the view's property store.
		/// </summary>
		public DateTime? DtDebut
		{
			get
			{
				return this.GetValue(DtDebutProperty);
			}
			set
			{
				this.SetValue(DtDebutProperty, value);
			}
		}
		
		public DateTime? DtFin
		{
			get
			{
				return this.GetValue(DtFinProperty);
			}
			set
			{
				this.SetValue(DtFinProperty, value);
			}
		}
		
		/// <summary>
		/// The type is bool?, so besides true and false the flag can also hold null.
		/// </summary>
		public bool? InclureDocumentsTraites
		{
			get
			{
				return this.GetValue(InclureDocumentsTraitesProperty);
			}
			set
			{
				this.SetValue(InclureDocumentsTraitesProperty, value);
			}
		}
	}
}
