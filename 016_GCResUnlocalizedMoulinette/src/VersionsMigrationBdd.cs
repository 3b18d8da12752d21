/*
 * Gives the expected database version for a schema name, with one sealed subclass per migration
 * target. The abstract base holds five protected version strings that each subclass sets in its
 * constructor. DonnerVersionParSchema picks one by schema name and returns it as a System.Version.
 * Each string is parsed only on its first lookup and then cached, so the strings must be set
 * before any lookup.
 */
using System;

namespace GC.Res.Unlocalized.Moulinette
{
public abstract class VersionsMigrationBdd
{
    /// <summary>
    /// Each cache field stays null until its property is first read. It then keeps the parsed
    /// Version for the life of the instance.
    /// </summary>
    private  Version _communVersionAttendue;
    private  Version _cuverieVersionAttendue;
    private  Version _gcComptatMatVersionAttendue;
    private  Version _gcGammaVersionAttendue;
    private  Version _gcGestComVersionAttendue;
    
    /// <summary>
    /// The switch is an exact, case-sensitive match on five names, so "commun" or " Commun" falls
    /// through to the default at the end.
    /// </summary>
    public Version DonnerVersionParSchema(string schema)
    {
        switch (schema)
        {
            case "Commun": 
                return CommunVersionAttendue;
            case "Cuverie":
                return CuverieVersionAttendue;
            case "GCComptaMat":
                return GCComptaMatVersionAttendue;
            case "GCGamma":
                return GCGammaVersionAttendue;
            case "GCGestCom":
                return GCGestComVersionAttendue;
        }

        // An unknown schema gets new Version(), which is 0.0. That is lower than any version the
        // subclasses set, because all of them start with major 12 or 13.
        return new Version();
    }

    /// <summary>
    /// The setter is protected so only subclasses can fill it. System.Version parses the text as
    /// integer components, so "13.49.067" becomes major 13, minor 49, build 67, and the leading
    /// zero is lost.
    /// </summary>
    protected string CommunVersionAttendueString { get; set; }
    private Version CommunVersionAttendue
    {
        get
        {
            // After the first read, changing the matching string has no effect because the cached
            // value is returned. A null or malformed string throws here, on first use, not when it
            // is assigned.
            if (_communVersionAttendue == null)
            {
                _communVersionAttendue = new Version(CommunVersionAttendueString);
            }
            return _communVersionAttendue;
        }
    }

    protected string CuverieVersionAttendueString { get; set; }
    private Version CuverieVersionAttendue
    {
        get
        {
            if (_cuverieVersionAttendue == null)
            {
                _cuverieVersionAttendue = new Version(CuverieVersionAttendueString);
            }
            return _cuverieVersionAttendue;
        }
    }

    protected string GCComptaMatVersionAttendueString { get; set; }
    private Version GCComptaMatVersionAttendue
    {
        get
        {
            if (_gcComptatMatVersionAttendue == null)
            {
                _gcComptatMatVersionAttendue = new Version(GCComptaMatVersionAttendueString);
            }
            return _gcComptatMatVersionAttendue;
        }
    }

    protected string GCGammaVersionAttendueString { get; set; }
    private Version GCGammaVersionAttendue
    {
        get
        {
            if (_gcGammaVersionAttendue == null)
            {
                _gcGammaVersionAttendue = new Version(GCGammaVersionAttendueString);
            }
            return _gcGammaVersionAttendue;
        }
    }

    protected string GCGestComVersionAttendueString { get; set; }
    private Version GCGestComVersionAttendue
    {
        get
        {
            if (_gcGestComVersionAttendue == null)
            {
                _gcGestComVersionAttendue = new Version(GCGestComVersionAttendueString);
            }
            return _gcGestComVersionAttendue;
        }
    } 
}

/// <summary>
/// Each subclass only fills in the five strings, one per schema handled by DonnerVersionParSchema.
/// Adding a schema needs a new string, cache field, property and switch case in the base.
/// </summary>
public sealed class VersionsMigrationBddV1350 : VersionsMigrationBdd
{
        public VersionsMigrationBddV1350()
            : base()
        {
            CommunVersionAttendueString = "13.49.067";
            CuverieVersionAttendueString = "13.49.054";
            GCComptaMatVersionAttendueString = "13.49.072";
            GCGammaVersionAttendueString = "13.49.051";
            GCGestComVersionAttendueString = "13.49.069";

        }
}

public sealed class VersionsMigrationBddV1300 : VersionsMigrationBdd
{
    public VersionsMigrationBddV1300()
        : base()
    {
        // All five schemas expect the same version in this subclass, unlike V1350, V1360, V1370
        // and V1380, which set a different build number per schema.
        CommunVersionAttendueString = "12.99.036";
        CuverieVersionAttendueString = "12.99.036";
        GCComptaMatVersionAttendueString = "12.99.036";
        GCGammaVersionAttendueString = "12.99.036";
        GCGestComVersionAttendueString = "12.99.036";
    }
}

public sealed class VersionsMigrationBddV1310 : VersionsMigrationBdd
{
    public VersionsMigrationBddV1310()
        : base()
    {
        CommunVersionAttendueString = "13.09.034";
        CuverieVersionAttendueString = "13.09.034";
        GCComptaMatVersionAttendueString = "13.09.034";
        GCGammaVersionAttendueString = "13.09.034";
        GCGestComVersionAttendueString = "13.09.034";
    }
}

public sealed class VersionsMigrationBddV1370 : VersionsMigrationBdd
{
    public VersionsMigrationBddV1370()
        : base()
    {
        CommunVersionAttendueString = "13.69.033";
        CuverieVersionAttendueString = "13.69.008";
        GCComptaMatVersionAttendueString = "13.69.105";
        GCGammaVersionAttendueString = "13.69.009";
        GCGestComVersionAttendueString = "13.69.088";
    }
}

public sealed class VersionsMigrationBddV1360 : VersionsMigrationBdd
{
    public VersionsMigrationBddV1360()
        : base()
    {
        CommunVersionAttendueString = "13.59.034";
        CuverieVersionAttendueString = "13.59.005";
        GCComptaMatVersionAttendueString = "13.59.024";
        GCGammaVersionAttendueString = "13.59.001";
        GCGestComVersionAttendueString = "13.59.040";
    }
}

public sealed class VersionsMigrationBddV1380 : VersionsMigrationBdd
{
    public VersionsMigrationBddV1380()
        : base()
    {
        // Build numbers compare as integers, so 13.83.807 is greater than 13.83.800 and 13.83.802.
        CommunVersionAttendueString = "13.83.800";
        CuverieVersionAttendueString = "13.83.800";
        GCComptaMatVersionAttendueString = "13.83.807";
        GCGammaVersionAttendueString = "13.83.800";
        GCGestComVersionAttendueString = "13.83.802";
    }
}

}
