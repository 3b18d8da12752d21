using System;
using Telerik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    /// <summary>
    /// Definition de vue de la semaine de travail.
    /// </summary>
    /// <remarks>Source Telerik</remarks>
    public class SemaineTravailViewDefinition : WeekViewDefinition
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public SemaineTravailViewDefinition() { }
    }
}
