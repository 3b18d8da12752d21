namespace Lanlavik.GC.Common
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.Xml.Serialization;
    using Lanlavik.Data;
	using System.Globalization;

	/// <summary>
	/// Description des informations communes d'une itération Report GWEB
	/// </summary>
	public abstract class RGIterationBase
	{
		/// <summary>
		/// Nom de l'itération
		/// </summary>
		public abstract string Nom { get; }

		/// <summary>
		/// Complément d'Id pour distinguer des itérations similaires
		/// </summary>
		public string NomComplementId { get; set; }

		/// <summary>
		/// Champs is read-only: callers add to this list but cannot replace it, so the list is
		/// never null.
		/// </summary>
		private List<RGChampBase> _champs = new List<RGChampBase>();

		/// <summary>
		/// Champs rattachés à cette itération
		/// </summary>
		public List<RGChampBase> Champs
		{
			get { return _champs; }
		}

		/// <summary>
		/// Child iterations searched after this one's own fields; children are kept in a list
		/// rather than a set because equality is not overridden in every referential class.
		/// </summary>
		private List<RGIterationBase> _filleUnique = new List<RGIterationBase>();

		/// <summary>
		/// interval Fille unique = relation un à un, car HashCode et Equals ne sont pas surchargés dans toutes les classes référentiels
		/// </summary>
		public List<RGIterationBase> FilleUnique
		{
			get { return _filleUnique; }
		}
		/// <summary>
		/// Alias en rapport avec BDD (alias du premier champ)
		/// </summary>
		public string Alias
		{
			get
			{
				// The first field bound to a column gives the alias; null when no field has a
				// ChampBDD.
				RGChampBase champClef = Champs.Find(c => c.ChampBDD != null);
				return champClef != null ? champClef.ChampBDD.Table.Alias : null;
			}
		}

		/// <summary>
		/// Indexeur
		/// </summary>
		public RGChampBase DonnerChampParId(string nomId)
		{
			// Exact, case-sensitive match on NomId; returns the first match or null, and only
			// searches this iteration, not its children.
			return Champs.Find(c => c.NomId == nomId);
		}

		/// <summary>
		/// Indexeur
		/// </summary>
		public RGChampBase DonnerChampRG(string nomRG)
		{
			// Case-insensitive match using the invariant culture, so results do not change with
			// the server locale. Fields with no NomRG are skipped; a null nomRG throws once a
			// field is compared.
			RGChampBase champ = Champs.Find(c => !string.IsNullOrEmpty(c.NomRG) &&
				c.NomRG.ToUpper(CultureInfo.InvariantCulture) == nomRG.ToUpper(CultureInfo.InvariantCulture));
			if (champ == null)
			{
				// Depth-first search through the children; the first child that finds a match
				// wins, so order in FilleUnique decides between duplicates.
				foreach (RGIterationBase itération in FilleUnique)
				{
					champ = itération.DonnerChampRG(nomRG);
					if (champ != null)
					{
						break;
					}
				}
			}
			return champ;
		}

		/// <summary>
		/// Modifier le NomRG d'un champ à partir de l'id
		/// </summary>
		public bool ModifierNomRG(string nomId, string nomRG)
		{
			RGChampBase champ = DonnerChampParId(nomId);
			if (champ != null)
			{
				champ.NomRG = nomRG;
			}
			// Returns false when no field has that NomId; nothing is changed in that case.
			return champ != null;
		}

		/// <summary>
		/// Indexeur avec l'itération associée
		/// </summary>
		public void DonnerChampRG(string nomRG, out RGChampBase champ, out RGIterationBase iteration)
		{
			champ = Champs.Find(c => !string.IsNullOrEmpty(c.NomRG) &&
				c.NomRG.ToUpper(CultureInfo.InvariantCulture) == nomRG.ToUpper(CultureInfo.InvariantCulture));
			// Reset before the search so a miss leaves both outputs null.
			iteration = null;
			if (champ == null)
			{
				foreach (RGIterationBase iter in FilleUnique)
				{
					// Recursion sets iteration to the child that actually holds the field, not to
					// this iteration.
					iter.DonnerChampRG(nomRG, out champ, out iteration);
					if (champ != null)
					{
						break;
					}
				}
			}
			else
			{
				iteration = this;
			}

		}

		/// <summary>
		/// Retourne les champs de l'itération en fonction des champs RG passés en paramètres
		/// </summary>
		public List<RGChampBase> ChampsImpression(List<string> nomChampRG)
		{
			List<RGChampBase> champs = new List<RGChampBase>();
			foreach (RGChampBase champ in Champs)
			{
				// Exact, case-sensitive match, unlike DonnerChampRG; a field with a null NomRG is
				// kept when the list contains null.
				if (nomChampRG.IndexOf(champ.NomRG) != -1)
				{
					champs.Add(champ);
				}
			}
			return champs;
		}

		/// <summary>
		/// Adds a copy of the field under a new NomRG while keeping the same NomId, so
		/// DonnerChampParId still returns the first, original field. Does nothing when nomId is
		/// unknown.
		/// </summary>
		public void Repliquer(string nomId, string nomRG)
		{
			RGChampBase champOriginal = DonnerChampParId(nomId);
			if (champOriginal != null)
			{
				RGChampBase newChamp = new RGChampBase { NomId = nomId };
                newChamp.NomRG = nomRG;
				newChamp.Calcul = champOriginal.Calcul;
				newChamp.TypeValeur = champOriginal.TypeValeur;
				if (champOriginal.ChampBDD != null)
				{
					// A new FieldDescription is built so the copy's column description is separate
					// from the original's, while still pointing to the same table.
					newChamp.ChampBDD = new FieldDescription(champOriginal.ChampBDD.Name, champOriginal.ChampBDD.Table);
					newChamp.ChampBDD.TypeParadox = champOriginal.ChampBDD.TypeParadox;
				}
				Champs.Add(newChamp);
			}
		}
	}
}
