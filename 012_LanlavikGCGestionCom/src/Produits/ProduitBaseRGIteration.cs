/*
 * Describes the product table as a list of RGChampBase fields. The constructor binds each field
 * identifier to a column of one TableProduit built from the given alias, and appends the fields in
 * a fixed order starting with the Id. DonnerCleEtrangere builds the two foreign-key fields,
 * reusing the table of the first field when that field is bound to a TableProduit.
 * ModifierNomRGCaracteristiques then renames the nine characteristic fields, Car1 to Car9, through
 * ModifierNomRG, using a caller-supplied prefix plus the index.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	public class ProduitBaseRGIteration : RGIterationBase
	{
		/// <summary>
		/// Nom is fixed to "Produit" for every instance; only the alias passed to the constructor
		/// varies between instances.
		/// </summary>
		public override string Nom
		{
			get { return "Produit"; }
		}

		public ProduitBaseRGIteration(string alias) {
			// This one TableProduit instance is shared by every inline column binding below, so
			// all of these fields refer to the same alias.
			TableProduit tableProduit = new TableProduit(alias);

			// On rajoute les champs
			RGChampBase champ = null;
			//System.Guid
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.ProduitId, TypeValeur = typeof(System.Guid) };
			// The Id field must stay first in Champs, because DonnerCleEtrangere inspects
			// Champs[0] to find the table to reuse for the foreign keys.
			champ.ChampBDD = new FieldDescription("Id", tableProduit);
			this.Champs.Add(champ);
				
			// string Code
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Code };
			champ.ChampBDD = new FieldDescription("Code", tableProduit);
			this.Champs.Add(champ);

			// string CodeCourt
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.CodeAbrege };
			// The identifier constant is CodeAbrege while the column string is "CodeCourt". The
			// two are written separately, so changing one does not change the other.
			champ.ChampBDD = new FieldDescription("CodeCourt", tableProduit);
			this.Champs.Add(champ);

			// string LibelleCourt
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.LibelleCourt };
			champ.ChampBDD = new FieldDescription("LibelleCourt", tableProduit);
			this.Champs.Add(champ);

			// bool ArticleCompose
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.ArticleCompose, Calcul = true };
			// ArticleCompose, TypeProduitParadox, StructureON and AConsignerON are the four fields
			// flagged Calcul. They still get a column binding like the rest.
			champ.ChampBDD = new FieldDescription("ArticleCompose", tableProduit);
			this.Champs.Add(champ);

			// float QuantiteColis
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.QuantiteColis, TypeValeur = typeof(double) };
			// QuantiteColis, Degre, Tare, Volume and Cubage all declare double as their value
			// type.
			champ.ChampBDD = new FieldDescription("QuantiteColis", tableProduit);
			this.Champs.Add(champ);

			// string Car1
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car1 };
			// The NomIds of Car1 to Car9 are the ones ModifierNomRGCaracteristiques renames, so
			// these nine constants must stay in step with its switch.
			champ.ChampBDD = new FieldDescription("Car1", tableProduit);
			this.Champs.Add(champ);

			// string Car2
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car2 };
			champ.ChampBDD = new FieldDescription("Car2", tableProduit);
			this.Champs.Add(champ);

			// string Car3
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car3 };
			champ.ChampBDD = new FieldDescription("Car3", tableProduit);
			this.Champs.Add(champ);

			// string Car4
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car4 };
			champ.ChampBDD = new FieldDescription("Car4", tableProduit);
			this.Champs.Add(champ);

			// string Car5
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car5 };
			champ.ChampBDD = new FieldDescription("Car5", tableProduit);
			this.Champs.Add(champ);

			// string Car6
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car6 };
			champ.ChampBDD = new FieldDescription("Car6", tableProduit);
			this.Champs.Add(champ);

			// string Car7
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car7 };
			champ.ChampBDD = new FieldDescription("Car7", tableProduit);
			this.Champs.Add(champ);

			// string Car8
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car8 };
			champ.ChampBDD = new FieldDescription("Car8", tableProduit);
			this.Champs.Add(champ);

			// string Car9
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Car9 };
			champ.ChampBDD = new FieldDescription("Car9", tableProduit);
			this.Champs.Add(champ);

			// string TypeProduitParadox
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.TypeProduitParadox, Calcul = true };
			champ.ChampBDD = new FieldDescription("TypeProduitParadox", tableProduit);
			this.Champs.Add(champ);

			// Boolean StructureON
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.StructureON, Calcul = true };
			champ.ChampBDD = new FieldDescription("StructureON", tableProduit);
			this.Champs.Add(champ);

			// float Degre
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Degre, TypeValeur = typeof(double) };
			champ.ChampBDD = new FieldDescription("Degre", tableProduit);
			this.Champs.Add(champ);

			// float Tare
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Tare, TypeValeur = typeof(double) };
			champ.ChampBDD = new FieldDescription("Tare", tableProduit);
			this.Champs.Add(champ);

			// float Volume
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Volume, TypeValeur = typeof(double) };
			champ.ChampBDD = new FieldDescription("Volume", tableProduit);
			this.Champs.Add(champ);

			// float Cubage
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Cubage, TypeValeur = typeof(double) };
			champ.ChampBDD = new FieldDescription("Cubage", tableProduit);
			this.Champs.Add(champ);

			//ConditionnementProduitId
			this.Champs.Add(DonnerCleEtrangere(ProduitBaseRGChampCst.CondiProduitId, alias));

			//EmballageProduitId
			this.Champs.Add(DonnerCleEtrangere(ProduitBaseRGChampCst.EmbalProduitId, alias));

			// bool AConsigner
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.AConsigner, TypeValeur = typeof(bool) };
			// AConsigner declares bool as its value type, whereas AConsignerON below is flagged
			// Calcul and sets no type.
			champ.ChampBDD = new FieldDescription("AConsigner", tableProduit);
			this.Champs.Add(champ);

			// bool AConsignerON
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.AConsignerON, Calcul = true };
			champ.ChampBDD = new FieldDescription("AConsignerON", tableProduit);
			this.Champs.Add(champ);

			// string CodeBarre
			champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.CodeBarre };
			champ.ChampBDD = new FieldDescription("CodeBarre", tableProduit);
			this.Champs.Add(champ);


            // string Millesime
            champ = new RGChampBase() { NomId = ProduitBaseRGChampCst.Millesime, TypeValeur = typeof(string) };
            // Millesime is the only plain string column here that sets TypeValeur to string
            // explicitly.
            champ.ChampBDD = new FieldDescription("Millesime", tableProduit);
            this.Champs.Add(champ);
		}

        /// <summary>
        /// Builds the field for one of the two foreign keys, CondiProduitId or EmbalProduitId,
        /// typed as Guid and bound to the same-named column. The constructor adds the result
        /// straight to Champs, so nomId must be one of those two names; any other value returns
        /// null.
        /// </summary>
        public RGChampBase DonnerCleEtrangere(string nomId, string aliasProduit)
        {
            RGChampBase rgChamp = null;

            TableProduit tableProduit;
            // Reuses the table of the first field when it is bound to a TableProduit, and
            // otherwise builds a new one from aliasProduit. When Champs[0] is the Id field added
            // by the constructor, both keys bind to that same tableProduit. On an empty list a
            // fresh table is made.
            if (this.Champs.Count > 0 && this.Champs[0].ChampBDD != null && this.Champs[0].ChampBDD.Table is TableProduit) {
			    tableProduit = (TableProduit)this.Champs[0].ChampBDD.Table;
		    } else {
			    tableProduit = new TableProduit(aliasProduit);
		    }

            // Matching ignores case, so a nomId that differs from the constant only in letter case
            // selects the same branch. NomId is then set to the constant's exact spelling.
            if (string.Equals(nomId, ProduitBaseRGChampCst.CondiProduitId, StringComparison.OrdinalIgnoreCase))
            {
                rgChamp = new RGChampBase() { NomId = ProduitBaseRGChampCst.CondiProduitId, TypeValeur = typeof(Guid) };
                rgChamp.ChampBDD = new FieldDescription("CondiProduitId", tableProduit);
            }
            else if (string.Equals(nomId, ProduitBaseRGChampCst.EmbalProduitId, StringComparison.OrdinalIgnoreCase))
            {
                rgChamp = new RGChampBase() { NomId = ProduitBaseRGChampCst.EmbalProduitId, TypeValeur = typeof(Guid) };
                rgChamp.ChampBDD = new FieldDescription("EmbalProduitId", tableProduit);
            }
            return rgChamp;
        }

        #region Produit Helper

		/// <summary>
		/// Modifie les noms des RGChamps pour les caracteristiques.
		/// </summary>
		/// <param name="prefixeNomRG">Le prefixe</param>
		/// <returns>True en cas de succès, false si une des modifications échoue</returns>
		public bool ModifierNomRGCaracteristiques(string prefixeNomRG)
		{
			string nomRGChampAModifier = null;
			bool succes = true;
			// The switch maps each i from 1 to 9 to the matching CarN constant, so every pass
			// assigns nomRGChampAModifier before the call below.
			for (int i = 1; i <= 9; i++)
			{
				switch (i)
				{
					case 1:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car1;
						break;
					case 2:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car2;
						break;
					case 3:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car3;
						break;
					case 4:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car4;
						break;
					case 5:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car5;
						break;
					case 6:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car6;
						break;
					case 7:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car7;
						break;
					case 8:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car8;
						break;
					case 9:
						nomRGChampAModifier = ProduitBaseRGChampCst.Car9;
						break;
				}
				// The new name is the prefix followed by the index, formatted in invariant
				// culture; with the prefix "Carac", Car3 becomes "Carac3". A failure only clears
				// succes, so the loop still attempts all nine renames.
				if (!this.ModifierNomRG(nomRGChampAModifier, prefixeNomRG + i.ToString(System.Globalization.CultureInfo.InvariantCulture)))
				{
					succes = false;
				}
			}
			// True only if all nine ModifierNomRG calls returned true.
			return succes;
		}

		#endregion
	}
}
