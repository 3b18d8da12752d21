using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Avoirs;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contient les paramètres permettant à la fenêtre de paramétrage de l'éclatement du poids du port de savoir si elle doit faire un calcul et à quoi correspond le document entrant
    /// Si le document entrant n'a pas de document, la fenêtre sait qu'il faut calculer et non reset
    /// </summary>
    public class ParamOptimisationFraisPort
    {
        /// <summary>
        /// Document dont on doit réparatir le port
        /// </summary>
        public DocumentBase DocumentEntrant
        {
            // When this holds no document, the window computes the carriage split instead of
            // resetting it.
            get;
            set;
        }

        /// <summary>
        /// Nota : dans le cas des documents entrants, on en retourne que le premier car les documents sont normalement dans le même transporteur.
        /// </summary>
        public RetourCalculFraisPort RetourCalcul
        {
            // Result of the carriage-cost calculation; for incoming documents only the first
            // result is kept, since those documents share one carrier.
            get;
            set;
        }
    }
}
