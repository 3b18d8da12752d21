namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Règles métiers associées aux entités de la classe ParamRegion.
    /// </summary>
    public static class ParamRegionRules
    {
        /// <summary>
        /// Contrôle de l'ensemble des stocks physique / fiscal dans les produits
        /// </summary>
        /// <param name="entiteAValider">ParamRegion à contrôler.</param>
        /// <param name="gestionErreur">Gestion des erreurs métier.</param>
        /// <param name="distinguerStockPhyBtParFisca">Permet de savoir si dans la base de donnée on a Distinguer Stock Phy Bt Par Fisca a vrai.</param>
        public static void ControlerStockPhyBtParFisca(ParamRegion entiteAValider, BusinessResult gestionErreur, bool distinguerStockPhyBtParFisca)
        {
            // Paying capsules on delivery requires physical bottled stock to be kept apart by tax
            // status; without that separation the setting is refused.
            if (entiteAValider.ModePaieCaps == ParametreCst.ModePaieCapsEnum.CapsuleEnLivv && !distinguerStockPhyBtParFisca)
            {
                gestionErreur.Violations.Add(
                    BusinessErrorKindsGestionCom.ParamStock.LivVenteCapsuleExiste, BusinessViolationLevel.Error, BusinessErrorResGestionCom.ParamStock.LivVenteCapsuleExiste);
            }
        }
    }
}
