/*
 * Message-contract parameters for loading a list, derived from StreamParameters. InfosACharger is
 * sent as a message header. IdFictifOutils is a key Guid created per instance.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data.AdvancedFilter;
using System.Xml.Serialization;
using System.ServiceModel;

using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Tiers
{
    [MessageContract]
    public class TravauxClientListeChargerParameters :StreamParameters, IClientFournisseurListeChargerParameters
    {
        [MessageHeader]
        public InfosAChargerClientFournisseurListeEnum InfosACharger { get; set; }
        /// <summary>
        /// The field initializer calls Guid.NewGuid, so each new instance gets a distinct key that
        /// callers cannot set.
        /// </summary>
        Guid _idFictifOutils = Guid.NewGuid();
        [DataMember, Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
    }
}
