namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Resource keys of the inventory errors whose kinds (BusinessErrorKindsGestionCom.Inventaire) the inventory entry
    /// reports while it reads the campaigns of its fiscal warehouses; they follow the keys beside them.
    /// </summary>
    public static partial class BusinessErrorResGestionCom
    {
        public static partial class Inventaire
        {
            public static readonly string AucunDepotFiscal = "GestionCom.Stock.Erreur.Inventaire.AucunDepotFiscal";
            public static readonly string CampagnesIncompatibles = "GestionCom.Stock.Erreur.Inventaire.CampagnesIncompatibles";
        }
    }
}
