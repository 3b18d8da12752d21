/*
 * Wrapper for a list of JobOdyssey entries, read from a payload whose list sits under a member
 * named Resources.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class ListeJobsOdyssey
    {
        #region Membre privé

        /// <summary>
        /// Initialized empty, so a freshly constructed wrapper exposes an empty list, not null.
        /// </summary>
        private List<JobOdyssey> _jobsOdyssey = new List<JobOdyssey>();

        #endregion

        #region Accesseurs
        /// <summary>
        /// Liste des JobsOdyssey
        /// </summary>
        [DataMember(Name = "Resources")]
        public List<JobOdyssey> JobsOdyssey
        {
            get { return _jobsOdyssey; }
            private set { _jobsOdyssey = value; }
        }
        #endregion
    }
}
