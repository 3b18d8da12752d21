/*
 * Request message contract built on StreamParameters; every value it adds travels as a SOAP
 * header. Besides the period bounds and the two ids, it carries one string for each of six
 * register kinds, named like the register and line classes of this namespace. DebutDeclaration and
 * MoisDeclaration are separate headers, and nothing here checks how they relate.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    [MessageContract]
    public class RegistreEspagneStreamParameters : StreamParameters
    {
        #region Propriétés

        [MessageHeader]
        public DateTime DebutDeclaration { get; set; }

        [MessageHeader]
        public DateTime MoisDeclaration { get; set; }

        [MessageHeader]
        public Guid EntrFicId { get; set; }

        [MessageHeader]
        public Guid DrmId { get; set; }

        [MessageHeader]
        public string ArchiveDouaneMatierePremiere { get; set; }

        [MessageHeader]
        public string ArchiveDouaneElaboration { get; set; }

        [MessageHeader]
        public string ArchiveDouaneProduitFini { get; set; }

        [MessageHeader]
        public string ArchiveAgriMiseEnBouteille { get; set; }

        [MessageHeader]
        public string ArchiveAgriPratOenologique { get; set; }

        [MessageHeader]
        public string ArchiveAgriES { get; set; }

        #endregion
    }
}
