using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Parametre
{
	/// <summary>
	/// Paramètres génériques des foires
	/// </summary>
	public partial class ParamGenTiersFoires : SaisieCodeLibelleFormBase
	{
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ParamGenTiersFoires()
		{
			InitializeComponent();
		}

		#endregion

		#region Overriden Base members

		/// <summary>
		/// Propriété qui sert à récupérer le titre de la fenêtre
		/// </summary>
		protected override string TitreFenetre
		{
			get
			{
				return ApplicationResources.Instance.GetString("GestionCom.Parametre.ParamGenTiersFoires.Titre");
			}
		}

		public override void ViderCachesCodesLibelles()
		{
			// Drops the cached fair list held by the default FoireUIService so that later reads
			// reload it after codes or labels are edited here.
			Module.InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).InvaliderListe();
		}

		protected override void InitialiserVisuel()
		{
			// The group box starts empty in XAML; its content is the standard code/label editor
			// created here.
			xGroupBox.Content = new CodeLibelleControl();
		}

		public override bool IsScrollableDefault
		{
			get
			{
				// Scrolling is off by default for this screen.
				return false;
			}
		}

		#endregion
	}
}
