using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Title entry settings read by the form, including the Gamma parameter mode.
    /// </summary>
    public interface ISaisieTitreMouvementModule
    {
        /// <summary>
        /// Indique si la saisie du titre est en modale ou non.
        /// </summary>
        bool OuvertEnModale { get; }

        /// <summary>
        /// Indique si l'on se trouve en mode gestion de paramétrage Gamma Dti Plus
        /// </summary>
        bool EstParametrageGammaDTIPlus { get; }

        /// <summary>
        /// Indique si l'on se trouve en mode gestion de paramétrage Concerto
        /// </summary>
        bool EstParametrageConcerto { get; }

        /// <summary>
        /// Gamma parameter settings used by the title entry.
        /// </summary>
        ParamGamma ParamGamma { get; }
    }
}
