/*
 * Presents one row of the product catalogue as four product slots. Each slot is a read-only
 * reference descriptor resolved through the base GetValue into a ProduitBaseUIView.
 */
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
	public class LigneProduitBaseUIView
		: EntityViewBase<LigneProduitBaseUI>
	{
		public static readonly EntityInstanceProperty<LigneProduitBaseUI, LigneProduitBaseUIView> LigneProduitBaseUIViewInstance = new EntityInstanceProperty<LigneProduitBaseUI, LigneProduitBaseUIView>();

		/// <summary>
		/// Each column descriptor links the row entity to a ProduitBaseUI entity, which is surfaced
		/// as its view type. The name strings match the properties below.
		/// </summary>
		public static readonly EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView> Colonne1Property = new EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView>("Colonne1");

		public static readonly EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView> Colonne2Property = new EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView>("Colonne2");

		public static readonly EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView> Colonne3Property = new EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView>("Colonne3");

		public static readonly EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView> Colonne4Property = new EntityReferenceProperty<LigneProduitBaseUI, LigneProduitBaseUIView, ProduitBaseUI, ProduitBaseUIView>("Colonne4");

		/// <summary>
		/// The getter returns whatever the base resolves for this slot; a row with fewer products
		/// may leave a column unset.
		/// </summary>
		public ProduitBaseUIView Colonne1
		{
			get { return base.GetValue<ProduitBaseUIView>(Colonne1Property); }
		}

		public ProduitBaseUIView Colonne2
		{
			get { return base.GetValue<ProduitBaseUIView>(Colonne2Property); }
		}

		public ProduitBaseUIView Colonne3
		{
			get { return base.GetValue<ProduitBaseUIView>(Colonne3Property); }
		}

		/// <summary>
		/// The last of the four slots; adding a column means adding both a descriptor and a getter.
		/// </summary>
		public ProduitBaseUIView Colonne4
		{
			get { return base.GetValue<ProduitBaseUIView>(Colonne4Property); }
		}
	}
}
