// Written from its caller (part 015's history purge, which names the companies by their file's code): the file
// (dossier) of the company shown.
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteView
    {
        /// <summary>The company's file (null when the company carries none).</summary>
        public Dossier Dossier { get { return Entity == null ? null : Entity.Dossier; } }
    }
}
