using System;

using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
#region MazError

using Lanlavik.GC.Requests;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Classe qui regroupe les règles de gestion des rôles des tiers
  /// </summary>
  public static class GestionRolesTiersRules
  {
    #region Client

    /// <summary>
    /// Le client possède un des rôles suivants : 
    /// chauffeur, dépot, desitnataire, donneur d'ordre, fournisseur, représentant, vendeur, collaborateur, représentant fiscal.
    /// </summary>
    /// <param name="client"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(ClientSaisie client)
    {
      // A natural person and a legal entity are checked against different role sets, for example
      // only a legal entity counts as fiscal representative or carrier.
      if (client.TypeDenomination == TypeDenomination.PersonnePhysique)
      {
        return client.GestionRolesTiers.EstCollaborateur ||
          client.GestionRolesTiers.EstDepot ||
          client.GestionRolesTiers.EstFournisseur ||
          client.GestionRolesTiers.EstRepresentant ||
          client.GestionRolesTiers.EstVendeur;
      }
      else
      {
        return client.GestionRolesTiers.EstDepot ||
          client.GestionRolesTiers.EstFournisseur ||
          client.GestionRolesTiers.EstRepresentantFiscal ||
          client.GestionRolesTiers.EstTransporteur;
      }
    }
    #endregion

    #region Collaborateur

    /// <summary> Le collaborateur possède un des rôles suivants : client, dépot, fournisseur, représentant, vendeur </summary>
    public static bool PossedeAutreRole(CollaborateurGC collaborateur)
    {
      return collaborateur.GestionRolesTiers.EstClient ||
        collaborateur.GestionRolesTiers.EstDepot ||
        collaborateur.GestionRolesTiers.EstFournisseur ||
        collaborateur.GestionRolesTiers.EstRepresentant ||
        collaborateur.GestionRolesTiers.EstVendeur;
    }
    #endregion

    #region Dépôt

    /// <summary>
    /// Le depot possède un des rôles suivants : 
    /// chauffeur, client, donneur d'ordre, fournisseur, représentant, représentant fiscal, vendeur, collaborateur.
    /// </summary>
    /// <param name="unDepot"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(Depot unDepot)
    {
      return unDepot.GestionRolesTiers.EstClient ||
        unDepot.GestionRolesTiers.EstCollaborateur ||
        unDepot.GestionRolesTiers.EstFournisseur ||
        unDepot.GestionRolesTiers.EstRepresentant ||
        unDepot.GestionRolesTiers.EstRepresentantFiscal ||
        unDepot.GestionRolesTiers.EstTransporteur ||
        unDepot.GestionRolesTiers.EstVendeur;
    }
    #endregion

    #region Fournisseur

    /// <summary>
    /// Le fournisseur possède un des rôles suivants : 
    /// dépot, chauffeur, destinataire, donneur d'ordre, client, représentant, vendeur, collaborateur, représentant fiscal.
    /// </summary>
    /// <param name="fournisseur"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(FournisseurSaisie fournisseur)
    {
      // Mirrors the client rule with client in place of supplier.
      if (fournisseur.TypeDenomination == TypeDenomination.PersonnePhysique)
      {
        return fournisseur.GestionRolesTiers.EstCollaborateur ||
          fournisseur.GestionRolesTiers.EstClient ||
          fournisseur.GestionRolesTiers.EstDepot ||
          fournisseur.GestionRolesTiers.EstRepresentant ||
          fournisseur.GestionRolesTiers.EstVendeur;
      }
      else
      {
        return fournisseur.GestionRolesTiers.EstClient ||
          fournisseur.GestionRolesTiers.EstDepot ||
          fournisseur.GestionRolesTiers.EstRepresentantFiscal ||
          fournisseur.GestionRolesTiers.EstTransporteur;
      }
    }
    #endregion

    #region Représentant

    /// <summary>
    /// Le représentant possède un des rôles suivants : 
    /// dépot, client, donneur d'ordre, fournisseur,vendeur, collaborateur.
    /// </summary>
    /// <param name="representant"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(Representant representant)
    {
      return representant.GestionRolesTiers.EstClient ||
        representant.GestionRolesTiers.EstDepot ||
        representant.GestionRolesTiers.EstFournisseur ||
        representant.GestionRolesTiers.EstCollaborateur ||
        representant.GestionRolesTiers.EstVendeur;
    }
    #endregion

    #region Représentant fiscal

    /// <summary>
    /// Le représentant fiscal possède un des rôles suivants : 
    /// client, dépot, donneur d'ordre, fournisseur, transporteur.
    /// </summary>
    /// <param name="representantFiscal"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(RepresentantFiscal representantFiscal)
    {
      return representantFiscal.GestionRolesTiers.EstClient ||
        representantFiscal.GestionRolesTiers.EstDepot ||
        representantFiscal.GestionRolesTiers.EstFournisseur ||
        representantFiscal.GestionRolesTiers.EstTransporteur;
    }
    #endregion

    #region Transporteur

    /// <summary>
    /// Le transporteur possède un des rôles suivants : 
    /// client, dépot, donneur d'ordre, fournisseur, représentant fiscal.
    /// </summary>
    /// <param name="transporteur"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(Transporteur transporteur)
    {
      return transporteur.GestionRolesTiers.EstClient ||
        transporteur.GestionRolesTiers.EstDepot ||
        transporteur.GestionRolesTiers.EstFournisseur ||
        transporteur.GestionRolesTiers.EstRepresentantFiscal;
    }
    #endregion

    #region Vendeur

    /// <summary>
    /// Le vendeur possède un des rôles suivants : 
    /// chauffeur, dépot, client, destinataire, donneur d'ordre, fournisseur, représentant, collaborateur.
    /// </summary>
    /// <param name="vendeur"></param>
    /// <returns></returns>
    public static bool PossedeAutreRole(Vendeur vendeur)
    {
      return vendeur.GestionRolesTiers.EstClient ||
        vendeur.GestionRolesTiers.EstDepot ||
        vendeur.GestionRolesTiers.EstFournisseur ||
        vendeur.GestionRolesTiers.EstRepresentant ||
        vendeur.GestionRolesTiers.EstCollaborateur;
      }
      #endregion
      
    /// <summary>
    /// Vérifie que le dépôt peut changer son type de tiers en client / four / vend tout en respectant les règles
    /// </summary>
    /// <param name="roles"></param>
    /// <param name="typeTiers"></param>
    /// <param name="estClientFournisseurPersonnePhysique"></param>
    public static BusinessResult EstDepotTransformationAutorise(RolesTiers roles, TypeTiersEnum typeTiers, bool estClientFournisseurPersonnePhysique)
    {
      var resultat = new BusinessResult();

      bool possedeAutreRole = DepotPossedeAutreRole(roles);
      bool possedeAutreRoleQuePersonnePhysique = DepotPossedeAutresRolesQuePersonnePhysique(roles, estClientFournisseurPersonnePhysique);

      // Order giver, recipient and depot are always allowed targets; client or supplier only when
      // the depot already holds roles beyond those of a natural person.
      var visaSortie = typeTiers == TypeTiersEnum.DonneurOrdre ||
            typeTiers == TypeTiersEnum.Destinataire ||
            typeTiers == TypeTiersEnum.Depot ||
            (typeTiers == TypeTiersEnum.Cli && possedeAutreRoleQuePersonnePhysique) ||
            (typeTiers == TypeTiersEnum.Four && possedeAutreRoleQuePersonnePhysique);

      if (possedeAutreRoleQuePersonnePhysique != visaSortie && possedeAutreRole)
      {
        resultat.AddError(BusinessErrorKindsGestionCom.GestionRolesTiers.TransformationDepotIncompatible,
          BusinessErrorResGestionCom.GestionRolesTiers.TransformationDepotIncompatible);
      }
      return resultat;
    }

    /// <summary> vérifie si le depot a un rôle autre que du depot stock  </summary>
    public static bool DepotPossedeAutreRole(RolesTiers rolesDepot)
    {
      // Every role except depot itself counts.
      return rolesDepot.EstClient || rolesDepot.EstFournisseur || rolesDepot.EstRepresentantFiscal || rolesDepot.EstTransporteur || rolesDepot.EstRepresentant || rolesDepot.EstVendeur || rolesDepot.EstCollaborateur;
    }

    public static bool DepotPossedeAutresRolesQuePersonnePhysique(RolesTiers roles, bool estClientFournisseurPersonnePhysique)
    {
      // For a client or supplier, being a natural person counts as an extra role; otherwise only
      // representative, seller or collaborator count.
      return (roles.EstClient || roles.EstFournisseur) ? (roles.EstRepresentant || roles.EstVendeur || roles.EstCollaborateur) || estClientFournisseurPersonnePhysique : roles.EstRepresentant || roles.EstVendeur || roles.EstCollaborateur;
    }
  }
}
