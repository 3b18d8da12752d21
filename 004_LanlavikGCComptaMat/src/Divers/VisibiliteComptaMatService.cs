// Missing from the first commit, written from its caller (part 014 VisibiliteGestionComService.ChargerListeVisibilite): the
// visibility of the ComptaMat concepts. No file shows a read behind any of them: each gives the module's visibility and is
// visible, as the default branch of its GestionCom sibling (VisibiliteGestionComService.ChargerVisibilite) does.
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Divers
{
    public partial class VisibiliteComptaMatService
    {
        /// <summary>The visibilities of the concepts, each once.</summary>
        public void ChargerListeVisibilite(List<VisibiliteComptaMatEnum> concepts, out List<VisibiliteComptaMat> visibilites, out BusinessResult br)
        {
            br = new BusinessResult();
            visibilites = new List<VisibiliteComptaMat>();
            foreach (VisibiliteComptaMatEnum concept in concepts ?? new List<VisibiliteComptaMatEnum>())
            {
                if (visibilites.Find(v => v.Concept == concept) == null)
                {
                    visibilites.Add(new VisibiliteComptaMat { Concept = concept, Visible = true });
                }
            }
        }
    }
}
