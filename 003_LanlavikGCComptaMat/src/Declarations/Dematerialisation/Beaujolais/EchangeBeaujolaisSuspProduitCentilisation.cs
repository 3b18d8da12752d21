/*
 * Groups one Centilisation with the entrees-vin-suspendus and sorties-vin-suspendus records for
 * that packaging, written as three ordered XML elements. It also holds a dictionary of
 * DRMBalanceIterationBALAN lists that only data contract serialization carries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspProduitCentilisation
    {
        #region "Propriétés de la classe (serialisees)"

        [XmlElement("conditionnement-produit", Order = 1)]
        [DataMember]
        public Centilisation ConditionnementProduit { get; set; }

        [DataMember]
        [XmlElement("entrees-vin-suspendus", Order = 2)]
        public EchangeBeaujolaisSuspEntrees EntreesVinSuspendus { get; set; }

        [DataMember]
        [XmlElement("sorties-vin-suspendus", Order = 3)]
        public EchangeBeaujolaisSuspSorties SortiesVinSuspendus { get; set; }

        #endregion

        #region "Roperties de la classe (non serialisees)"

        /// <summary>
        /// XmlIgnore is required because XmlSerializer cannot serialize dictionaries. Keys are
        /// nullable, but Dictionary still throws ArgumentNullException when a null key is added or
        /// looked up.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> DicBalisesIterationsBALAN { get; private set; } = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();

        #endregion
    }
}
