/*
 * Data contract holding code and id collections wrapped in StringCollectionContainer2, an output
 * folder in DossierSortie, an EnvoyerPDF flag and a remote site id kept as a string.
 */
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
    [DataContract]
    public class SynchroSDInterop
    {
        /// <summary>
        /// None of these properties is initialized, so each is null until assigned, unlike the
        /// collections in SynchroSD, which start empty.
        /// </summary>
        [DataMember]
        public StringCollectionContainer2 CodesClient { get; set; }
        [DataMember]
        public StringCollectionContainer2 CodesCollaborateur { get; set; }
        [DataMember]
        public StringCollectionContainer2 CodesFournisseur { get; set; }
        [DataMember]
        public StringCollectionContainer2 CodesRepresentant { get; set; }
        [DataMember]
        public StringCollectionContainer2 CodesTransporteur { get; set; }
        [DataMember]
        public string DossierSortie { get; set; }
        [DataMember]
        public StringCollectionContainer2 IdsProduit { get; set; }
        [DataMember]
        public StringCollectionContainer2 CodesVendeur { get; set; }
        [DataMember]
        public StringCollectionContainer2 IdsDocument { get; set; }
        [DataMember]
        public bool EnvoyerPDF { get; set; }
        [DataMember]
        public StringCollectionContainer2 IdsActTiers { get; set; }
        /// <summary>
        /// A string rather than a Guid, so no Guid format is enforced here.
        /// </summary>
        [DataMember]
        public string IdSiteDistant { get; set; }
    }
}
