/*
 * Holds a Guid-keyed dictionary of EntrFisc and one of ParamEntrFisc together, set once by the
 * constructor and read through getters.
 */
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ParamPourControleEntrFisc
    {
        private readonly Dictionary<Guid, EntrFisc> _listeEntrFisc;
        public Dictionary<Guid, EntrFisc> ListeEntrFisc
        {
            get { return _listeEntrFisc; }
        }

        private readonly Dictionary<Guid, ParamEntrFisc> _listeParamEntrFisc;
        public Dictionary<Guid, ParamEntrFisc> ListeParamEntrFisc
        {
            get { return _listeParamEntrFisc; }
        }

        /// <summary>
        /// Each dictionary goes through Requires.NotNull and is then stored by reference, so later
        /// changes made through the caller's dictionaries show up in both properties.
        /// </summary>
        public ParamPourControleEntrFisc(Dictionary<Guid, EntrFisc> listeEntrFisc, Dictionary<Guid, ParamEntrFisc> listeParamEntrFisc)
        {
            Requires.NotNull(listeEntrFisc, "listeEntrFisc");
            Requires.NotNull(listeParamEntrFisc, "listeParamEntrFisc");

            _listeEntrFisc = listeEntrFisc;
            _listeParamEntrFisc = listeParamEntrFisc;
        }
    }
}
