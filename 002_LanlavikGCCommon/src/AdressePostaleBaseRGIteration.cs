/*
 * Builds the "Adresse" iterator over the postal address table. The constructor creates one
 * TableAdressePostale for the alias and adds nine fields to Champs. Each field pairs an
 * AdressePostaleBaseRGChampCst id with a column through FieldDescription.
 */
using System;
using IW.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe d'itérateur d'adresses postales
    /// </summary>
    public class AdressePostaleBaseRGIteration : RGIterationBase
    {
        #region Héritage

        /// <summary>
        /// Nom de l'itérateur
        /// </summary>
        public override string Nom
        {
            // This is the same name that AdresseCFGIPBaseIteration returns, so the name alone does
            // not tell the two iterators apart.
            get { return "Adresse"; }
        }

        /// <summary>
        /// Construit les champs de l'itérateur "Adresse"
        /// </summary>
        /// <param name="alias"></param>
        public AdressePostaleBaseRGIteration(string alias) : base()
        {
            // All nine fields share this descriptor, so they all resolve against the same alias.
            TableAdressePostale adr = new TableAdressePostale(alias);
            RGChampBase nouvChamp;

            // Fields are added alphabetically by constant name, not in address order, so Champs
            // starts with CodePostal and ends with Ville; anything indexing Champs by position
            // depends on this sequence.
            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.CodePostal };
            nouvChamp.ChampBDD = new FieldDescription("CodePostal", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.EMail };
            nouvChamp.ChampBDD = new FieldDescription("EMail", adr);
            Champs.Add(nouvChamp);

            // Only one fax field is added; its id "Fax" and its column "Fax" are identical.
            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Fax1 };
            nouvChamp.ChampBDD = new FieldDescription("Fax", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Libelle };
            nouvChamp.ChampBDD = new FieldDescription("Libelle", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Pays };
            nouvChamp.ChampBDD = new FieldDescription("Pays", adr);
            Champs.Add(nouvChamp);

            // The three telephone fields use ids equal to their columns, NrTel1 through NrTel3.
            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Telephone1 };
            nouvChamp.ChampBDD = new FieldDescription("NrTel1", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Telephone2 };
            nouvChamp.ChampBDD = new FieldDescription("NrTel2", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Telephone3 };
            nouvChamp.ChampBDD = new FieldDescription("NrTel3", adr);
            Champs.Add(nouvChamp);

            nouvChamp = new RGChampBase() { NomId = AdressePostaleBaseRGChampCst.Ville };
            nouvChamp.ChampBDD = new FieldDescription("Ville", adr);
            Champs.Add(nouvChamp);
        }

        #endregion
    }
}
