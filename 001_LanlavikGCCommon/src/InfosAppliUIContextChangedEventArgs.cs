using System;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// arguments pour le notifier des informations appli
    /// </summary>
    public class InfosAppliUIContextChangedEventArgs : EventArgs
    {
    }
}
