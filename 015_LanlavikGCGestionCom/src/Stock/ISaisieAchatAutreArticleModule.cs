using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Lets a purchase entry know whether stock locations must be entered.
    /// </summary>
    public interface ISaisieAchatAutreArticleModule
    {
        /// <summary>
        /// Same check as DepotGereEmplacements, applied to the current depot.
        /// </summary>
        bool DepotCourantGereEmplacements();

        /// <summary>
        /// Appel la route DepotGereEmplacements
        /// </summary>
        bool DepotGereEmplacements(Guid DepotId);
    }
}
