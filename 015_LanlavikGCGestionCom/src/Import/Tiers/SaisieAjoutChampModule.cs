/*
 * Edits a ColonneUI through a ColonneUIView. The constructor calls Manager.Add, so an item exists
 * before the form assigns the passed-in column as the current entity.
 */
namespace Lanlavik.GC.GestionCom.Import.Tiers
{
	using System;
	using System.Windows.Controls;
	using Lanlavik.Rights;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.ItemManagers;
	using Lanlavik.GC.Common.Entities;
	using Lanlavik.GC.Common.Import;
	using Lanlavik.GC.GestionCom.Import.Tiers.SaisieAjoutChamp;
	
	public class SaisieAjoutChampModule : UIItemModule<ColonneUI, ColonneUIView>
	{
		public SaisieAjoutChampModule()
		{
			Manager.Add();
		}
	}
}
