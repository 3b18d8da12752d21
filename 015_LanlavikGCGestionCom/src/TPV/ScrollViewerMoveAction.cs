/*
 * Scroll moves for a ScrollViewer: None is 0, and the eight line and page moves take the
 * sequential codes 1 to 8.
 */
namespace Lanlavik.GC.GestionCom.TPV
{
    using System;

    [Flags]
    public enum ScrollViewerMoveAction
    {
        None = 0,
        LineUp = 0x1,
        LineDown = 0x2,
        LineLeft = 0x3,
        LineRight = 0x4,
        PageUp = 0x5,
        PageDown = 0x6,
        PageLeft = 0x7,
        PageRight = 0x8
    }
}
