/*
 * Records a monthly closing for one till (TPVCaisseId) for the month in MoisAnnee. It holds an
 * optional collaborator, a sync state and a list of per-company TPVClotureMensuelleSociete totals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class TPVClotureMensuelle
    {
        #region Membres

        private List<TPVClotureMensuelleSociete> _tPVClotureMensuelleSociete = new List<TPVClotureMensuelleSociete>();

        #endregion

        #region Properties

        /// <summary>
        /// CollaborateurId is nullable, so a closing can exist with no collaborator attached.
        /// </summary>
        [DataMember()]
        public Guid? CollaborateurId { get; set; }

        [DataMember()]
        public CommonCst.EtatSynchro EtatSynchroId { get; set; }

        /// <summary>
        /// MoisAnnee is a full DateTime, and this class places no limit on its day or time part.
        /// </summary>
        [DataMember()]
        public DateTime MoisAnnee { get; set; }

        [DataMember()]
        public Guid TPVCaisseId { get; set; }

        [DataMember()]
        public List<TPVClotureMensuelleSociete> TPVClotureMensuelleSociete
        {
            get { return _tPVClotureMensuelleSociete; }
            private set { _tPVClotureMensuelleSociete = value; }
        }

        #endregion

    }
}
