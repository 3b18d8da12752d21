using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Produits;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de base des fournisseurs de données pour les mouvements AchatVente
    /// </summary>
    public class FournisseurAchatVenteMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
