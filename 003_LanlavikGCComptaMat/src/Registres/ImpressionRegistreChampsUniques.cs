/*
 * Gathers the single-value fields printed on a register: the base print data, plus ZZ-prefixed
 * title, period, column title, draft and option values. Most options are held as strings rather
 * than bools, so this class does not fix which values they accept. Only ZZBrouillon is a bool and
 * ZZDateFinImpression a DateTime.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [DataContract]
    public class ImpressionRegistreChampsUniques
    {
        #region Constructeur
        /// <summary>
        /// Created up front so InfoBase can be filled right after construction. The private setter
        /// leaves callers setting its fields rather than replacing the object.
        /// </summary>
        private ImpressionComptaMatChampUniqueRG _InfoBase = new ImpressionComptaMatChampUniqueRG();
         #endregion

        #region Méthodes publiques
        /// <summary>
        /// Infos de base d'impression de registre
        /// </summary>
        [DataMember]
        public ImpressionComptaMatChampUniqueRG InfoBase
        {
            get { return _InfoBase; }
            private set
            {
                _InfoBase = value;
            }
        }

        /// <summary>
        /// Afficher les balises Interpro Bloc F
        /// </summary>
        [DataMember]
        public string ZZAfficherBalisesInterpro
        {
            get;
            set;
        }
        [DataMember]
        public string ZZTitreForme
        {
            get;
            set;
        }
        [DataMember]
        public string ZZPeriode
        {
            get;
            set;
        }
        /// <summary>
        /// The only bool among the option flags, so it defaults to false when never set.
        /// </summary>
        [DataMember]
        public bool ZZBrouillon
        {
            get;
            set;
        }

        [DataMember]
        public string ZZTitreColonneVolumeEntre
        {
            get;
            set;
        }

        [DataMember]
        public string ZZTitreColonneVolumeSorti
        {
            get;
            set;
        }

        [DataMember]
        public string ZZVAAEditer
        {
            get;
            set;
        }

        [DataMember]
        public string ZZDeriveAEditer
        {
            get;
            set;
        }

        [DataMember]
        public string ZZCapsuleAEditer
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when never assigned.
        /// </summary>
        [DataMember]
        public DateTime ZZDateFinImpression
        {
            get;
            set;
        }

        /// <summary>
        /// Held as text, while the similarly named ImpressionRegistreES.SelectionArtsNonMvt is a
        /// bool. The same holds for ZZTriAvecMillesime against TriMillesime.
        /// </summary>
        [DataMember]
        public string ZZSelectArtsNonMvt
        {
            get;
            set;
        }

        [DataMember]
        public string ZZTriAvecMillesime
        {
            get;
            set;
        }

        [DataMember]
        public string ZZTypeRegistreESChampenois
        {
            get;
            set;
        }
        #endregion
    }
}
