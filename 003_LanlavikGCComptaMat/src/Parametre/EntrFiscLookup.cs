/*
 * Flat lookup projection of a fiscal warehouse, without data contract attributes. It puts the
 * company name, the registration numbers, a description, the postal code and the city into plain
 * strings, next to the three capsule flags and the two capsule payment modes also found on
 * EntrFisc.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class EntrFiscLookup
    {
        #region Propriétés

        [Key]
        public Guid Id { get; set; }

        public string RaisonSociale { get; set; }

        public string NrCVI { get; set; }

        public string NrAccise { get; set; }

        public string DescriptionEntrFisc { get; set; }

        public string CodePostal { get; set; }

        public string Ville { get; set; }

        public bool CapsBanal { get; set; }

        public bool CapsBanac { get; set; }

        public bool CapsPerso { get; set; }

        public ParametreCst.ModePaieCapsEnum ModePaieCapsBanal { get; set; }

        public ParametreCst.ModePaieCapsEnum ModePaieCapsPerso { get; set; }


        #endregion
    }
}
