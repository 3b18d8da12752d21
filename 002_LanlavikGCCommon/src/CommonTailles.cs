// Missing from the first commit, written from its caller (part 013 ReceptionDonneesDocumentConnecteurRules): the common field
// sizes (characters) that imports check, each as its name tells.
namespace Lanlavik.GC.Common
{
    public static partial class CommonTailles
    {
        public static readonly int TailleCommun3Chars = 3;
        public static readonly int TailleCommun5Chars = 5;
        public static readonly int TailleCommun8Chars = 8;
        public static readonly int TailleCommun14Chars = 14;
        public static readonly int TailleCommun100Chars = 100;
        public static readonly int TaillePropriete90 = 90;
        public static readonly int TaillePropriete255 = 255;
    }
}
