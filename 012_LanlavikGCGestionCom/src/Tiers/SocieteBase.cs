/*
 * Describes the columns of the source table Socie that one iteration reads. The constructor builds
 * a single TableSocieteInterop from the caller's alias and registers six RGChampBase entries in
 * Champs. Each entry is keyed by a constant from SocieteInteropBaseRGChampCst and points to the
 * column of the same name. Because the list is filled in the constructor, every new instance
 * starts with all six fields.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Propriétés des champs de la base source pour table Socie
    /// </summary>
    public static class SocieteInteropBaseRGChampCst
    {
        
        #region Champs de la Table SocieteInterop

        public static readonly string NrTva = "NrTva";
        public static readonly string NrAccise = "NrAccise";
        public static readonly string NrSiret = "NrSiret";
        public static readonly string NrAPE = "NrAPE";
        public static readonly string Capital = "Capital";
        public static readonly string Fax2 = "Fax2";
        #endregion
    }

    public class SocieteInteropBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// This iteration is named SocieteInterop, which is not the physical table name Socie.
        /// </summary>
        public override string Nom { get { return "SocieteInterop"; } }

        public SocieteInteropBaseRGIteration(string alias )
            : base()
        {
            // All six fields share this one table object, so they all carry the same alias.
            TableSocieteInterop table = new TableSocieteInterop(alias);

            // Capital is the only field given a value type and a Paradox type (double); the other
            // five leave both at whatever RGChampBase defaults to.
            RGChampBase champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.Capital, TypeValeur = typeof(double) };
            champ.ChampBDD = new FieldDescription("Capital", table); 
            champ.ChampBDD.TypeParadox = typeof(double);
            this.Champs.Add(champ);

            champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.NrAccise };
            champ.ChampBDD = new FieldDescription("NrAccise", table);
            this.Champs.Add(champ);

            champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.NrSiret };
            champ.ChampBDD = new FieldDescription("NrSiret", table);
            this.Champs.Add(champ);

            champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.NrTva  };
            champ.ChampBDD = new FieldDescription("NrTva", table);
            this.Champs.Add(champ);

            champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.NrAPE };
            champ.ChampBDD = new FieldDescription("NrAPE", table);
            this.Champs.Add(champ);

            champ = new RGChampBase() { NomId = SocieteInteropBaseRGChampCst.Fax2 };
            champ.ChampBDD = new FieldDescription("Fax2", table);
            this.Champs.Add(champ);
		}
    }
}
