/*
 * Per-tiers settings for one document type: mail and paper form names, an optional mail template
 * id and a number of copies.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.CFGIP.General.Metier.Impression;
using Lanlavik.CFGIP.General.Metier.Archivage.MsgElectroInstitutionnels.EchangeMailsTracesInstitutionnels;
using Lanlavik.CFGIP.General.Metier.Archivage.MsgElectroInstitutionnels;
using Lanlavik.GC.Common;
using Lanlavik.Data.DataContracts;
using Lanlavik.GC.Common.Impressions;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class FormeDocumentTiers
    {
        [DataMember]
        public string FormMail { get; set; }
        [DataMember]
        public string FormPapier { get; set; }
        [DataMember]
        public Guid? FormModeleMailId { get; set; }
        [DataMember]
        public int NbExemplaires { get; set; }
        [DataMember]
        public TiersCst.TypeFormeDocumentEnum TypeFormeDocument { get; set; }

        /// <summary>
        /// Never serialized: it is not a data member and XML serialization ignores it. Each
        /// instance built with new gets a fresh random Guid, so the key attribute has a distinct
        /// value per object even though the class has no stored id.
        /// </summary>
        [XmlIgnore]
        [Data.KeyAttribute]
        public Guid IdFictifOutils { get => _idFictifOutils; private set => _idFictifOutils = value; }
        private Guid _idFictifOutils = Guid.NewGuid();
    }
}
