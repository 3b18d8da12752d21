/*
 * Configures the code-and-label service for Stade1270 rows in TablesGC.Cuverie.Stade. Code,
 * colour, visibility and order are editable, and code and order are required. Code is unique, and
 * the system-data id is flagged as system data and unique.
 */
using Lanlavik.Data;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class StadeService1270 : CodeLibelleServiceBaseCV1270<Stade1270>, IStadeService1270
    {
        protected override void InitialiserContexte(CodeLibelleContexte1270 contexte)
        {
            // The base defaults are applied first so the settings below override them.
            base.InitialiserContexte(contexte);
            //CodeDescription
            contexte.CodeDescription.EstObligatoire = true;
            contexte.CodeDescription.EstSaisissable = true;
            contexte.CodeDescription.EstUnique = true;
            //CouleurDescription
            contexte.CouleurDescription.EstSaisissable = true;
            //VisibiliteDescription
            contexte.VisibiliteDescription.EstSaisissable = true;
            // The visibility flag is mapped to the field named VisibleDansLesListes.
            contexte.VisibiliteDescription.NomChamp = "VisibleDansLesListes";
            contexte.NomTable = TablesGC.Cuverie.Stade;
            //OrdreDescritpion
            contexte.OrdreDescritpion.EstObligatoire = true;
            contexte.OrdreDescritpion.EstSaisissable = true;
            //DonneeSystemeIdDescription
            contexte.DonneeSystemeIdDescription.EstDonneeSysteme = true;
            contexte.DonneeSystemeIdDescription.EstUnique = true;
        }
    }
}
