using System;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant le fournisseur de donnée nécessaire au calcul des mouvements de comptabilité matières qui proviennent
    /// d'un mouvement de produit oenologique.
    /// </summary>
    public class FournisseurProduitOenoMvtComptaMat :FournisseurAncetreMvtBase
    {
    }
}
