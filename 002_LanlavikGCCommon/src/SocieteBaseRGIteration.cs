/*
 * Defines the Report GWeb iteration for a company. It declares constant field identifiers and an
 * iteration whose constructor registers the Id, Code and RaisonSociale fields, each bound to the
 * column of the same name in a company table.
 */
namespace Lanlavik.GC.Common
{
    using System;

    public static class SocieteBaseRGChampCst
    {
        public static readonly string Id = "Id";
        public static readonly string Code = "Code";
        public static readonly string RaisonSociale = "RaisonSociale";
    }

	/// <summary>
	/// Itération section principale diffusion Report GWeb
	/// </summary>
	public class SocieteBaseRGIteration : Lanlavik.GC.Common.RGIterationBase
	{
		/// <summary>
		/// Nom de l'itération
		/// </summary>
		public override string Nom
		{
			get
			{
				return "SocieteBase";
			}
		}

		/// <summary>
		/// The alias goes to the table, so the inherited Alias property returns it. Id is typed
		/// Guid, while the other fields keep the string default. NomRG stays unset, so
		/// DonnerChampRG finds none of these fields until ModifierNomRG names them.
		/// </summary>
		public SocieteBaseRGIteration(string alias)
		{
			TableSociete table = new TableSociete(alias);
			RGChampBase champ;
			champ = new RGChampBase { NomId = SocieteBaseRGChampCst.Id, TypeValeur = typeof(Guid) };
			champ.ChampBDD = new FieldDescription("Id", table);
			Champs.Add(champ);

			champ = new RGChampBase { NomId = SocieteBaseRGChampCst.Code };
			champ.ChampBDD = new FieldDescription("Code", table);
			Champs.Add(champ);

			champ = new RGChampBase { NomId = SocieteBaseRGChampCst.RaisonSociale };
			champ.ChampBDD = new FieldDescription("RaisonSociale", table);
			Champs.Add(champ);
		}
	}
}
