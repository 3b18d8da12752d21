/*
 * Maps the single Code field of the Famti table, under the caller's alias, for the RGIterationBase
 * machinery. FamtiBaseRGChampCst holds that field's id.
 */
using System;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Tiers
{
	public static class FamtiBaseRGChampCst
	{
		public static readonly string Code="Code";
	}
	public class FamtiBaseRGIteration : RGIterationBase
	{
		public override string Nom
		{
			get
			{
				return "Famti";
			}
		}
		public FamtiBaseRGIteration(string alias)
		{
			TableFamti tableFamti=new TableFamti(alias);
			RGChampBase rGChampBase=new RGChampBase{NomId=FamtiBaseRGChampCst.Code};
			rGChampBase.ChampBDD=new FieldDescription("Code",tableFamti);
			base.Champs.Add(rGChampBase);
		}
	}
}
