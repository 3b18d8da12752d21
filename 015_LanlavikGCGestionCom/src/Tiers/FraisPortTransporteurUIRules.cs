using IW.Common.ComponentModel;


namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe contenant les règles de l'objet FraisPortTransporteurUI
    /// </summary>
    public static class FraisPortTransporteurUIRules
    {

        /// <summary>
        /// Permet d'initialiser le frais de port transporteur avec un nouveau frais de port
        /// </summary>
        /// <param name="fraisPortTransporteurUIfraisPortUI">Le frais de port transporteur UI à initialiser</param>
        public static void Initialiser(FraisPortTransporteurUI fraisPortTransporteurUIfraisPortUI)
        {

            // Any existing shipping cost object is replaced rather than reset; a null argument
            // throws here.
            fraisPortTransporteurUIfraisPortUI.FraisPortTransporteur = new FraisPortTransporteur();
        }

    }

}
