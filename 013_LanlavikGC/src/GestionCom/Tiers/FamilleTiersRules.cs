using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.GC.Requests;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Tiers
{
  public static class FamilleTiersRules
  {
    #region Validation de l'objet remonté de l'IHM

    /// <summary>
    /// Valide si l'objet famille remonté de l'ihm est correct
    /// </summary>
    /// <param name="famille"></param>
    /// <returns></returns>
    public static BusinessResult ValiderFamilleTiers(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (famille != null)
      {
        resultat.Merge(EstCodeFamilleTiersRempli(famille));
        resultat.Merge(EstTypeFamilleTiersRempli(famille));
        resultat.Merge(EstLibelleFamilleTiersRempli(famille));
        resultat.Merge(EstRemiseLigneCompriseEntreZeroEtCent(famille));
        resultat.Merge(EstRemisePiedCompriseEntreZeroEtCent(famille));
        resultat.Merge(EstTypeRegroupementBLRenseigner(famille));
        resultat.Merge(EstTypeRegroupementCMRenseigner(famille));
        resultat.Merge(EstTypeRegroupementRSRenseigner(famille));
        resultat.Merge(EstSituationTVARempli(famille));
        // Runs for both roles before the radical checks, so a mismatching account can be reported
        // alongside a missing radical.
        resultat.Merge(EstCompteCorrespondantARadical(famille));
        // Radical checks apply only to the role the family holds; the other role's radical may be
        // empty.
        if (famille.FamilleClient)
        {
          resultat.Merge(EstRadicalClientValide(famille));
          resultat.Merge(EstRadicalCptClientRenseigner(famille));
        }
        if (famille.FamilleFournisseur)
        {
          resultat.Merge(EstRadicalFournisseurValide(famille));
          resultat.Merge(EstRadicalCptFournisseurRenseigner(famille));
        }
      }
      return resultat;
    }
    /// <summary> Vérifie que le radical des clients est valide </summary>
    static BusinessResult EstRadicalClientValide(FamilleTiers famille)
    {
      var resultat = new BusinessResult();
      // A null RadicalCpteClient is measured as empty; the emptiness check below reports it.
      if (famille.FamilleClient &&
          (famille.RadicalCpteClient ?? string.Empty).Length != Common.CommonCst.TailleDonnees.RADICAL_COMPTE_CLIENT_FOURNISSEUR_TAILLE)
      {
        resultat.AddError(() => famille.RadicalCpteClient,
          BusinessErrorKindsGestionCom.FamilleTiers.RadicalCompteDoitComporterTroisCaracteres,
          BusinessErrorResGestionCom.FamilleTiers.RadicalCompteDoitComporterTroisCaracteres
        );
      }
      return resultat;
    }

    /// <summary> Vérifie que le radical des fournisseurs est valide </summary>
    static BusinessResult EstRadicalFournisseurValide(FamilleTiers famille)
    {
      var resultat = new BusinessResult();
      if (famille.FamilleFournisseur &&
          (famille.RadicalCpteFournisseur ?? string.Empty).Length != Common.CommonCst.TailleDonnees.RADICAL_COMPTE_CLIENT_FOURNISSEUR_TAILLE)
      {
        resultat.AddError(() => famille.RadicalCpteFournisseur,
          BusinessErrorKindsGestionCom.FamilleTiers.RadicalCompteDoitComporterTroisCaracteres,
          BusinessErrorResGestionCom.FamilleTiers.RadicalCompteDoitComporterTroisCaracteres
        );
      }
      return resultat;
    }

    /// <summary> Vérifie que le compte généraux correspond au radical </summary>
    static BusinessResult EstCompteCorrespondantARadical(FamilleTiers famille)
    {
      var resultat = new BusinessResult();
      // An empty account is accepted; only a filled account must start with the radical, compared
      // ignoring case.
      if (famille.FamilleClient &&
        !string.IsNullOrEmpty(famille.CompteClient) &&
        !famille.CompteClient.StartsWith(famille.RadicalCpteClient ?? string.Empty, StringComparison.OrdinalIgnoreCase))
      {
        resultat.AddError(() => famille.CompteClient,
          BusinessErrorKindsGestionCom.FamilleTiers.CompteCentralisateurDifferentRadical,
          BusinessErrorResGestionCom.FamilleTiers.CompteCentralisateurDifferentRadical,
          famille.CompteClient,
          famille.RadicalCpteClient);
      }
      // Same rule for suppliers, checked independently, so a family that is both can get two
      // errors.
      if (famille.FamilleFournisseur &&
        !string.IsNullOrEmpty(famille.CompteFournisseur) &&
        !famille.CompteFournisseur.StartsWith(famille.RadicalCpteFournisseur ?? string.Empty, StringComparison.OrdinalIgnoreCase))
      {
        resultat.AddError(() => famille.CompteFournisseur,
          BusinessErrorKindsGestionCom.FamilleTiers.CompteCentralisateurDifferentRadical,
          BusinessErrorResGestionCom.FamilleTiers.CompteCentralisateurDifferentRadical,
          famille.CompteFournisseur,
          famille.RadicalCpteFournisseur);
      }
      return resultat;
    }

    /// <summary> Vérifie que le code est rempli </summary>
    static BusinessResult EstCodeFamilleTiersRempli(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (StringHelper.IsNullOrEmpty(famille.Code))
      {
        resultat.AddError(() => famille.Code,
          BusinessErrorKindsGestionCom.FamilleTiers.CodeFamilleObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.CodeFamilleObligatoire
        );
      }
      return resultat;
    }

    /// <summary> Vérifie que le type de la famille est rempli </summary>
    static BusinessResult EstTypeFamilleTiersRempli(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      // At least one of client or supplier must be set; the error is attached to FamilleClient.
      if (!famille.FamilleClient && !famille.FamilleFournisseur)
      {
        resultat.AddError(() => famille.FamilleClient,
          BusinessErrorKindsGestionCom.FamilleTiers.TypeFamilleObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.TypeFamilleObligatoire
        );
      }

      return resultat;
    }

    /// <summary> Vérifie que le libellé de la famille est rempli </summary>
    static BusinessResult EstLibelleFamilleTiersRempli(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (StringHelper.IsNullOrEmpty(famille.Libelle))
      {
        resultat.AddError(() => famille.Libelle,
          BusinessErrorKindsGestionCom.FamilleTiers.LibelleFamilleObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.LibelleFamilleObligatoire
        );
      }
      return resultat;
    }

    /// <summary> Vérifie que la situation TVA a été renseigner pour la famille de tiers </summary>
    static BusinessResult EstSituationTVARempli(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (StringHelper.IsNullOrEmpty(famille.SituationTVAId))
      {
        resultat.AddError(() => famille.SituationTVAId,
          BusinessErrorKindsGestionCom.FamilleTiers.SituationTVAFamilleObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.SituationTVAFamilleObligatoire
        );
      }

      return resultat;
    }

    /// <summary> Vérifie que le remise de pied est compris entre 0 et 100 </summary>
    static BusinessResult EstRemisePiedCompriseEntreZeroEtCent(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      // An unset discount is valid; only a given value must fall between 0 and 100.
      if (!famille.RistournePied.HasValue)
        return resultat;

      if (!PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(famille.RistournePied.Value).IsSuccess)
      {
        resultat.AddError(() => famille.RistournePied,
          BusinessErrorKindsGestionCom.FamilleTiers.RistourneDePied,
          BusinessErrorResGestionCom.FamilleTiers.RistourneDePied
        );
      }
      return resultat;
    }

    /// <summary> Vérifie que la remise de ligne est compris entre 0 et 100 </summary>
    static BusinessResult EstRemiseLigneCompriseEntreZeroEtCent(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (!famille.RistourneLigne.HasValue)
        return resultat;

      if (!PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(famille.RistourneLigne.Value).IsSuccess)
      {
        resultat.AddError(() => famille.RistourneLigne,
          BusinessErrorKindsGestionCom.FamilleTiers.RistourneDeLigne,
          BusinessErrorResGestionCom.FamilleTiers.RistourneDeLigne
        );
      }
      return resultat;
    }

    /// <summary> Vérifie le code remplit pour type de regroupement BL </summary>
    static BusinessResult EstTypeRegroupementBLRenseigner(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (string.IsNullOrEmpty(famille.TypeRegroupementBL))
        resultat.AddError(() => famille.TypeRegroupementBL,
          BusinessErrorKindsGestionCom.FamilleTiers.RegroupementBL,
          BusinessErrorResGestionCom.FamilleTiers.RegroupementBL);

      return resultat;
    }

    /// <summary> Vérifie le code remplit pour type de regroupement CM </summary>
    static BusinessResult EstTypeRegroupementCMRenseigner(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (string.IsNullOrEmpty(famille.TypeRegroupementCM))
        resultat.AddError(() => famille.TypeRegroupementCM,
          BusinessErrorKindsGestionCom.FamilleTiers.RegroupementCM,
          BusinessErrorResGestionCom.FamilleTiers.RegroupementCM);

      return resultat;
    }

    /// <summary> Vérifie si le type de regroupement RS a bien été renseigné </summary>
    static BusinessResult EstTypeRegroupementRSRenseigner(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (string.IsNullOrEmpty(famille.TypeRegroupementRS))
        resultat.AddError(() => famille.TypeRegroupementRS,
          BusinessErrorKindsGestionCom.FamilleTiers.RegroupementRS,
          BusinessErrorResGestionCom.FamilleTiers.RegroupementRS);

      return resultat;
    }

    /// <summary> Vérifie que le rétraissement des radicaux comptes client </summary>
    static BusinessResult EstRadicalCptClientRenseigner(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (string.IsNullOrEmpty(famille.RadicalCpteClient))
        resultat.AddError(() => famille.RadicalCpteClient,
          BusinessErrorKindsGestionCom.FamilleTiers.RadicalCompteClientObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.RadicalCompteClientObligatoire
        );

      return resultat;
    }

    /// <summary> Vérifie que le rétraissement des radicaux comptes fournisseurs </summary>
    static BusinessResult EstRadicalCptFournisseurRenseigner(FamilleTiers famille)
    {
      var resultat = new BusinessResult();

      if (string.IsNullOrEmpty(famille.RadicalCpteFournisseur))
        resultat.AddError(() => famille.RadicalCpteFournisseur,
          BusinessErrorKindsGestionCom.FamilleTiers.RadicalCompteFournisseurObligatoire,
          BusinessErrorResGestionCom.FamilleTiers.RadicalCompteFournisseurObligatoire
        );

      return resultat;
    }

    #endregion

    /// <summary>
    /// Filtre la liste avec les paramètres du filtre
    /// </summary>
    /// <param name="liste"></param>
    /// <param name="filtre"></param>
    /// <returns></returns>
    public static IEnumerable<FamilleTiersListe> FiltrerListeFamilleTiersListe(IEnumerable<FamilleTiersListe> liste, FamilleTiersListeFiltre filtre)
    {
      // Evaluated lazily: the filter is applied when the result is enumerated, not when this
      // returns.
      return liste.Where(familleTiers => RespecterVisibilite(familleTiers, filtre));
    }

    /* ----------------------------------------------
     * Vérifie que l'element respecte filtre familleTiers Filtre
     * et la visibilité du filtre
     *----------------------------------------------*/
    /// <summary>
    /// Vérifie que l'element respecte filtre familleTiersFiltre et la visibilité du filtre
    /// </summary>
    /// <param name="familleTiersListe"></param>
    /// <param name="filtre"></param>
    /// <returns> Retourne true si l'élément respecte le filtre ainsi que la visibilité sinon retourne false </returns>
    public static bool RespecterVisibilite(FamilleTiersListe familleTiersListe, FamilleTiersListeFiltre filtre)
    {
      Requires.NotNull(filtre, "filtre");
      Requires.NotNull(familleTiersListe, "familleTiersListe");

      // FiltreUtilisable set shows unusable items too; FiltreVisibilite set shows hidden items
      // too. Otherwise only usable, visible items pass.
      return ((filtre.FiltreUtilisable) || (!familleTiersListe.Inutilisable))
              && ((filtre.FiltreVisibilite) || (familleTiersListe.Visibilite));
    }

    /// <summary>
    /// Créer un objet FamilleTiersListe à partir d'un FamilleTiers
    /// </summary>
    /// <param name="famille"></param>
    /// <returns></returns>
    public static FamilleTiersListe FamilleTiersToFamilleTiesListe(FamilleTiers famille)
    {
      Requires.NotNull(famille, "famille");
      return new FamilleTiersListe
      {
        Code = famille.Code,
        Id = famille.Id,
        FamilleClient = famille.FamilleClient,
        FamilleFournisseur = famille.FamilleFournisseur,
        Libelle = famille.Libelle,
        Inutilisable = famille.Inutilisable,
        Visibilite = famille.Visibilite

      };
    }

    /// <summary>
    /// Builds a flag value: client gives Vente, supplier gives Achat, both give Vente | Achat,
    /// neither gives 0.
    /// </summary>
    public static TypeDocumentTaxeEnum RenvoiTypeDocumentTaxeSelonFamilleTiers(FamilleTiers famille)
    {
      Requires.NotNull(famille, "famille");
      TypeDocumentTaxeEnum resultat = 0;

      if (famille.FamilleClient)
        resultat = resultat | TypeDocumentTaxeEnum.Vente;

      if (famille.FamilleFournisseur)
        resultat = resultat | TypeDocumentTaxeEnum.Achat;

      return resultat;
    }

    /// <summary> Initialise comptes / primeur / radicaux </summary>
    /// <param name="familleTiers"></param>
    /// <param name="paramGenCompta"></param>
    public static void InitialiserAvecParamGenCompta(FamilleTiers familleTiers, ParamGenCompta paramGenCompta)
    {
      Requires.NotNull(paramGenCompta, "paramGenCompta");

      // Fills client accounts and clears supplier ones, then the reverse for suppliers. When both
      // flags are set, both sets of accounts are filled.
      if (familleTiers != null)
      {
        if (familleTiers.FamilleClient)
        {
          familleTiers.CompteClient = paramGenCompta.CompteCentralisateurClient;
          familleTiers.ComptePrimeur = paramGenCompta.CompteCentralisateurClientPrimeur;
          familleTiers.RadicalCpteClient = paramGenCompta.RadicalComptesClients;
          // The unused account is set to null but the unused radical to an empty string.
          familleTiers.CompteFournisseur = null;
          familleTiers.RadicalCpteFournisseur = string.Empty;
        }

        if (familleTiers.FamilleFournisseur)
        {
          if (!familleTiers.FamilleClient)
          {
            familleTiers.CompteClient = null;
            familleTiers.ComptePrimeur = null;
            familleTiers.RadicalCpteClient = string.Empty;
          }
          familleTiers.CompteFournisseur = paramGenCompta.CompteCentralisateurFournisseur;
          familleTiers.RadicalCpteFournisseur = paramGenCompta.RadicalComptesFournisseurs;
        }
      }
    }

     /// <summary>
     /// Turning the client type off also turns EDI compatibility off; turning it on leaves that
     /// setting unchanged.
     /// </summary>
     public static void ReagirChangementTypeClient(FamilleTiers familleTiers,bool typeClient)
    {
      Requires.NotNull(familleTiers, "familleTiers");

      if(!typeClient)
      {
        familleTiers.EstDocCompatibleEDI = false; 
      }
    }
  }
}
