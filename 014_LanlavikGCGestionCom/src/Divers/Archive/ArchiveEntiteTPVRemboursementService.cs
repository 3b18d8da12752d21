namespace Lanlavik.GC.GestionCom.Divers.Archive
{
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Divers.Archive.DAL;
    using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteService.tt", "1.0.0.0")]
    internal class ArchiveEntiteTPVRemboursementService : ArchiveEntiteServiceBase
    {
        internal override string NomArchive
        {
            get
            {
                return EnumHelper.GetDataValue(FichierArchiveEnum.TPVRemboursement);
            }
        }

        internal override BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre)
        {
            BusinessResult<List<string[]>> bResult = new BusinessResult<List<string[]>>();
            BusinessResult<List<string[]>> brDAL = new ArchiveEntiteTPVRemboursementDAL().DonnerListeLigne(filtre);
            bResult.Merge(brDAL);
            if (bResult.IsSuccess)
            {
                bResult.Value = new List<string[]>() { ArchiveDescriptionHelper.DonnerEnteteColonne(FichierArchiveEnum.TPVRemboursement) };
                bResult.Value.AddRange(brDAL.Value);
            }
            return bResult;
        }
    }
}
