/*
 * Delegates for stock screen events; the print/export handler also receives the button that
 * triggered it, ahead of the usual sender and arguments.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;

    public delegate void AjouterFournitureEventHandler(object sender, AjouterFournitureEventArgs e);

    public delegate void ChargementGridColonneAEditerEventHandler(object sender, EventArgs e);

    public delegate void ImpressionExportEventHandler(ImpressionStockAvanceeModule.BoutonDeclencheEnum boutonDeclenche, object sender, EventArgs e);
}
