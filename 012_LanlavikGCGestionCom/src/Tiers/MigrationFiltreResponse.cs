/*
 * Response that is both a message contract and a data contract, carrying a list of
 * FiltreAvecValeursInterop under ListeFiltreErreurMigration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    [DataContract]
    public class MigrationFiltreResponse : ResponseBase
    {
        /// <summary>
        /// Starts empty, so a response with no migration errors returns an empty list rather than
        /// null; the private setter keeps the list instance fixed for callers.
        /// </summary>
        private List<FiltreAvecValeursInterop> _listeFiltreErreurMigration =
            new List<FiltreAvecValeursInterop>();

        [DataMember]
        public List<FiltreAvecValeursInterop> ListeFiltreErreurMigration
        {
            get { return _listeFiltreErreurMigration; }
            private set { _listeFiltreErreurMigration = value; }
        }
    }
}
