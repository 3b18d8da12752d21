// Missing from the first commit, written from its callers: the kind of a measure profile.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypeProfilMesuresEnum
    {
        TPAN,
        ProfilDegustation,
        ProfilFermentation,
        ProfilCourbes,
        /// <summary>No kind (a lookup filter value); no file shows its code.</summary>
        Aucun,
        // named by callers; no file shows its code
        Fermentation,
        SuiviMaturite,
        GroupeMesuresAnalyses,
        GroupeMesuresFermentation,
    }
}
