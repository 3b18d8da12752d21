/*
 * Carries, for one movement detail keyed by Id, the optional fiscal-entity id and the content,
 * product, VinAlc and packaging that the detail uses.
 */
namespace Lanlavik.GC.Cuverie.Interventions
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;

    public class MvtDetailInfosComptaMat
    {
        [Key]
        public Guid Id { get; set; }

        public Guid? EntrFiscId { get; set; }

        public Inventaire.ContenuListe ContenuUtilise { get; set; }

        public Cuverie.Produit ProduitUtilise { get; set; }

        public VinAlc VinAlcUtilise { get; set; }

        public GestionCom.Produits.Conditionnement CondiUtilise { get; set; }
    }
}
