// Missing from the first commit, written from its callers (the stock consultation of part 015): the menu of the native
// shell, through which a .NET screen opens the shell's own screens (an article, a sales order or reservation by its
// number, the article work). Each call is a command of the native menu manager, with its parameters serialised, as
// GestParamAction sends its own; the native managers are not available here, so the call refuses.
// Chosen (no file shows them): the native class name TMenuInteropManager and the command names (the methods' names).
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop : InteropServiceBase, IDisposable
    {
        private const string ClassNameInterop = "TMenuInteropManager";

        private readonly InteropObject _connecteur;

        /// <param name="modal">named by callers (always true): the native screen opens over the calling one</param>
        public MenuInterop(bool modal)
        {
            Modal = modal;
            _connecteur = new InteropObject();
            _connecteur.TypeName = ClassNameInterop;
            _connecteur.DllName = NativeFormManagers.DllName;
            _connecteur.Load();
            SetNativeWorldConnector(_connecteur);
        }

        public bool Modal { get; private set; }

        public void OuvrirSaisieArticleSuivantId(Guid idArticle)
        {
            Envoyer("OuvrirSaisieArticleSuivantId", new ParametresMenuInterop { Id = idArticle });
        }

        public void OuvrirSaisieReservationsVentesSuivantNr(string nrDocument, string codeDossier)
        {
            Envoyer("OuvrirSaisieReservationsVentesSuivantNr", new ParametresMenuInterop { NrDocument = nrDocument, CodeDossier = codeDossier });
        }

        public void OuvrirSaisieCommandesVentesSuivantNr(string nrDocument, string codeDossier)
        {
            Envoyer("OuvrirSaisieCommandesVentesSuivantNr", new ParametresMenuInterop { NrDocument = nrDocument, CodeDossier = codeDossier });
        }

        public void OuvrirTravauxArticlesWithParam(List<string> codesArticles)
        {
            Envoyer("OuvrirTravauxArticlesWithParam", new ParametresMenuInterop { Codes = codesArticles });
        }

        // named by callers (the campaign statistics' document tab): a document by its type's data value, its number and its company's code
        public void OuvrirSaisieDocument(string typeDocument, string nrDocument, string codeDossier)
        {
            Envoyer("OuvrirSaisieDocument", new ParametresMenuInterop { TypeDocument = typeDocument, NrDocument = nrDocument, CodeDossier = codeDossier });
        }

        private void Envoyer(string commande, ParametresMenuInterop parametres)
        {
            parametres.Modal = Modal;
            ExecuteToNativeWorld(commande, SerializeHelper.Serialize(parametres));
        }

        public void Dispose()
        {
            _connecteur.Dispose();
        }
    }

    /// <summary>Ce que reçoit le menu natif pour ouvrir un de ses écrans.</summary>
    public class ParametresMenuInterop
    {
        public bool Modal { get; set; }
        public Guid Id { get; set; }
        public string NrDocument { get; set; }
        public string TypeDocument { get; set; }
        public string CodeDossier { get; set; }
        public List<string> Codes { get; set; }
        // the third party whose screens the customer/supplier record opens (its code)
        public string CodeTiers { get; set; }
    }
}
