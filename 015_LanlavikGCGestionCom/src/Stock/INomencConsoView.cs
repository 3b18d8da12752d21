/*
 * Exposes the NomencConsoView, whether the Condi display mode is on, the settable expanded state
 * of the synthesis, and the nomenclature deletion message.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface INomencConsoView
    {
        #region Proprietes
        NomencConsoView NomencConsoView { get; }
        bool ModeAffichageCondi { get; }
        bool SyntheseExpanded { get; set; }

        String MsgSuppressionNomenclature {get;}
        #endregion
    }
}
