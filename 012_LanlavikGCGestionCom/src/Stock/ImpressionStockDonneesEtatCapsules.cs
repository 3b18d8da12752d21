/*
 * Holds the capsule totals for a stock print row, exposed as DonneesEtatCapsule on
 * ImpressionStockIterationARTICLE. Type, colour, volume and label are text, while opening and
 * closing stock and inbound and outbound quantities are doubles.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;

    [DataContract]
    public class ImpressionStockDonneesEtatCapsules
    {
        #region Public Properties

        [DataMember]
        public string TypeCapsule { get; set; }

        [DataMember]
        public string CouleurCapsule { get; set; }

        [DataMember]
        public string VolumeCapsule { get; set; }

        [DataMember]
        public string LibCapsule { get; set; }

        [DataMember]
        public double StockDebutCapsule { get; set; }

        [DataMember]
        public double StockFinCapsule { get; set; }

        [DataMember]
        public double EntreesCapsule { get; set; }

        [DataMember]
        public double SortiesCapsule { get; set; }

        #endregion Public Properties
    }
}
