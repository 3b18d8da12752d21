using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Définit la classe d'entité pour la cuvée de produit
    /// </summary>
    [DataContract]
    public class Cuvee
    {
        /// <summary>
        /// Identifiant de la cuvée. Primary Key.
        /// </summary>
        [DataMember, Lanlavik.Data.Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Libellé de la cuvée
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Code de la cuvée
        /// </summary>
        [DataMember]
        public string Code { get; set; }
    }

    /// <summary>
    /// Représente les champs de la classe d'entité Cuvee
    /// </summary>
    public static class CuveeRGChampCst
    {
        /// <summary>Id</summary>
        public static readonly string Id = "Id";
        /// <summary>Code</summary>
        public static readonly string Code = "Code";
        /// <summary>Libellé</summary>
        public static readonly string Libelle = "Libelle";
    }

    /// <summary>
    /// Définition de la classe Itération pour la classe d'entité Cuvee
    /// </summary>
    public class CuveeRGIteration : RGIterationBase
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="alias">Alias de la table des cuvées</param>
        public CuveeRGIteration(string alias) : base()
        {
            // Cuvee.
            TableCuvee tCuvee = new TableCuvee(alias);
            // Every field is built on the same TableCuvee, so all three refer to the alias passed
            // in. Only Id sets TypeValeur, while Code and Libelle leave it unset.
            RGChampBase champ = new RGChampBase()
            {
                NomId = CuveeRGChampCst.Id,
                TypeValeur = typeof(Guid),
                ChampBDD = new FieldDescription("Id", tCuvee),
            };
            // Each NomId equals both the Cuvee property name and the column name given to
            // FieldDescription, so keep the three in step when renaming.
            this.Champs.Add(champ);

            champ = new RGChampBase()
            {
                NomId = CuveeRGChampCst.Code,
                ChampBDD = new FieldDescription("Code", tCuvee),
            };
            this.Champs.Add(champ);

            champ = new RGChampBase()
            {
                NomId = CuveeRGChampCst.Libelle,
                ChampBDD = new FieldDescription("Libelle", tCuvee),
            };
            this.Champs.Add(champ);
        }

        /// <summary>
        /// Nom de la classe d'entité
        /// </summary>
        public override string Nom => "CUVEE";
    }
}
