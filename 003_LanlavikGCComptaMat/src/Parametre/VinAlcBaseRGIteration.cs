/*
 * Builds, for one alias, the fields this iteration exposes. It creates six RGChampBase entries,
 * each pairing a NomId from VinAlcBaseRGChampCst with the same-named column of a TableVinAlc made
 * for that alias, and adds them in turn to the inherited Champs collection.
 */
using System;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class VinAlcBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// This name is fixed and is the same for every instance, whatever alias was given.
        /// </summary>
        public override string Nom
        {
            get { return "VinAlcBaseRGIteration"; }
        }

        public VinAlcBaseRGIteration(string alias)
            : base()
        {
            // One table descriptor is shared by all six fields, so every column resolves against
            // the same alias.
            TableVinAlc TableVinAlc = new TableVinAlc(alias);

            RGChampBase Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.Id;
            // Only Id sets TypeValeur, to Guid. The other five fields leave it at the RGChampBase
            // default.
            Champ.TypeValeur = typeof(Guid);
            Champ.ChampBDD = new FieldDescription("Id", TableVinAlc);
            Champs.Add(Champ);

            Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.Code;
            Champ.ChampBDD = new FieldDescription("Code", TableVinAlc);
            Champs.Add(Champ);

            Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.QualiteAlcId;
            Champ.ChampBDD = new FieldDescription("QualiteAlcId", TableVinAlc);
            Champs.Add(Champ);

            Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.TypeVinAlcId;
            Champ.ChampBDD = new FieldDescription("TypeVinAlcId", TableVinAlc);
            Champs.Add(Champ);

            Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.ZoneViticoleId;
            Champ.ChampBDD = new FieldDescription("ZoneViticoleId", TableVinAlc);
            Champs.Add(Champ);

            Champ = new RGChampBase();
            Champ.NomId = VinAlcBaseRGChampCst.CouleurId;
            Champ.ChampBDD = new FieldDescription("CouleurId", TableVinAlc);
            Champs.Add(Champ);
        }
    }
}
