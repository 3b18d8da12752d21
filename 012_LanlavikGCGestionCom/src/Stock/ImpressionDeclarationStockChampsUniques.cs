/*
 * Gathers the single-value fields printed once on a stock declaration. These are the company
 * label, fiscal entity address, current date, campaign bounds, CVI and interpro numbers, and five
 * decimal volumes.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionDeclarationStockChampsUniques
    {
        [DataMember]
        public string LibelleSociete
        {
            get;
            set;
        }

        [DataMember]
        public string AdresseEntrFisc
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is non-nullable, so any unset date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DtDuJour
        {
            get;
            set;
        }

        /// <summary>
        /// DtDebutCampagne and DtFinCampagne bound the campaign. Nothing here checks that the start
        /// precedes the end.
        /// </summary>
        [DataMember]
        public DateTime DtDebutCampagne
        {
            get;
            set;
        }

        [DataMember]
        public DateTime DtFinCampagne
        {
            get;
            set;
        }
        [DataMember]
        public string NrCVI
        {
            get;
            set;
        }
        [DataMember]
        public string NrInterpro
        {
            get;
            set;
        }
        /// <summary>
        /// The five volume fields are non-nullable decimals, so any volume left unset prints as 0.
        /// </summary>
        [DataMember]
        public decimal VolumeReintegrationCercleChampagne
        {
            get;
            set;
        }

        [DataMember]
        public decimal VolumeReintegrationCercleCoteaux
        {
            get;
            set;
        }

        [DataMember]
        public decimal VolumeReintegrationBtChampagne
        {
            get;
            set;
        }

        [DataMember]
        public decimal VolumeReintegrationBtCoteaux
        {
            get;
            set;
        }

        [DataMember]
        public decimal VolumeRemiseCercle
        {
            get;
            set;
        }
    }
}
