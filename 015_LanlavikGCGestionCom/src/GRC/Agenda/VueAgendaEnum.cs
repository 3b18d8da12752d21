/*
 * Defines the agenda's four views: day, week, working week and month. The members carry no
 * explicit values, so they are numbered 0 to 3 in this order.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Support.Agenda;
using Lanlavik.GC.Common;              

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{          
    #region ENUM VueAgendaEnum

    /// <summary>
    /// Enumération définissant les vues disponibles de l'agenda.
    /// </summary>
    public enum VueAgendaEnum
    {
        Jour,
        Semaine,
        SemaineTravail,
        Mois
    } 

    #endregion 
}
