// Missing from the first commit, written from its callers (SaisieFamilleTiersForm, which hands the module the lookup's
// identifier when the families window is opened from the family lookup, and the module's save, which copies the saved
// family into it): the family lookup reads back, in that identifier, the id of the family saved.
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieFamilleTiersModule
    {
        /// <summary>L'identifiant du lookup qui a ouvert l'écran, ou null.</summary>
        private IdentifiantLookup _identifiantLookup;

        /// <summary>Garde l'identifiant du lookup qui a ouvert l'écran : l'id de la famille enregistrée y sera recopié.</summary>
        internal void InitialiserCle(IdentifiantLookup identifiantLookup)
        {
            _identifiantLookup = identifiantLookup;
        }

        /// <summary>Recopie l'id de la famille courante dans l'identifiant du lookup qui a ouvert l'écran, s'il y en a un.</summary>
        private void CopierEntiteCouranteDansEntiteSelectionneeLookup(FamilleTiers familleTiers)
        {
            if (_identifiantLookup != null && familleTiers != null)
            {
                _identifiantLookup.Identifiant = familleTiers.Id;
            }
        }
    }
}
