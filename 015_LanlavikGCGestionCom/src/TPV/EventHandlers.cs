/*
 * Delegate for events that move focus to a zone, passing FocusEventArgs.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
    using System;

    public delegate void FocusSurZoneEventHandler(object sender, FocusEventArgs e);
}
