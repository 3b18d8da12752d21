using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Itération DOCLI utilisée par <see cref="IteratorBase"/>
    /// </summary>
    public class DocliBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom de l'itération (Table ou vue)
        /// </summary>
        public override string Nom
        {
            get { return "Docli"; }
        }

        /// <summary>
        /// Constructeur de l'itération
        /// </summary>
        /// <param name="alias">Alais utilisé pour la table</param>
        /// <remarks>Cet itération permet de récupérer : <para/>
        /// - Lot<para/>
        /// - PuHt<para/>
        /// - PuTtc<para/>
        /// - ZlListe1<para/>
        /// - ZlListe1Libelle<para/>
        /// - ZlListe2<para/>
        /// - ZlListe2Libelle<para/>
        /// - DesignationLongue<para/>
        /// </remarks>
        public DocliBaseRGIteration(string alias)
        {
            // Every field below is read from this one table instance, so all of them use the alias
            // passed in.
            TableDocli tableDocli = new TableDocli(alias);

            // No TypeValeur is given here, so the field keeps the default type of RGChampBase.
            RGChampBase champ = new RGChampBase() { NomId = DocliBaseRGChampCst.Lot };
            champ.ChampBDD = new FieldDescription("Lot", tableDocli);
            this.Champs.Add(champ);

            // prix en devise
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.PuHt, TypeValeur = typeof(Double) };
            // TypeParadox copies TypeValeur so the column is read as a Double, the same type the
            // report field declares.
            champ.ChampBDD = new FieldDescription("PuHt", tableDocli) { TypeParadox = champ.TypeValeur };
            this.Champs.Add(champ);

            // prix eurovalider
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.PuTtc, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("PuTtc", tableDocli) { TypeParadox = champ.TypeValeur };
            // TypeParadox is assigned typeof(double) again; this is the value that holds once the
            // initializer has run.
            champ.ChampBDD.TypeParadox = typeof(double);
            this.Champs.Add(champ);

            // zl Liste 1
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.ZlListe1 };
            champ.ChampBDD = new FieldDescription("ZlListe1", tableDocli);
            this.Champs.Add(champ);

            // Libelle ZlListe1
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.ZlListe1Libelle };
            // This reads the same column as the ZlListe1 entry; only the NomId differs.
            champ.ChampBDD = new FieldDescription("ZlListe1", tableDocli);
            this.Champs.Add(champ);

            // zl Liste 2
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.ZlListe2 };
            champ.ChampBDD = new FieldDescription("ZlListe2", tableDocli);
            this.Champs.Add(champ);

            // Libelle ZlListe2
            champ = new RGChampBase() { NomId = DocliBaseRGChampCst.ZlListe2Libelle };
            champ.ChampBDD = new FieldDescription("ZlListe2", tableDocli);
            this.Champs.Add(champ);

			// Désignation longue
			champ = new RGChampBase() { NomId = DocliBaseRGChampCst.DesignationLongue };
			// The long description is read straight from the DesignationLongue column and given no
			// explicit type.
			champ.ChampBDD = new FieldDescription("DesignationLongue", tableDocli);
			this.Champs.Add(champ); 
        }
    }
}
