/*
 * Streaming message parameters that carry two filters as message headers: a map of string pairs
 * for countries and an optional company id.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom
{
    [MessageContract]
    public class MigrationFiltreParameters : StreamParameters
    {
        ///<summary>Filtres sur les pays (id/code ISO)</summary>
        [MessageHeader]
        public Dictionary<string, string> ListePaysDelphi
        {
            get { return _listePaysDelphi; }
            set { _listePaysDelphi = value; }
        }
        /// <summary>
        /// Starts empty, so reading the map before any assignment gives an empty dictionary rather
        /// than null.
        /// </summary>
        private Dictionary<string, string> _listePaysDelphi = new Dictionary<string, string>();

        ///<summary>Filtres sur la société</summary>
        [MessageHeader]
        public Guid? SocieteId { get; set; }
    }
}
