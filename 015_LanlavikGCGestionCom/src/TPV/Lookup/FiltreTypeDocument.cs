/*
 * Document types for lookup filtering: Facture is described as "FA" and Ticket as "TK" through
 * EnumValueDescription. No explicit values are given, so Facture is 0 and Ticket is 1.
 */
namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using System;
    using System.Linq;
    using Lanlavik.CFGIP.General.Divisions;
    using Lanlavik.CFGIP.General.Parametres;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.CFGIP.General.Client;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.Attributes;
    using System.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;

    public enum FiltreTypeDocument
    {
        [EnumValueDescription("FA", "FA")]
        Facture,
        [EnumValueDescription("TK", "TK")]
        Ticket
    }
}
