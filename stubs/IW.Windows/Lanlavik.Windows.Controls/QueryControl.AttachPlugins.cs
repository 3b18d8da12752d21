// Stands in for the maker's query control's plugin list (QueryControl.AttachPlugins, DetachAllPlugins): several search
// plugins attached at once (each searched from then on, as by AttachPlugin), and all of them detached (the attached grid
// then shows all its items).
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Controls
{
    public partial class QueryControl
    {
        /// <summary>Attaches each plugin (search plugins only).</summary>
        public void AttachPlugins(IEnumerable<IQueryPlugin> plugins)
        {
            if (plugins == null) throw new ArgumentNullException("plugins");
            foreach (IQueryPlugin plugin in plugins)
            {
                var recherche = plugin as SearchPlugin;
                if (recherche == null) throw new NotSupportedException(plugin == null ? "null" : plugin.GetType().FullName);
                AttachPlugin(recherche);
            }
        }

        /// <summary>Detaches every plugin: nothing is searched any more.</summary>
        public void DetachAllPlugins()
        {
            _plugins.Clear();
            Search();
        }
    }
}
