using System;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.Common;
using Lanlavik.GC.Requests;

namespace Lanlavik.GC.GestionCom.Tiers
{
  /// <summary>
  /// Classe regroupant les traitements à faire sur les paramétrages d'envoi de mail pour la GRC
  /// </summary>
  public static class ParamMailGRCRules
  {
    /* ---------------------------------------------------------------------------------
    * Méthode de construction du nouveau libellé de l'objet / du corps du mail en fonction :
    * - du paramétrage existant
    * - de la position du focus
    * - du libellé à ajouter
    * Si le focus est situé à la fin alors l'objet à ajouter est concaténé au paramétrage
    * Si le focus est situé à l'intérieur alors il faut construire le nouveau libellé
    * ------------------------------------------------------------------------------ */
    /// <summary>
    /// Construit le nouvelle libellé de l'objet ou du corps du mail
    /// </summary>
    /// <param name="libelleExistant"></param>
    /// <param name="libelleAAjouter"></param>
    /// <param name="positionFocus"></param>
    /// <param name="nouvellePositionFocus"></param>
    /// <returns></returns>
    public static string ConstruireLibelle(string libelleExistant, string libelleAAjouter,
      int positionFocus, out int nouvellePositionFocus)
    {
      // Returns the text with the tag inserted and gives the focus position just after the tag.
      Requires.NotNull(libelleAAjouter, "libelleAAjouter");

      nouvellePositionFocus = positionFocus;
      // A label with neither bracket is wrapped, so "Nom" becomes "<Nom>"; a label holding either
      // bracket is used as given.
      if ((!libelleAAjouter.Contains("<")) && (!libelleAAjouter.Contains(">")))
      {
        libelleAAjouter = libelleAAjouter.Insert(0, "<");
        libelleAAjouter = libelleAAjouter.Insert(libelleAAjouter.Length, ">");
      }

      if (!string.IsNullOrEmpty(libelleExistant))
      {
        // ON positionne le focus à la fin du mot si on est situé en plein milieu
        // pour insérer le tag tel quel sinon on est obligé de compter
        // le nombre de balise à l'ancienne !!!
        if (nouvellePositionFocus != 0)
        {
          while ((nouvellePositionFocus < libelleExistant.Length) &&
            (!string.IsNullOrWhiteSpace(libelleExistant.Substring(nouvellePositionFocus, 1))) &&
            (!libelleExistant.Substring(nouvellePositionFocus, 1).Equals(".")) &&
            (!libelleExistant.Substring(nouvellePositionFocus, 1).Equals(",")))
          {
            nouvellePositionFocus += 1;
          }
        }

        // Si nouvelle position focus est plus petite que longueur totale on insère le tag
        if (nouvellePositionFocus <= libelleExistant.Length)
          libelleExistant = libelleExistant.Insert(nouvellePositionFocus, libelleAAjouter);
        else
          libelleExistant += libelleAAjouter;
      }
      else
        libelleExistant = libelleAAjouter;

      // Counted from the adjusted position, so for an empty existing text the focus lands past the
      // tag plus the initial focus.
      nouvellePositionFocus += libelleAAjouter.Length;

      return libelleExistant;
    }

    /* ---------------------------------------------------------------------------------
    * Méthode de vérification du focus avant insertion de l'objet / corps du mail
    * Le focus ne doit pas être situé à l'intérieur d'une balise sauf à la fin de celle-ci .
    * ------------------------------------------------------------------------------ */
    public static bool VerifierPositionFocus(string libelleExistant, int positionFocus)
    {
      // Start and end of text are always valid. A focus beyond the length would make Substring
      // throw.
      if (positionFocus == 0 || positionFocus == libelleExistant.Length)
        return true;
      // Scans backward from the focus itself; a bracket exactly at the focus is ignored, so a
      // position right after "<" is rejected but right after ">" is accepted.
      for (var i = positionFocus; i >= 0; i--)
      {
        // si on rencontre une ouvrante avant de rencontrer une fermante en remontant c'est que celui
        // ci est à l'intérieur une balise 
        if (libelleExistant.Substring(i, 1).Equals("<") && positionFocus != i)
          return false;

        // si on rencontre une fermante avant une ouvrante en remontant les caratères alors c'est que 
        // on est à la fin d'une balise  
        if (libelleExistant.Substring(i, 1).Equals(">") && positionFocus != i)
          return true;
      }
      return true;
    }

    /* --------------------------------------------------------------------------------- 
     * Contrôle les données avant enregistrement
     * ------------------------------------------------------------------------------ */
    /// <summary>
    /// Contrôle l'objet message en entrée
    /// </summary>
    /// <param name="paramMailAVerifier"></param>
    /// <returns></returns>
    public static BusinessResult Valider(IParamMail paramMailAVerifier)
    {
      var resultat = new BusinessResult();

      // L'objet du message
      if (!string.IsNullOrWhiteSpace(paramMailAVerifier.ObjetMessage) &&
       (paramMailAVerifier.ObjetMessage.Length > GC.Common.CommonCst.TailleDonnees.OBJET_MAIL_GRC_TAILLE))
      {
        resultat.AddError(() => paramMailAVerifier.ObjetMessage,
         BusinessErrorKindsGestionCom.GestionRelationClient.ObjetTropLong,
         BusinessErrorResGestionCom.GestionRelationClient.ObjetTropLong);
      }


      return resultat;
    }

    /// <summary>
    /// Transforme les baises en valeurs correspondantes
    /// </summary>
    /// <param name="message"></param>
    /// <param name="client"></param>
    /// <param name="dateDocument"></param>
    /// <param name="typeDocumentNrDocument"></param>
    /// <returns></returns>
    public static string TransformerBaliseParamGRC(string message, Client client, DateTime dateDocument,
      string typeDocumentNrDocument)
    {
      Requires.NotNull(message, "message");
      Requires.NotNull(client, "client");

      // Tags are matched exactly with case; a tag written differently stays in the text. The date
      // uses the current culture's short format.
      return message.Replace("<" + TiersCst.CodesBalisesMailsGRC.TitreClient + ">", client.AdrFact.Titre)
        .Replace("<" + TiersCst.CodesBalisesMailsGRC.PrenomClient + ">", client.AdrFact.Prenom)
        .Replace("<" + TiersCst.CodesBalisesMailsGRC.NomClient + ">", client.AdrFact.Nom)
        .Replace("<" + TiersCst.CodesBalisesMailsGRC.TypeDoc + ">", typeDocumentNrDocument)
        .Replace("<" + TiersCst.CodesBalisesMailsGRC.DateDoc + ">", dateDocument.ToShortDateString());
    }

    /// <summary>
    /// Construit le nom du fichier PDF à joindre dans le mail pour envoi client
    /// </summary>
    /// <param name="typeDocument"></param>
    /// <param name="nrDocument"></param>
    /// <returns></returns>
    public static string ConstruireNomFichierPDF(string typeDocument, string nrDocument)
    {
      // Plain concatenation with no separator, e.g. type "FA" and number "123" give "FA123" plus
      // the PDF extension.
      return typeDocument + nrDocument + CommonCst.ExtensionFichier.FichierPDF;
    }

    /// <summary>
    /// élabore le message pour l'envoi du mail au client + PDF
    /// </summary>
    /// <param name="objetMessage"></param>
    /// <param name="client"></param>
    /// <param name="date"></param>
    /// <param name="typeDocumentNrDocument"></param>
    /// <param name="corpsMessage"></param>
    /// <param name="fileName"></param>
    /// <param name="cheminAbsolu"></param>
    /// <returns></returns>
    public static Message ConstruireMessageEnvoiMail(string objetMessage, Client client, DateTime date, string typeDocumentNrDocument,
      string corpsMessage, string fileName, string cheminAbsolu)
    {
      var message = new Message();
      message.Title = TransformerBaliseParamGRC(objetMessage, client, date, typeDocumentNrDocument);

      // An empty or null body is kept as is, so it is not passed to the tag replacement, which
      // requires a non-null text.
      if (!string.IsNullOrEmpty(corpsMessage))
        message.ContentText = TransformerBaliseParamGRC(corpsMessage, client, date, typeDocumentNrDocument);
      else
        message.ContentText = corpsMessage;

      // The attachment is always added, even if the path or name is empty.
      message.Attachment.Add(new MessageAttachment
      {
        Label = fileName,
        Path = cheminAbsolu
      });
      return message;
    }

    /// <summary>
    /// Contrôle que l'objet message n'est pas vide
    /// </summary>
    /// <param name="paramMailGRCTPV"></param>
    /// <returns></returns>
    public static BusinessResult ControlerParamEnvoiMailGRCTPV(ParamMailGRCTPV paramMailGRCTPV)
    {
      var resultat = new BusinessResult();

      // Nom de l'objet
      if (string.IsNullOrEmpty(paramMailGRCTPV.ObjetMessage))
      {
        resultat.AddError(() => paramMailGRCTPV.ObjetMessage,
         BusinessErrorKindsGestionCom.ParamMailGRCTPV.ObjetVide,
         BusinessErrorResGestionCom.ParamMailGRCTPV.ObjetVide);
      }

      return resultat;
    }
  }
}
