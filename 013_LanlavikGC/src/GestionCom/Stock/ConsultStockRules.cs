using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Rules gérant le consult stock
    /// </summary>
    public static class ConsultStockRules
    {
        /// <summary>
        ///   <para>Retourne un booléen indiquant si les deux objets <see cref="ConsultStockParam"/> passsés en paramètre sont identiques en terme :</para>
        ///   <para>- d'unité de stock de travail <see cref="ConsultStockParam.UniteStockId"/></para>
        ///   <para>- de méthode de calcul des quantités <see cref="ConsultStockParam.ConsultStockModeCalcul"/></para>
        ///   <para>- de largeur des colonnes <see cref="ConsultStockParam.LargeurColonnes"/>, optionnellement.</para>
        /// </summary>
        /// <param name="parametre1">Le premier objet <see cref="ConsultStockParam"/> à comparer.</param>
        /// <param name="parametre2">Le deuxième objet <see cref="ConsultStockParam"/> à comparer.</param>
        /// <param name="ignorerLargeurColonne">
        ///   <para>Paramètre indiquant si la largeur des colonnes doit être prise en compte (false), ou non (true).</para>
        /// </param>
        public static bool EstConsultStockParamIdentique(ConsultStockParam parametre1, ConsultStockParam parametre2, bool ignorerLargeurColonne)
        {
            Requires.NotNull(parametre1, "parametre1");
            Requires.NotNull(parametre2, "parametre2");

            // The same instance, or two nulls, counts as identical without comparing any field.
            if (parametre1 == parametre2)
            {
                return true;
            }

            //Unité de stock de travail
            if (!string.Equals(parametre1.UniteStockId, parametre2.UniteStockId, StringComparison.Ordinal))
            {
                return false;
            }

            //Méthode de calcul des quantités
            if (parametre1.ConsultStockModeCalcul != parametre2.ConsultStockModeCalcul)
            {
                return false;
            }

            //Largeurs de colonne
            if (!ignorerLargeurColonne && parametre1.LargeurColonnes != parametre2.LargeurColonnes)
            {
                return false;
            }

            //Critères de tri
            if (!parametre1.CriteresTri.IsListEqual(parametre2.CriteresTri))
            {
                return false;
            }

            //2.00.03 - NbrChiffres
            if (parametre1.NbrChiffres != parametre2.NbrChiffres)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///   Fournit la liste des critères de tri utilisée par la requête web ou la grille du consult stock
        /// </summary>
        /// <param name="listeCriteresAUtiliser">
        ///   Liste des critères de tri demandés par l'utilisateur ou devant être tirée par défaut en première et dernière colonnes.
        /// </param>
        public static void DonnerListeCriteresTriFinaux(List<ConsultStockCritere> listeCriteresAUtiliser)
        {
            // A null list is left as it is; the list is changed in place and nothing is returned.
            if (listeCriteresAUtiliser != null)
            {
                //Toujours liste des produits tirée en première colonne
                if (!listeCriteresAUtiliser.Exists(c => c == ConsultStockCritere.Produit))
                    listeCriteresAUtiliser.Add(ConsultStockCritere.Produit);

                //Liste des contenants toujours en dernier
                if (!listeCriteresAUtiliser.Exists(c => c == ConsultStockCritere.Contenant))
                    listeCriteresAUtiliser.Add(ConsultStockCritere.Contenant);
            }
        }

        /// <summary>
        ///   <para>Initialiser la requête du consult stock en fonction du produit demandé.</para>
        /// </summary>
        /// <param name="requete">La requête du consult stock à initialiser.</param>
        /// <param name="produit">Le produit pris comme référence pour définir les critères/informations dans la requête.</param>
        public static void InitialiserRequetePourAutresArticlesSuivantProduit(ConsultStockRequete requete, Produit produit)
        {
            Requires.NotNull(produit, "produit");
            Requires.NotNull(requete, "requete");

            // The family filter is set only for saleable or non-saleable products that are not
            // Structure; for any other case FamPdtId keeps its earlier value.
            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal) 
                || string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.NON_COMMERCIALISABLE, StringComparison.Ordinal))
            {
                // Si pas de famille responsable en GestionStructurelle seul le produit existe
                if (!produit.Structure)
                {
                    requete.ConsultStockCriteresInfo.FamPdtId = produit.FamPdtId;
                }
            }

            // The criterion is always set to Produit, whatever the product type.
            requete.ConsultStockCritere = ConsultStockCritere.Produit;
        }
    }
}
