using System;

using IW = Lanlavik.Windows;

using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UrlHelp;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Permet de gérer les règles de l'interface graphique des transporteurs
    /// </summary>
    public static class TransporteurUIRules
    {
        #region Méthodes
        /// <summary>
        /// Initialise un tiers
        /// </summary>
        /// <param name="transporteurUI">Tiers métier à initialiser</param>
        public static void Initialiser(TransporteurUI transporteurUI)
        {
            // A new carrier is created first, because its rules initialise that entity. The
            // shipping-cost UI object is then created and initialised by its own rules.
            transporteurUI.Tiers = new Transporteur();
            TransporteurRules.Initialiser(transporteurUI.Tiers);

            transporteurUI.FraisPortUI = new FraisPortTransporteurUI();
            FraisPortTransporteurUIRules.Initialiser(transporteurUI.FraisPortUI);

        }
        #endregion
    }
}
