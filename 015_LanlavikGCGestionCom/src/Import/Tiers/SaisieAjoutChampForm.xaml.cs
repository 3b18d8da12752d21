/*
 * Dialog for adding one column to a tiers import. The constructor creates its
 * SaisieAjoutChampModule and subscribes to parameter changes. When a ParamAjoutColonneUI arrives,
 * its column becomes the edited entity and is tagged with the added-information group. The
 * existing columns are copied into the view so its naming and validation can compare against them.
 */
namespace Lanlavik.GC.GestionCom.Import.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Rights;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.Windows;
	using Lanlavik.GC.Common.Import;
	
	public partial class SaisieAjoutChampForm : UIForm
	{
		public SaisieAjoutChampModule Module
		{
			get { return ((SaisieAjoutChampModule)(this.InternalModule)); }
			set { base.InternalModule = value; }
		}
		
		private void InitializeModule()
		{
			this.Module = new SaisieAjoutChampModule();
		}
		
		public SaisieAjoutChampForm()
		{
			this.InitializeComponent();
			this.InitializeModule();
			
			base.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieAjoutChampForm_PrepareParamChanged);
			
		}	
		
		private void SaisieAjoutChampForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A direct cast, so a parameter of another type throws; a null parameter leaves the
			// module untouched.
			ParamAjoutColonneUI paramAjoutColonneUI = (ParamAjoutColonneUI)e.Param;
			
			if (paramAjoutColonneUI != null)
			{
				this.Module.CurrentEntity = paramAjoutColonneUI.Colonne;
				this.Module.CurrentEntity.GroupeInformation = CommonCst.ImportTiers.InfosAjoutees;
				this.Module.CurrentItem.ListeColonnesExistantes.AddRange(paramAjoutColonneUI.ListeColonne);
			}
			
		}
	}
}
