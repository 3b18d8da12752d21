/*
 * Pairs a decimal quantity with a list of arcs, as a plain data holder with no logic of its own;
 * the list is not created here, so Arcs stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using Lanlavik.DAL;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Entities.Rules;
using Lanlavik.GC.Cuverie.Rules.QT;
using Lanlavik.GC.Cuverie.Rules.Traçabilité;
using IW.Data;
using Lanlavik;
using LanlavikTranslationHelper;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Entities.DomainValues;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Cuverie.Entities.DomainValues;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    /// <summary>
    /// Visible only inside its own assembly; both properties have public setters, so callers fill
    /// Quantite and Arcs after construction.
    /// </summary>
    internal class DetailVentilationReliquats
    {
        /// <summary>
        /// Quantité
        /// </summary>
        internal decimal Quantite { get; set; }

        /// <summary>
        /// Liste des Arcs relatifs à la ventilation
        /// </summary>
        internal List<Arc> Arcs { get; set; }
    }
}
