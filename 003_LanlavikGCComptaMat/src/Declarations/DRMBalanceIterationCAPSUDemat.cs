/*
 * Describes one line of a dematerialised capsule balance. Each line pairs a line nature and a tag
 * code with product, colour, packaging and capsule attributes, a payment mode, a direction and a
 * whole-number quantity. It is a plain data contract with no behaviour, filled by callers and
 * serialized as is.
 */
using System;

using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;

using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.ComptaMat.Ecriture;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceIterationCAPSUDemat
    {
        /// <summary>
        /// The nature comes from DeclarationCst's enum, letting one list hold lines of different
        /// natures and be split on this value.
        /// </summary>
        [DataMember]
        public DeclarationCst.NatureLigneItérationCAPSUDematEnum NatureLigne
        {
            get;
            set;
        }

        [DataMember]
        public CodeBaliseEnum CodeBalise
        {
            get;
            set;
        }

        [DataMember]
        public String CategPdt
        {
            get;
            set;
        }

        [DataMember]
        public String Couleur
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable here, unlike the non-nullable packaging type of the non-demat capsule line, so
        /// a line may carry no packaging at all.
        /// </summary>
        [DataMember]
        public TypeConditionnementEnum? TypeConditionnement
        {
            get;
            set;
        }

        [DataMember]
        public decimal Centilisation
        {
            get;
            set;
        }

        [DataMember]
        public String TypeCapsule
        {
            get;
            set;
        }

        [DataMember]
        public ParametreCst.ModePaieCapsEnum TypePaiement
        {
            get;
            set;
        }

        [DataMember]
        public String DetentionDroit
        {
            get;
            set;
        }

        /// <summary>
        /// The direction enum lets one line type hold both entries and exits; Quantite itself
        /// carries no sign rule here.
        /// </summary>
        [DataMember]
        public ParametreCst.MvtComptaMatSens Sens
        {
            get;
            set;
        }

        [DataMember]
        public String NatureMvt
        {
            get;
            set;
        }

        /// <summary>
        /// An Int32, unlike the Double quantities of the non-demat capsule line, so fractional
        /// counts cannot be held.
        /// </summary>
        [DataMember]
        public Int32 Quantite
        {
            get;
            set;
        }
    }
}
