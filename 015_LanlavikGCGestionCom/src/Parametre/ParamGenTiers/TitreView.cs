namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.CFGIP.General.Parametres.Tiers;
	using Lanlavik.Data;
	
	/// <summary>
	/// Titres d'un tiers.
	/// </summary>
	public partial class TitreView
	{
	}
} 
