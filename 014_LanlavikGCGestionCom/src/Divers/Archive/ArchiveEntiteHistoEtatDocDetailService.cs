using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers.Archive.DAL;
using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Divers.Archive
{
  /// <summary>
  /// Service permettant de gérer l'archive [$ItemNom]
  /// </summary>
  [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteService.tt", "1.0.0.0")]
  class ArchiveEntiteHistoEtatDocDetailService : ArchiveEntiteServiceBase
  {
    #region Déclaration des propriétés
    internal override string NomArchive
    {
      get { return EnumHelper.GetDataValue<FichierArchiveEnum>(FichierArchiveEnum.HistoEtatDocDetail); }
    }
    #endregion
    
    #region Déclaration des fonctions
    internal override BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre)
    {
      var resultListeLignes = new BusinessResult<List<string[]>>();      
      var dal = new ArchiveEntiteHistoEtatDocDetailDAL();
      var resultLigne = dal.DonnerListeLigne(filtre);
      resultListeLignes.Merge(resultLigne);
      if (resultListeLignes.IsSuccess)
      {
        resultListeLignes.Value = new List<string[]> { ArchiveDescriptionHelper.DonnerEnteteColonne(FichierArchiveEnum.HistoEtatDocDetail) };
        resultListeLignes.Value.AddRange(resultLigne.Value);
      }
     
      return resultListeLignes;
    }
    #endregion
  }
}
