/*
 * Holds the stock menu settings. These are a PreferenceMenuStock choice and one boolean per stock
 * operation flagging whether its menu entry is visible. Every member is a serialized auto-property
 * with no logic.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ParamMenuStock
    {
        /// <summary>
        /// Enum-typed, so an unset value is the enum's zero value.
        /// </summary>
        [DataMember]
        public PreferenceMenuStockEnum PreferenceMenuStock { get; set; }

        /// <summary>
        /// Each Est…Visible flag is false when not set or absent from the payload.
        /// </summary>
        [DataMember]
        public bool EstVentesRCAVisible { get; set; }

        [DataMember]
        public bool EstMiseBtVisible { get; set; }

        [DataMember]
        public bool EstDeconditionnementVisible { get; set; }

        [DataMember]
        public bool EstReconditionnementVisible { get; set; }

        [DataMember]
        public bool EstDegorgementVisible { get; set; }

        [DataMember]
        public bool EstCapsuleAchatVisible { get; set; }

         [DataMember]
        public bool EstHabillageVisible { get; set; }

        [DataMember]
        public bool EstReceptionFournitureVisible { get; set; }

        [DataMember]
        public bool EstRecolteVisible { get; set; }

        /// <summary>
        /// One flag per operation: adding an operation means adding a new [DataMember] bool in the
        /// same pattern.
        /// </summary>
        [DataMember]
        public bool EstAchatCinqPourCentVisible { get; set; }

        [DataMember]
        public bool EstDegustationVisible { get; set; }

        [DataMember]
        public bool EstReceptionSucreVisible { get; set; }

        [DataMember]
        public bool EstChaptalisationVisible { get; set; }

        [DataMember]
        public bool EstFonteSucreVisible { get; set; }

        [DataMember]
        public bool EstCoupageVisible { get; set; }

        [DataMember]
        public bool EstMutageVisible { get; set; }

        [DataMember]
        public bool EstPerteVisible { get; set; }

        [DataMember]
        public bool EstDistillerieVisible { get; set; }

        [DataMember]
        public bool EstTravailAFaconVisible { get; set; }

        [DataMember]
        public bool EstReintegrationCooperativeVisible { get; set; }

        [DataMember]
        public bool EstDeclassementRepliVisible { get; set; }

        [DataMember]
        public bool EstVinBloqueVisible { get; set; }

        [DataMember]
        public bool EstCapsuleDestructionVisible { get; set; }

        [DataMember]
        public bool EstReintegrationVisible { get; set; }

        [DataMember]
        public bool EstMvtProduitOenoVisible { get; set; }

        [DataMember]
        public bool EstMouvementDiversVisible { get; set; }
    }
}
