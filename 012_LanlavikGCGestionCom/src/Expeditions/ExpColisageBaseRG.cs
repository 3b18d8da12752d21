using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Expeditions
{


    /// <summary>
    /// Colonnes
    /// </summary>
    public static class ExpColisageBaseRGChampCst
    {
        /// <summary>
        /// Id d'un Colis (Clé Primaire)
        /// </summary>
        public static readonly string Id = "Id";
        /// <summary>
        /// Capacité théorique maximale du Colis
        /// </summary>
        public static readonly string CapaciteTheorique = "CapaciteTheorique";
        /// <summary>
        /// Foreign Key de entete associé
        /// </summary>
        public static readonly string DocumentId = "DocumentId";
        /// <summary>
        /// Nb de colis (garanti le nr de colis unique par entete document)
        /// </summary>
        public static readonly string NbColis = "NbColis";
        /// <summary>
        /// Nr debut dans entete document
        /// </summary>
        public static readonly string NrDebut = "NrDebut";
        /// <summary>
        /// Foreign Key de emballage associé
        /// Pour les palettes
        /// </summary>
        public static readonly string EmballageId = "EmballageId";
    }

    /// <summary>
    /// Base de requetes generiques
    /// </summary>
    public class ExpColisageBaseRGIteration : RGIterationBase
    {
        /// <summary>
        /// Nom de la requete generique pour onglet RG dans Donnees Societe via l'archi .Net
        /// </summary>
        public override string Nom { get { return "ExpColisageBaseRG"; } }

        /// <summary>
        /// Constructeur paramétré : Pour consititution des requetes generiques suivants les alias de tables
        /// </summary>
        /// <param name="alias">alias de la table</param>
        public ExpColisageBaseRGIteration(string alias)
        {
            // One table instance is shared by the direct fields. DonnerCleEtrangere looks for this
            // instance again through Champs[0].
            TableExpColisage table = new TableExpColisage(alias);

            RGChampBase champ = new RGChampBase { NomId = ExpColisageBaseRGChampCst.Id, TypeValeur = typeof(Guid) };
            champ.ChampBDD = new FieldDescription("Id", table);
            Champs.Add(champ);
            champ = new RGChampBase { NomId = ExpColisageBaseRGChampCst.CapaciteTheorique, TypeValeur = typeof(Double) };
            champ.ChampBDD = new FieldDescription("CapaciteTheorique", table);
            Champs.Add(champ);
            champ = new RGChampBase { NomId = ExpColisageBaseRGChampCst.NbColis, TypeValeur = typeof(Int32) };
            champ.ChampBDD = new FieldDescription("NbColis", table);
            Champs.Add(champ);
            champ = new RGChampBase { NomId = ExpColisageBaseRGChampCst.NrDebut, TypeValeur = typeof(Int32) };
            champ.ChampBDD = new FieldDescription("NrDebut", table);
            Champs.Add(champ);
            // The foreign keys are added after Id, so Champs[0] is already the Id field on the
            // table above, and DonnerCleEtrangere reuses that table instead of creating a second
            // one with the same alias.
            champ = DonnerCleEtrangere(ExpColisageBaseRGChampCst.DocumentId, alias);
            Champs.Add(champ);
            champ = DonnerCleEtrangere(ExpColisageBaseRGChampCst.EmballageId, alias);
            Champs.Add(champ);
        }


        /// <summary>
        /// Cree et retourne un champ de jointure entre des tables
        /// </summary>
        /// <param name="nomId">Id du champ que l'on veut creer en cle primaire</param>
        /// <param name="aliasExpColisage">Alias de la table ExpColisage a utiliser</param>
        /// <returns>Champ represantant la cle primaire</returns>
        public RGChampBase DonnerCleEtrangere(string nomId, string aliasExpColisage)
        {
            RGChampBase result = null;

            TableExpColisage tableColisage;
            // The first field's table is reused when there is one, so the key columns stay on the
            // iteration's own table. Otherwise, as when the method is called before any field
            // exists, a new table is built from the given alias.
            if (Champs.Count > 0 && Champs[0].ChampBDD != null && Champs[0].ChampBDD.Table is TableExpColisage)
            {
                tableColisage = (TableExpColisage)Champs[0].ChampBDD.Table;
            }
            else
            {
                tableColisage = new TableExpColisage(aliasExpColisage);
            }

            // Names are compared ignoring case. Any name other than DocumentId or EmballageId
            // gives null, and adding that null to Champs would put a null entry in the list.
            if (String.Equals(nomId, ExpColisageBaseRGChampCst.DocumentId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageBaseRGChampCst.DocumentId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("DocumentId", tableColisage);
            }
            else if (String.Equals(nomId, ExpColisageBaseRGChampCst.EmballageId, StringComparison.OrdinalIgnoreCase))
            {
                result = new RGChampBase { NomId = ExpColisageBaseRGChampCst.EmballageId, TypeValeur = typeof(Guid) };
                result.ChampBDD = new FieldDescription("EmballageId", tableColisage);
            }

            return result;
        }
    }
}
