/*
 * Data contract keyed by a Guid Id, exposing a code and label pair through ICodeLibelle.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class FoireSalon : ICodeLibelle
    {
        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Id carries the key marker; Code is not the key.
        /// </summary>
        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public string Libelle
        {
            get;
            set;
        }
    }
}
