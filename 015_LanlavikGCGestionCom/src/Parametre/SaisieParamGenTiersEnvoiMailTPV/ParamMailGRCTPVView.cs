/*
 * Adds three view-level properties to the partial GRC mail parameter view: two integer focus
 * values, one for the mail subject and one for the body, and a string for the current focus. Each
 * is a static descriptor declared with ViewValueProperty rather than the EntityValueProperty used
 * by the generated half. Each is exposed through an instance property that reads and writes
 * through GetValue and SetValue on the view base.
 */
namespace Lanlavik.GC.GestionCom.Parametre.SaisieParamGenTiersEnvoiMailTPV
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers;

	/// <summary>
	/// Attributs de GRC par défaut.
	/// </summary>
	public partial class ParamMailGRCTPVView
	{
		/// <summary>
		/// Mise au focus de l'objet du mail.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, int> FocusObjetProperty = 
			new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, int>("FocusObjet");

		/// <summary>
		/// Mise au focus du corps du mail.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, int> FocusCorpsProperty = 
			new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, int>("FocusCorps");

		/// <summary>
		/// Focus en cours.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV>.ViewValueProperty<ParamMailGRCTPVView, string> FocusEnCoursProperty = 
			new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV>.ViewValueProperty<ParamMailGRCTPVView, string>("FocusEnCours");

		/// <summary>
		/// Focus value for the mail subject; the view's value store holds it through
		/// FocusObjetProperty, and no backing field does.
		/// </summary>
		public int FocusObjet
		{
			get { return GetValue(FocusObjetProperty); }
			set { SetValue(FocusObjetProperty, value); }
		}

		/// <summary>
		/// Focus value for the mail body, stored through FocusCorpsProperty in the same way as
		/// FocusObjet.
		/// </summary>
		public int FocusCorps
		{
			get { return GetValue(FocusCorpsProperty); }
			set { SetValue(FocusCorpsProperty, value); }
		}

		/// <summary>
		/// Focus en cours.
		/// </summary>
		public string FocusEnCours
		{
			// Its descriptor is the nested ViewValueProperty type of the internal ViewBase, unlike
			// the two integer focus properties.
			get { return GetValue(FocusEnCoursProperty); }
			set { SetValue(FocusEnCoursProperty, value); }
		}
	}
} 
