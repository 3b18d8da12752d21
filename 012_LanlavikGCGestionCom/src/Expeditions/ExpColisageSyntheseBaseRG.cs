/*
 * Describes for a layout engine the fields of the colisage synthesis query. The constructor builds
 * one table object from the alias and adds seven fields in order: Id, PoidsBrut, PoidsNet,
 * Quantite, QuantiteEq75, Volume and Panachage. Each field pairs a NomId key from
 * ExpColisageSyntheseBaseRGChampCst with a column of that table. Nom gives the name under which
 * the iteration is known.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Propose de décrire les champs d'une requête qui seront utilisés par un moteur de mise en page
    /// </summary>
    public class ExpColisageSyntheseBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom names the iteration ExpColisageSyntheseBase, without the RGIteration suffix of the
        /// class name.
        /// </summary>
        public override string Nom
        {
            get { return "ExpColisageSyntheseBase"; }
        }

        public ExpColisageSyntheseBaseRGIteration(string alias)
        { 
            // A single table instance is shared by every field, so all columns resolve against the
            // same alias; with alias "s", each column is read from s.
            var table = new TableExpColisageSynthese(alias);
             
            // Id is the only Guid field; every other field that gets a TypeValeur here is typed
            // double.
            var champId = new RGChampBase() { NomId = ExpColisageSyntheseBaseRGChampCst.Id, TypeValeur = typeof(System.Guid) };
            champId.ChampBDD = new FieldDescription("Id", table);
            Champs.Add(champId);
            
            var champPoidsBrut = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.PoidsBrut,
                TypeValeur = typeof(double)
            };
            champPoidsBrut.ChampBDD = new FieldDescription("PoidsBrut", table);
            Champs.Add(champPoidsBrut);

            var champPoidsNet = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.PoidsNet,
                TypeValeur = typeof(double)
            };
            champPoidsNet.ChampBDD = new FieldDescription("PoidsNet", table);
            Champs.Add(champPoidsNet);

            var champQuantite = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.Quantite,
                TypeValeur = typeof(double)
            };
            champQuantite.ChampBDD = new FieldDescription("Quantite", table);
            Champs.Add(champQuantite);

            var champQuantiteEq75 = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.QuantiteEq75,
                TypeValeur = typeof(double)
            };
            champQuantiteEq75.ChampBDD = new FieldDescription("QuantiteEq75", table);
            Champs.Add(champQuantiteEq75);

            var champVolume = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.Volume,
                TypeValeur = typeof(double)
            };
            champVolume.ChampBDD = new FieldDescription("Volume", table);
            Champs.Add(champVolume);
            
            // Panachage is flagged Calcul instead of getting a TypeValeur, the only field here
            // built that way, yet it still maps to a Panachage column of the table.
            var champPanachage = new RGChampBase
            {
                NomId = ExpColisageSyntheseBaseRGChampCst.Panachage,
                Calcul = true
            };
            champPanachage.ChampBDD = new FieldDescription("Panachage", table);
            Champs.Add(champPanachage);            
        }
    }

    public static class ExpColisageSyntheseBaseRGChampCst
    {
        public static readonly string Id = "Id";
        public static readonly string PoidsNet = "PoidsNet";
        public static readonly string PoidsBrut = "PoidsBrut";
        public static readonly string Volume = "Volume";
        public static readonly string Quantite = "Quantite";
        public static readonly string QuantiteEq75 = "QuantiteEq75";
        public static readonly string NbLignesDetail = "NbLignesDetail";
        public static readonly string Panachage = "NbLignesDetail";
    }
}
