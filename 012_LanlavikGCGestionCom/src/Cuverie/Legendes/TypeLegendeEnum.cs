// Missing from the first commit, written from its callers (LegendeDAL reads it from Cuverie.LegendeRef.TypeLegendeId):
// how a legend's values are given. No file shows the codes: each member's code is its name.
namespace Lanlavik.GC.Cuverie.Legendes
{
    public enum TypeLegendeEnum
    {
        ValeurFixe,
        ValeurListe,
        ValeurPlage,
    }
}
