using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Code, 0, is the default. The code for Libelle is shortened to "Libel".
    /// </summary>
    public enum ModeTriCatalogueTPVEnum
    {
        [EnumValueDescription("Code", "Code")]   Code,

        [EnumValueDescription("Libel", "Libel")] Libelle,

        // named by callers (the till catalogue's rules): the sort by name, as Libelle
        Nom = Libelle
    }
}
