namespace Lanlavik.GC.GestionCom.Parametre.SaisieParamGenTiersEnvoiMailTPV
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers;

	/// <summary>
	/// ViewModel pour le paramétrage des attributs GRC pour les mails associés aux Tiers
	/// par défaut.
	/// </summary>
	public partial class ParamMailGRCTPVUIView
	{
	}
} 
