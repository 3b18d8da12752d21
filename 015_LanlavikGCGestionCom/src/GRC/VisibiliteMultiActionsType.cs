// GC's own values of the campaign statistics' summary layout (Lanlavik GC client), written from its callers (the statistics
// form prints the comparison chart when the summary is not split per campaign): the summary view's VisibiliteMultiActions is
// Collapsed for a single campaign, Visible for several.
using System.Windows;

namespace Lanlavik.GC.GestionCom.GRC
{
    public static class VisibiliteMultiActionsType
    {
        /// <summary>The summary is not split per campaign (one campaign).</summary>
        public static readonly Visibility SansDecoupage = Visibility.Collapsed;
    }
}
