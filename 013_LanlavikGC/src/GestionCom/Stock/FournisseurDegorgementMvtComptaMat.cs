using System;
using Lanlavik;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Gamma.External;
using Lanlavik.GC.ComptaMat.Rules.Transformations;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Fournisseur de données pour les mouvements de comptabilité matières liés aux dégorgements.
    /// </summary>
    public class FournisseurDegorgementMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
