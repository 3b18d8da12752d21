using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers.Archive.Meta;
using static Lanlavik.GC.GestionCom.Documents.DocumentCst;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Divers.Archive
{
  using Compta = Lanlavik.Compta;
  /// <summary>
  /// Service permettant de gérer l'archive [$ItemNom]
  /// </summary>
  [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteService.tt", "1.0.0.0")]
  class ArchiveEntiteCodeTvaService : ArchiveEntiteServiceBase
  {
    #region Déclaration des propriétés
    internal override string NomArchive
    {
      get { return EnumHelper.GetDataValue<FichierArchiveEnum>(FichierArchiveEnum.CodeTva); }
    }
    #endregion
    
    #region Déclaration des fonctions
    internal override BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre)
    {
      var resultListeLignes = new BusinessResult<List<string[]>>();

      string codeTva;
      string comptes;
      string libelleCode;
      string SensFacture;
      string taux;
      string dateDebut;
      string dateFin;

      //Service TvaV2
      var extV1 =  new Progiciel.ServiceModel.ExternalContextV1();
      ServiceContext.Current.CopyToExternalContext(extV1);

      var serviceTva = ServiceProvider.Instance.GetService<Compta.External.ComptaGenerale.TVAs.ITvaServiceV2>();
      var resultListeTva = serviceTva.ChargerListeTVA(
        extV1,
        new Compta.External.ComptaGenerale.TVAs.TVAParamV1 { EntrepriseId = filtre.EntrepriseFacturanteId, ExerciceId = filtre.Id });

      resultListeLignes.Merge(resultListeTva, BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);
      if (!resultListeLignes.IsSuccess) return resultListeLignes;

      //On rempli la liste de taux existant des codes TVA avec le taux principal
      //Ainsi la liste des taux contiennent toutes les infos pour afficher les codes comptable facilement

      resultListeLignes.Value = new List<string[]> { ArchiveDescriptionHelper.DonnerEnteteColonne(FichierArchiveEnum.CodeTva) };
      
      var dictionaryCompte = new Dictionary<Guid, Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.CompteV1>();
      
      foreach (Compta.External.ComptaGenerale.TVAs.TVAV1 tvaV1 in resultListeTva.Value)
      {
        if (tvaV1.ListeValeurTaux == null)
        {
          tvaV1.ListeValeurTaux = new List<Compta.External.ComptaGenerale.TVAs.ValeurTauxTVAV1>();
        }
        
        //Rempli le taux principal
        tvaV1.ListeValeurTaux.Add(new Compta.External.ComptaGenerale.TVAs.ValeurTauxTVAV1
        {
          DateDebut = tvaV1.DateDebut,
          DateFin = tvaV1.DateFin,
          Taux = tvaV1.Taux
        });

        comptes = string.Empty;
        libelleCode = string.Empty;

        if (tvaV1.CompteId != null)
        {
          Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.CompteV1 compteTrouver;
          if (!dictionaryCompte.TryGetValue(tvaV1.CompteId.Value, out compteTrouver))
          {
            var compteService = ServiceProvider.Instance.GetService<Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.ICompteServiceV1>();
            var retourChargementCompte = compteService.ChargerCompteDossierParId(
              extV1,
              new Compta.External.ComptaGenerale.ParametresGeneraux.Comptes.CompteParamV1 { EntrepriseId = filtre.EntrepriseFacturanteId, ExerciceId = filtre.Id },
              tvaV1.CompteId.Value);

            resultListeLignes.Merge(retourChargementCompte, BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);
            if (!resultListeLignes.IsSuccess) return resultListeLignes;

            compteTrouver = retourChargementCompte.Value;
            dictionaryCompte.Add(tvaV1.CompteId.Value, compteTrouver);
          }

          comptes = compteTrouver.Numero;
          libelleCode = compteTrouver.Libelle;
        }

        //Création des colonnes
        codeTva = tvaV1.Code.PadRight(2);
        comptes = comptes.PadRight(12);
        libelleCode = tvaV1.Libelle.PadRight(30);

        switch (tvaV1.TypeCode)
        {
          case Compta.External.ComptaGenerale.TVAs.TypeCodeTvaV1.Achat: SensFacture = EnumHelper.GetDataValue<SensFacturationEnum>(SensFacturationEnum.Achat); break;
          case Compta.External.ComptaGenerale.TVAs.TypeCodeTvaV1.Vente: SensFacture = EnumHelper.GetDataValue<SensFacturationEnum>(SensFacturationEnum.Vente); break;
          default: SensFacture = "  "; break;
        }

        foreach (var taxe in tvaV1.ListeValeurTaux)
        {
          //Mise en format des valeurs
          taux = taxe.Taux.HasValue ? taxe.Taux.Value.ToString("000.00000", CultureInfo.InvariantCulture) : string.Empty;
          dateDebut = taxe.DateDebut.HasValue ? taxe.DateDebut.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : string.Empty;
          dateFin = taxe.DateFin.HasValue ? taxe.DateFin.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : string.Empty;

          //On ajoute le taux
          resultListeLignes.Value.Add(new[] { codeTva, comptes, libelleCode, SensFacture, taux, dateDebut, dateFin });
        }
      }
      
      return resultListeLignes;
    }
    #endregion
  }
}
