/*
 * Wrapper for a list of StatistiquesOdyssey recipient records, mapped from a payload member named
 * Resources in the same way ListeJobsOdyssey maps jobs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    [DataContract]
    public class ListeStatistiquesOdyssey
    {
        #region Membre privé

        private List<StatistiquesOdyssey> _statistiquesOdyssey = new List<StatistiquesOdyssey>();

        #endregion

        #region Accesseurs
        /// <summary>
        /// Liste des StatistiquesOdyssey
        /// </summary>
        [DataMember(Name = "Resources")]
        public List<StatistiquesOdyssey> StatistiquesOdyssey
        {
            get { return _statistiquesOdyssey; }
            // The private setter lets the serializer replace the list; other code fills the list
            // the getter returns.
            private set { _statistiquesOdyssey = value; }
        }
        #endregion
    }
}
