using System;

namespace Lanlavik.GC.Common
{

    /// <summary>
    /// Géneric personne physique base iteration
    /// </summary>
    public class PersonnePhysiqueBaseIteration : RGIterationBase
    {
        /// <summary>Property Nom</summary>
        /// <returns>Nom</returns>
        public override string Nom { get { return "PersonnePhysique"; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonnePhysiqueBaseIteration"/> class.
        /// </summary>
        /// <param name="alias">The alias.</param>
        public PersonnePhysiqueBaseIteration(String alias)
        {
            // The iteration's only field is Prenom, bound to the PersonnePhysique table under the
            // alias passed in; the variable name does not reflect the table it holds.
            TablePersonnePhysique tableElementGeographique = new TablePersonnePhysique(alias);
            // NomId and the SQL column share the same constant, so renaming Prenom changes both
            // the lookup id and the column name.
            RGChampBase champ = new RGChampBase()
            {
                NomId = PersonnePhysiqueBaseRGChampCst.Prenom,
                ChampBDD = new FieldDescription(PersonnePhysiqueBaseRGChampCst.Prenom, tableElementGeographique),
            };
            // Champs is filled here, so an iteration built by this constructor always holds
            // exactly one field.
            Champs.Add(champ);
        }
    }

    /// <summary>
    /// Constantes RG Champs pour les personnes physiques
    /// </summary>
    public static class PersonnePhysiqueBaseRGChampCst
    {
        //Champs Table Personne Physique
        /// <summary>
        /// RG champ prénom
        /// </summary>
        public static readonly String Prenom = "Prenom";
    }
}
