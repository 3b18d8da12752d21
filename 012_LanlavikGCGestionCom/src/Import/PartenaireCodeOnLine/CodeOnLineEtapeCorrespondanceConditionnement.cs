/*
 * Holds the packaging correspondence rows of one step under a Guid key created per instance. The
 * row list starts empty and has a private setter, so rows are added to that instance. Nothing here
 * rejects two rows with the same partner code, so a search by code can return several matches.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineEtapeCorrespondanceConditionnement
    {
        [DataMember]
        [Key]
        public Guid IdFictifOutils {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();

        [DataMember]
        public List<CodeOnLineCorrespondanceConditionnement> ListeCorrespondances {
            get { return _listeCorrespondances; }
            private set { _listeCorrespondances = value; }
        }
        private List<CodeOnLineCorrespondanceConditionnement> _listeCorrespondances = new List<CodeOnLineCorrespondanceConditionnement>();
    }
}
