using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules.Declarations;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Produits;
using static Lanlavik.GC.GestionCom.Produits.LotRules;
using System;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    ///   Permet de transmettre les données au méthodes <see cref="ChaptalisationTransformation.VersMvtStock(out MvtStock, Guid, Chaptalisation, FournisseurChaptalisationMvtComptaMat, Lanlavik.Data.BusinessResult)"/>
    ///   et <see cref="ChaptalisationTransformation.VersMvtComptaMat(Chaptalisation, FournisseurChaptalisationMvtComptaMat,out Lanlavik.Data.BusinessResult)"/>.
    /// </summary>
    public class FournisseurChaptalisationMvtComptaMat : FournisseurAncetreMvtBase
    {

    }
}
