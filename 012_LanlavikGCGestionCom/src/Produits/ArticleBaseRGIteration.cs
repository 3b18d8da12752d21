/*
 * Describes the article table as a set of RG fields. The constructor builds one TableArticle from
 * the caller's alias and appends one RGChampBase per article column to the inherited Champs list.
 * Each entry pairs an ArticleBaseRGChampCst identifier with a FieldDescription of that table, and
 * some entries also set a value type (double, DateTime, Stream or string). The four ModifierNomRG*
 * methods take the ZlAlpha, ZlList, ZlNum and ZlDate identifiers registered here and pass each
 * one, with a numbered name, to the inherited ModifierNomRG.
 */
using System;
using System.Globalization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Itération pour la table Article
    /// </summary>
    public class ArticleBaseRGIteration : RGIterationBase
    {
        #region prop
        /// <summary>
        /// Nom de l'Itération pour ArticleBase
        /// </summary>
        public static readonly string NomStandard = "Article";
        /// <summary>
        /// Nom de l'itération
        /// </summary>
        public override string Nom { get { return NomStandard; } }
        #endregion
        #region ctor
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias">Alias de la table</param>
        public ArticleBaseRGIteration(string alias)
        {
            // A single table object is shared by every FieldDescription below, so every field
            // refers to the same table instance and alias.
            TableArticle tableArt = new TableArticle(alias);

            // champ is reassigned to a new RGChampBase before each Add, so every entry in Champs
            // is a separate object, and the order of the Add calls is the order of the entries.
            RGChampBase champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.LibLong
            };
            // The column name is given as a literal; it usually matches the identifier's name, but
            // the two are separate strings, so PoidsNet, for example, maps to the column PdNet
            // further down.
            champ.ChampBDD = new FieldDescription("LibLong", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.LibarLib
            };
            // Unlike the other entries, the column name comes from the LibarLib identifier
            // constant itself, so changing that constant also changes the column named here.
            champ.ChampBDD = new FieldDescription(ArticleBaseRGChampCst.LibarLib, tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.NomUE
            };
            champ.ChampBDD = new FieldDescription("NomUE", tableArt);
            Champs.Add(champ);

            // ZlAlpha1 to ZlAlpha4 are the entries that ModifierNomRGZlAlpha later refers to by
            // identifier.
            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlAlpha1
            };
            champ.ChampBDD = new FieldDescription("ZlAlpha1", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlAlpha2
            };
            champ.ChampBDD = new FieldDescription("ZlAlpha2", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlAlpha3
            };
            champ.ChampBDD = new FieldDescription("ZlAlpha3", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlAlpha4
            };
            champ.ChampBDD = new FieldDescription("ZlAlpha4", tableArt);
            Champs.Add(champ);

            // ZlList1 to ZlList4 are the entries that ModifierNomRGZlListe refers to.
            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlList1
            };
            champ.ChampBDD = new FieldDescription("ZlList1", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlList2
            };
            champ.ChampBDD = new FieldDescription("ZlList2", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlList3
            };
            champ.ChampBDD = new FieldDescription("ZlList3", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlList4
            };
            champ.ChampBDD = new FieldDescription("ZlList4", tableArt);
            Champs.Add(champ);

            // The numeric free zones declare double as their value type.
            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlNum1,
                TypeValeur = typeof(double)
            };
            // The object initializer can read champ.TypeValeur because champ was assigned on the
            // previous statement, so TypeParadox is also double.
            champ.ChampBDD = new FieldDescription("ZlNum1", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlNum2,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("ZlNum2", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlNum3,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("ZlNum3", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlNum4,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("ZlNum4", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            // The two date free zones use DateTime on both sides, and ModifierNomRGZlDate handles
            // only these two.
            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlDate1,
                TypeValeur = typeof(DateTime)
            };
            champ.ChampBDD = new FieldDescription("ZlDate1", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.ZlDate2,
                TypeValeur = typeof(DateTime)
            };
            champ.ChampBDD = new FieldDescription("ZlDate2", tableArt) { TypeParadox = champ.TypeValeur };
            Champs.Add(champ);

            // The PoidsNet identifier maps to the column PdNet; its TypeValeur is double, but
            // unlike the numeric zones no TypeParadox is set on the FieldDescription.
            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.PoidsNet,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("PdNet", tableArt);
            Champs.Add(champ);

            // The three image entries use Stream as both the value type and TypeParadox, with
            // TypeParadox assigned in a separate statement after the FieldDescription is built.
            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.ImagePetite,
                TypeValeur = typeof(System.IO.Stream)
            };
            champ.ChampBDD = new FieldDescription("Image_Petite", tableArt);
            champ.ChampBDD.TypeParadox = typeof(System.IO.Stream);
            Champs.Add(champ);

            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.ImageMoyenne,
                TypeValeur = typeof(System.IO.Stream)
            };
            champ.ChampBDD = new FieldDescription("Image_Moyenne", tableArt);
            champ.ChampBDD.TypeParadox = typeof(System.IO.Stream);
            Champs.Add(champ);

            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.ImageReelle,
                TypeValeur = typeof(System.IO.Stream)
            };
            champ.ChampBDD = new FieldDescription("Image_Reelle", tableArt);
            champ.ChampBDD.TypeParadox = typeof(System.IO.Stream);
            Champs.Add(champ);

            // GTIN, Description, DescriptionDetaillee and Conseil set no TypeValeur, so they keep
            // whatever default RGChampBase provides.
            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.GTIN
            };
            champ.ChampBDD = new FieldDescription("GTIN", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.Description
            };
            champ.ChampBDD = new FieldDescription("Description", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.DescriptionDetaillee
            };
            champ.ChampBDD = new FieldDescription("DescriptionDetaillee", tableArt);
            Champs.Add(champ);

            champ = new RGChampBase
            {
                NomId = ArticleBaseRGChampCst.Conseil
            };
            champ.ChampBDD = new FieldDescription("Conseil", tableArt);
            Champs.Add(champ);

            // The dynamic weight, tare and volume entries set double as both TypeValeur and
            // TypeParadox, as the numeric zones do, but assign TypeParadox as a separate
            // statement.
            champ = new RGChampBase()
            {
                NomId = ArticleBaseRGChampCst.PoidsNetDynamique,
                TypeValeur = typeof(double)
            };
            champ.ChampBDD = new FieldDescription("PoidsNetDynamique", tableArt);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);

            champ = new RGChampBase() { NomId = ArticleBaseRGChampCst.TareDynamique, TypeValeur = typeof(double) };
            champ.ChampBDD = new FieldDescription("TareDynamique", tableArt);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);

            champ = new RGChampBase() { NomId = ArticleBaseRGChampCst.VolumeDynamique, TypeValeur = typeof(double) };
            champ.ChampBDD = new FieldDescription("VolumeDynamique", tableArt);
            champ.ChampBDD.TypeParadox = typeof(double);
            Champs.Add(champ);

            // TypeCirculation states string explicitly on both sides and is the last entry added.
            champ = new RGChampBase() { NomId = ArticleBaseRGChampCst.TypeCirculation, TypeValeur = typeof(string) };
            champ.ChampBDD = new FieldDescription("TypeCirculation", tableArt);
            champ.ChampBDD.TypeParadox = typeof(string);
            Champs.Add(champ);
        }

        /// <summary>
        /// Passes ZlAlpha1 to ZlAlpha4 to ModifierNomRG with the names prefixeNomRG plus "1" to
        /// "4"; for example, the prefix "Texte" gives "Texte1" for ZlAlpha1 and "Texte4" for
        /// ZlAlpha4.
        /// </summary>
        public bool ModifierNomRGZlAlpha(string prefixeNomRG)
        {
            String champ = null;
            // The flag starts true and is only ever cleared, so a single failed call makes the
            // result false.
            var retour = true;
            // The loop index both picks the identifier and supplies the numeric suffix, which
            // keeps identifier n paired with suffix n.
            for (int i = 1; i <= 4; i++)
            {
                // Every value of i from 1 to 4 has a case, so champ is always assigned before use;
                // its null initial value only satisfies definite assignment.
                switch (i)
                {
                    case 1:
                        champ = ArticleBaseRGChampCst.ZlAlpha1;
                        break;
                    case 2:
                        champ = ArticleBaseRGChampCst.ZlAlpha2;
                        break;
                    case 3:
                        champ = ArticleBaseRGChampCst.ZlAlpha3;
                        break;
                    case 4:
                        champ = ArticleBaseRGChampCst.ZlAlpha4;
                        break;
                }
                // A failure does not stop the loop, so the remaining fields are still passed on.
                // InvariantCulture keeps the suffix as "1" to "4" whatever the current culture is.
                // A null prefix concatenates as empty, which gives just "1".
                if (!ModifierNomRG(champ, prefixeNomRG + i.ToString(CultureInfo.InvariantCulture)))
                {
                    retour = false;
                }
            }
            // Returns true only if all four ModifierNomRG calls returned true.
            return retour;
        }

        /// <summary>
        /// Uses the same pattern as ModifierNomRGZlAlpha for ZlList1 to ZlList4: the prefix "Liste"
        /// yields "Liste1" to "Liste4", every call is made, and any false result makes the return
        /// value false.
        /// </summary>
        public bool ModifierNomRGZlListe(string prefixeNomRG)
        {
            String champ = null;
            var retour = true;
            for (int i = 1; i <= 4; i++)
            {
                switch (i)
                {
                    case 1:
                        champ = ArticleBaseRGChampCst.ZlList1;
                        break;
                    case 2:
                        champ = ArticleBaseRGChampCst.ZlList2;
                        break;
                    case 3:
                        champ = ArticleBaseRGChampCst.ZlList3;
                        break;
                    case 4:
                        champ = ArticleBaseRGChampCst.ZlList4;
                        break;
                }
                if (!ModifierNomRG(champ, prefixeNomRG + i.ToString(CultureInfo.InvariantCulture)))
                {
                    retour = false;
                }
            }
            return retour;
        }

        /// <summary>
        /// Uses the same pattern for ZlNum1 to ZlNum4, with all four calls always made and the
        /// result true only if every call succeeds.
        /// </summary>
        public bool ModifierNomRGZlNum(string prefixeNomRG)
        {
            String champ = null;
            var retour = true;
            for (int i = 1; i <= 4; i++)
            {
                switch (i)
                {
                    case 1:
                        champ = ArticleBaseRGChampCst.ZlNum1;
                        break;
                    case 2:
                        champ = ArticleBaseRGChampCst.ZlNum2;
                        break;
                    case 3:
                        champ = ArticleBaseRGChampCst.ZlNum3;
                        break;
                    case 4:
                        champ = ArticleBaseRGChampCst.ZlNum4;
                        break;
                }
                if (!ModifierNomRG(champ, prefixeNomRG + i.ToString(CultureInfo.InvariantCulture)))
                {
                    retour = false;
                }
            }
            return retour;
        }

        /// <summary>
        /// Uses the same pattern, limited to the two date zones.
        /// </summary>
        public bool ModifierNomRGZlDate(string prefixeNomRG)
        {
            String champ = null;
            var retour = true;
            // The loop runs only for i = 1 and 2, so the prefix "Date" yields "Date1" for ZlDate1
            // and "Date2" for ZlDate2.
            for (int i = 1; i <= 2; i++)
            {
                switch (i)
                {
                    case 1:
                        champ = ArticleBaseRGChampCst.ZlDate1;
                        break;
                    case 2:
                        champ = ArticleBaseRGChampCst.ZlDate2;
                        break;
                }
                if (!ModifierNomRG(champ, prefixeNomRG + i.ToString(CultureInfo.InvariantCulture)))
                {
                    retour = false;
                }
            }
            return retour;
        }
        #endregion
    }
}
