/*
 * Builds, for a layout engine, the field description of the palette recap. The constructor adds
 * the PaletteId key, then nine measure fields mapped to columns of one recap table, each given a
 * RecapPal_ name from ExpRecapPaletteRGChampReserve. It then adds a product child and an article
 * child, whose fields are paired with RecapPal_ names through ModifierNomRG. IterationArticle
 * finds that article child again, and ChampsArticleInterop asks it for fields by name.
 * DonnerCleEtrangere builds the key field, reusing the table of the first field when there is one.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Propose de décrire les champs d'une requête qui seront utilisés par un moteur de mise en page
    /// Équivalence StoreProcedure: ExpRecapPalette
    /// </summary>
    public class ExpRecapPaletteRGIteration : RGIterationBase
    {
        public override string Nom
        {
            get { return "ExpRecapPalette"; }
        }

        /// <summary>
        /// aliasRecap names the recap table and aliasProduit the product table; the article child
        /// is built with a null alias.
        /// </summary>
        public ExpRecapPaletteRGIteration(string aliasRecap, string aliasProduit)
        {
            var tableRecap = new TableExpRecapPalette(aliasRecap);

            // Unless Champs already starts with a field on a TableExpRecapPalette,
            // DonnerCleEtrangere makes its own table from aliasRecap rather than reusing
            // tableRecap; both carry the same alias.
            var champId = DonnerCleEtrangere(ExpRecapPaletteRGChampCst.PaletteId, aliasRecap);
            Champs.Add(champId);
            
            // Unlike the key, the recap fields set no TypeValeur; instead they carry a NomRG, the
            // reserved RecapPal_ name, beside their NomId.
            var champTare = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.Tare,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_Tare
            };
            champTare.ChampBDD = new FieldDescription("Tare", tableRecap);
            Champs.Add(champTare);

            // Volume
            var champVolume = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.Volume,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_Volume
            };
            champVolume.ChampBDD = new FieldDescription("Volume", tableRecap);
            Champs.Add(champVolume);
                        
            // Poids net
            var champPoidsNet = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.PoidsNet ,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_PoidsNet
            };
            champPoidsNet.ChampBDD = new FieldDescription("PoidsNet", tableRecap);
            Champs.Add(champPoidsNet);          

            // Poids brut
            var champPoidsBrut = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.PoidsBrut ,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_PoidsBrut
            };
            champPoidsBrut.ChampBDD = new FieldDescription("PoidsBrut", tableRecap);
            Champs.Add(champPoidsBrut);

            // Nb colis
            var champNbColis = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.NbColis,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_NbColis
            };
            champNbColis.ChampBDD = new FieldDescription("NbColis", tableRecap);
            Champs.Add(champNbColis);          

            var champNbColisMax = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.NbColisMax,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_NbColisMax
            };
            // NbColisMax is read from the CapaciteTheorique column, so its key and column differ;
            // the other recap fields use the same word for both.
            champNbColisMax.ChampBDD = new FieldDescription("CapaciteTheorique", tableRecap);
            Champs.Add(champNbColisMax);
            

            var champQuantite = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.Quantite,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_Quantite
            };
            champQuantite.ChampBDD = new FieldDescription("Quantite", tableRecap);
            Champs.Add(champQuantite);

            var champQuantiteEq75 = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.QuantiteEq75,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_QuantiteEq75
            };
            champQuantiteEq75.ChampBDD = new FieldDescription("QuantiteEq75", tableRecap);
            Champs.Add(champQuantiteEq75);

            var champNbPalettes = new RGChampBase
            {
                NomId = ExpRecapPaletteRGChampCst.NbPalettes,
                NomRG = ExpRecapPaletteRGChampReserve.RecapPal_NbPalettes
            };
            champNbPalettes.ChampBDD = new FieldDescription("NbPalettes", tableRecap);
            Champs.Add(champNbPalettes);     
       
            
            // The four ModifierNomRG calls pair the product's code, short label, AConsignerON and
            // barcode fields with RecapPal_ names; for example, Code is paired with RecapPal_Code.
            var produitIteration = new ProduitBaseRGIteration(aliasProduit);
            FilleUnique.Add(produitIteration);
            produitIteration.ModifierNomRG(ProduitBaseRGChampCst.Code, "RecapPal_Code");
            produitIteration.ModifierNomRG(ProduitBaseRGChampCst.LibelleCourt, "RecapPal_LibelleCourt");
            produitIteration.ModifierNomRG(ProduitBaseRGChampCst.AConsignerON, "RecapPal_EstConsigne");
            produitIteration.ModifierNomRG(ProduitBaseRGChampCst.CodeBarre, "RecapPal_CodeBarre");

            // IterationArticle can find this child when its NomComplementId is null or empty; its
            // long label is paired with RecapPal_LibelleLong.
            var articIteration = new ArticleBaseRGIteration(null);
            FilleUnique.Add(articIteration);
            articIteration.ModifierNomRG(ArticleBaseRGChampCst.LibLong, "RecapPal_LibelleLong"); 
        }

        /// <summary>
        /// Nouvelles méthodes inspirées qui renvoi la liste des champs rg 
        /// en fonction des champs passés en paramétres
        /// </summary>
        /// <param name="nomChampRG">Liste des champs rg necessaires pour l'intereop</param>
        public List<RGChampBase> ChampsArticleInterop(List<string> nomChampRG)
        {
            // Returns null when FilleUnique is null or holds no matching article iteration;
            // otherwise the list comes from ChampsImpression on that child.
            List<RGChampBase> listeRGChamp = null;
            if (FilleUnique != null && IterationArticle != null)
            {
                // IterationArticle is evaluated again here, which runs a second search of
                // FilleUnique.
                listeRGChamp = IterationArticle.ChampsImpression(nomChampRG);
            }
            return listeRGChamp;
        }

        /// <summary>
        /// Retourne l'itération article si elle est existante.
        /// </summary>
        public ArticleBaseRGIteration IterationArticle
        {
            get
            {
                if (FilleUnique != null)
                {
                    // The type test comes before the cast, so a match always casts cleanly. Any
                    // article child with a non-empty NomComplementId is passed over, and the first
                    // remaining one is returned.
                    return (ArticleBaseRGIteration)FilleUnique.Find(
                        f =>
                        f is ArticleBaseRGIteration &&
                        string.IsNullOrEmpty(f.NomComplementId));                    
                }
                return null;
            }
        }

        /// <summary>
        /// Donne la clé étrangère en fonction du nom technique donné ( par exemple ExpRecapPaletteId, une clé liée à une autre table)
        /// </summary>
        /// <param name="nomId">Le nom technique à partir duquel on veut obtenir la clé</param>
        /// <param name="aliasExpRecapPalette">L'alias de la table ExpRecapPalette</param>
        /// <returns>Un RGChampBase correspondant à la clé, null si rien n'est trouvé</returns>
        /// <since>11.5.100</since>
        public RGChampBase DonnerCleEtrangere(string nomId, string aliasExpRecapPalette)
        {
            RGChampBase rgChamp = null;
            // When the first field of Champs is bound to a TableExpRecapPalette, that table is
            // reused and the alias argument is ignored; otherwise a new table is made from the
            // alias. For example, if Champs was empty before the constructor ran, Champs[0] is
            // then the PaletteId field. A later call with any alias therefore returns a field on
            // the constructor's recap table.
            var tableCourante = Champs.Count > 0 && Champs[0].ChampBDD != null && Champs[0].ChampBDD.Table is TableExpRecapPalette ? (TableExpRecapPalette)Champs[0].ChampBDD.Table : new TableExpRecapPalette(aliasExpRecapPalette);

            // Matching ignores case, so "paletteid" yields the key field; any other name, null
            // included, yields null.
            if (string.Equals(nomId, ExpRecapPaletteRGChampCst.PaletteId, StringComparison.OrdinalIgnoreCase))
            {
                rgChamp = new RGChampBase { NomId = ExpRecapPaletteRGChampCst.PaletteId, TypeValeur = typeof(System.Guid) };
                rgChamp.ChampBDD = new FieldDescription("PaletteId", tableCourante);
            }

            return rgChamp;
        }

    }

    public static class ExpRecapPaletteRGChampCst
    {
        public static readonly string PaletteId = "PaletteId";
        public static readonly string Code = "Code";
        public static readonly string NbPalettes = "NbPalettes";
        public static readonly string LibelleCourt = "LibelleCourt";
        public static readonly string LibelleLong = "LibelleLong";
        public static readonly string Tare = "Tare";
        public static readonly string Volume = "Volume";
        public static readonly string PoidsNet = "PoidsNet";
        public static readonly string PoidsBrut = "PoidsBrut";
        public static readonly string CodeBarre = "CodeBarre";
        public static readonly string NbColis = "NbColis";
        public static readonly string NbColisMax = "NbColisMax";
        public static readonly string Quantite = "Quantite";
        public static readonly string QuantiteEq75 = "QuantiteEq75";
        public static readonly string EstConsigne = "EstConsigne";
    }
    /// <summary>
    /// Reserved RecapPal_ names for the nine recap measure fields; the product and article names
    /// are passed as literals in the constructor instead.
    /// </summary>
    public static class ExpRecapPaletteRGChampReserve
    {
        public static readonly string RecapPal_Tare = "RecapPal_Tare";
        public static readonly string RecapPal_Volume = "RecapPal_Volume";
        public static readonly string RecapPal_PoidsNet = "RecapPal_PoidsNet";
        public static readonly string RecapPal_PoidsBrut = "RecapPal_PoidsBrut";
        public static readonly string RecapPal_NbColis = "RecapPal_NbColis";   
        public static readonly string RecapPal_NbColisMax = "RecapPal_NbColisMax";
        public static readonly string RecapPal_Quantite = "RecapPal_Quantite";
        public static readonly string RecapPal_QuantiteEq75 = "RecapPal_QuantiteEq75";
        public static readonly string RecapPal_NbPalettes = "RecapPal_NbPalettes";
    }
}
