/*
 * One value of a catalogue filter, marked by a Guid Key. It holds a code and a previous code, a
 * colour, a label, a display order, a LieA string, and flags for selected and visible.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class ValeurFiltreCatalogue
    {
        #region Properties

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public string CodePrec { get; set; }

        [DataMember()]
        public string Couleur { get; set; }

        /// <summary>
        /// EstSelectionne and EstVisible are separate flags, so a value can be selected while
        /// hidden.
        /// </summary>
        [DataMember()]
        public bool EstSelectionne { get; set; }

        [DataMember()]
        public bool EstVisible { get; set; }

        [Key()]
        [DataMember()]
        public Guid Id { get; set; }

        [DataMember()]
        public string Libelle { get; set; }

        [DataMember()]
        public string LieA { get; set; }

        [DataMember()]
        public int Ordre { get; set; }


        #endregion
    }
}
