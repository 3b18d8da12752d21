/*
 * Builds the "Adresse" iterator over the CFGIP address table. The constructor creates one table
 * descriptor for the given alias, then adds eight fields to the inherited Champs collection, in
 * the order they are added. Each field pairs a name id from AdresseCFGIPBaseRGChampCst with a
 * column of that table through FieldDescription.
 */
using System;
using IW.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe d'itérateur d'adresses postales alignées sur base CFGIP
    /// </summary>
    public class AdresseCFGIPBaseIteration : RGIterationBase
    {
         /// <summary>
        /// Nom de l'itérateur
        /// </summary>
        public override string Nom
        {
            // This is the same name that AdressePostaleBaseRGIteration returns, so the name alone
            // does not tell the two iterators apart.
            get { return "Adresse"; }
        }

        /// <summary>
        /// Construit les champs de l'itérateur "Adresse"
        /// </summary>
        /// <param name="alias"></param>
        public AdresseCFGIPBaseIteration(string alias) : base()
        {
            // Every field below shares this one descriptor, so all of them resolve against the
            // same alias.
            TableAdresseCFGIP adr = new TableAdresseCFGIP(alias);
            RGChampBase nouvChamp;

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.Adresse };
            nouvChamp.ChampBDD = new FieldDescription("Adresse", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.Complement };
            nouvChamp.ChampBDD = new FieldDescription("Complement", adr);
            Champs.Add(nouvChamp);

            // The name id and the column differ here: NomId is "CPDistribution" while the column
            // is "CodePostalBureauDistrib".
            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.CodePostalDistribution };
            nouvChamp.ChampBDD = new FieldDescription("CodePostalBureauDistrib", adr);
            Champs.Add(nouvChamp);

            // Likewise, NomId "CommuneDistribution" maps to the column "CommuneBureauDistrib".
            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.CommuneDistribution };
            nouvChamp.ChampBDD = new FieldDescription("CommuneBureauDistrib", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.Cedex };
            nouvChamp.ChampBDD = new FieldDescription("Cedex", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.BoitePostale };
            nouvChamp.ChampBDD = new FieldDescription("BoitePostale", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.Province };
            nouvChamp.ChampBDD = new FieldDescription("Province", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdresseCFGIPBaseRGChampCst.NrIdentification };
            nouvChamp.ChampBDD = new FieldDescription("NrIdentification", adr);
            Champs.Add(nouvChamp);
        }

        
    }
}
