// Missing from the first commit: the payment constants that the GestionCom entities type their
// properties with. Only the enums this part's entities name are declared; their values (and the
// codes they stand for) come with the parts that read them.
namespace Lanlavik.GC.GestionCom.Reglements
{
    public static partial class ReglementCst
    {
        /// <summary>Kind of payment of a payment mode.</summary>
        public enum TypeReglementEnum
        {
        }

        /// <summary>Direction of a cash movement at the point of sale.</summary>
        public enum SensMvtEspece
        {
        }

        /// <summary>Kind of cash movement at the point of sale.</summary>
        public enum TypeMvtEspece
        {
        }

        /// <summary>Kind of image resource of a coin or note.</summary>
        public enum TypeRessource
        {
        }
    }
}
