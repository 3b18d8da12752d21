using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Listing des zones rattachés à l'onglet Documents d'un client ou fournisseur
  /// </summary>
  [DataContract]
  public class ClientFournisseurListeDocuments
  {
    /// <summary>
    /// Forme du bon de commande par email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "A")]
    public string FormeBcEmail
    {
      // Each member is sent under a letter from A to Q in declaration order. The wire name comes
      // from that letter, not the property, so a new member needs an unused letter.
      get;
      set;
    }

    /// <summary>
    /// Forme du bon de commande papier
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "B")]
    public string FormeBcPapier
    {
      get;
      set;
    }

    /// <summary>
    /// Forme du bon de livraison par email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "C")]
    public string FormeBlEmail
    {
      get;
      set;
    }
    /// <summary>
    /// Forme du bon de livraison papier
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "D")]
    public string FormeBlPapier
    {
      get;
      set;
    }

    /// <summary>
    /// Forme du bon de retour par email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "E")]
    public string FormeBrEmail
    {
      get;
      set;
    }
    /// <summary>
    /// Forme du bon de retour papier
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "F")]
    public string FormeBrPapier
    {
      get;
      set;
    }

    /// <summary>
    /// Forme du devis par email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "G")]
    public string FormeDevisEmail
    {
      get;
      set;
    }
    /// <summary>
    /// Forme du devis papier
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "H")]
    public string FormeDevisPapier
    {
      get;
      set;
    }

    /// <summary>
    /// Forme de la facture par email
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "I")]
    public string FormeFactureEmail
    {
      get;
      set;
    }
    /// <summary>
    /// Forme de la facture papier
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "J")]
    public string FormeFacturePapier
    {
      get;
      set;
    }

    /// <summary>
    /// Langue d'édition
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "K")]
    public string LangueEdition
    {
      get;
      set;
    }

    /// <summary>
    /// Nombre d'exemplaires du bon de commande
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "L")]
    public int? NbExemplaireBc
    {
      // These nullable counts are left out of the message when null; a count of 0 is still sent.
      get;
      set;
    }
    /// <summary>
    /// Nombre d'exemplaires du bon de livraison
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "M")]
    public int? NbExemplaireBl
    {
      get;
      set;
    }
    /// <summary>
    /// Nombre d'exemplaires du bon de retour
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "N")]
    public int? NbExemplaireBr
    {
      get;
      set;
    }
    /// <summary>
    /// Nombre d'exemplaires du devis
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "O")]
    public int? NbExemplaireDevis
    {
      get;
      set;
    }
    /// <summary>
    /// Nombre d'exemplaires de la facture
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "P")]
    public int? NbExemplaireFacture
    {
      get;
      set;
    }

    /// <summary>
    /// Indique si les documents sont compatibles EDI
    /// </summary>
    [DataMember(EmitDefaultValue = false, Name = "Q")]
    public bool EstDocCompatibleEDI
    {
      // Plain bool with EmitDefaultValue false, so false is never sent. A receiver reads a missing
      // value as false, so it cannot tell false from unset.
      get;
      set;
    }
  }
}
