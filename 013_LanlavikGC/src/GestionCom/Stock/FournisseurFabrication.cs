using Lanlavik.GC.GestionCom.Livre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe des données nécessaires aux transformations de la fabrication
    /// </summary>
    public class FournisseurFabrication : FournisseurFabricationMvtComptaMat
    {

    }
}
