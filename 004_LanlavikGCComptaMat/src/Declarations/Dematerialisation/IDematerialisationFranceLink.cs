namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Marks the managers of the FranceLink exchange formats (Interloire, Beaujolais), as
    /// <see cref="IDematerialisationActualys"/> marks the Actualys ones. No file calls a member
    /// through it: the managers' work goes through <see cref="DematerialisationManager"/>.
    /// </summary>
    public interface IDematerialisationFranceLink
    {
    }
}
