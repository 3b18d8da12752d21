#if INTEROP
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public static class ReglementUITransformation
    {
        public static ReglementInterop ReglementUIVersReglementInterop(ReglementUI reglementUI)
        {
            ReglementInterop reglementInterop = null;

            if (reglementUI != null)
            {
                reglementInterop = new ReglementInterop();

                reglementInterop.Id = reglementUI.Id;
                reglementInterop.NrReglement = reglementUI.NrReglement;
                reglementInterop.SocieteId = reglementUI.SocieteId;
                reglementInterop.TiersId = reglementUI.TiersId;
                reglementInterop.ModeReglementCode = reglementUI.ModeReglementCode;
                reglementInterop.Montant = reglementUI.Montant;
                reglementInterop.Dt = reglementUI.Dt;
                reglementInterop.DeviseCode = reglementUI.DeviseCode;
                reglementInterop.CompteBanque = reglementUI.CptBq;
                reglementInterop.SiteId = reglementUI.SiteId;
                reglementInterop.ModeSaisie = reglementUI.ModeSaisie;
                reglementInterop.Reference = reglementUI.Reference;

                foreach (MvtAffectation mvtAffectation in reglementUI.Affectations)
                {
                    reglementInterop.Affectations.Add(MvtAffectationTransformation.MvtAffectationVersMvtAffectationInterop(mvtAffectation));
                }
            }

            return reglementInterop;
        }
    }
}
#endif
