/*
 * Answers, for a movement type id, whether operations may be recorded before or after the
 * movement. Both methods return false for a null or empty id and for any id outside their fixed
 * list of CuverieCst.TypeMvt values.
 */
using System;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public static class TypeMvtRules
    {
        /// <summary>
        /// Unlike the after-movement list, this one admits Perte and Sortie but not EntreeStock or
        /// InventaireDeDepart. For example, Perte gives true here and false in
        /// AutoriseOperationsApresMouvement.
        /// </summary>
        public static bool AutoriseOperationsAvantMouvement(string typeMvtId)
        {
            return !typeMvtId.IsNullOrEmpty() &&
                (
                CuverieCst.TypeMvt.Apport.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Assemblage.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Chaptalisation.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.FonteSucre.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.MiseBt.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Perte.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.RegroupementBarriques.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Remplissage.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Sortie.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Transfert.Equals(typeMvtId)
                );
        }

        /// <summary>
        /// This list admits EntreeStock and InventaireDeDepart, which the before-movement list
        /// lacks, and drops Perte and Sortie. The other eight types are shared by both methods.
        /// </summary>
        public static bool AutoriseOperationsApresMouvement(string typeMvtId)
        {
            return !typeMvtId.IsNullOrEmpty() &&
                (
                CuverieCst.TypeMvt.Apport.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Assemblage.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Chaptalisation.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.FonteSucre.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.EntreeStock.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.InventaireDeDepart.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.MiseBt.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.RegroupementBarriques.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Remplissage.Equals(typeMvtId) ||
                CuverieCst.TypeMvt.Transfert.Equals(typeMvtId)
                );
        }
    }
}
