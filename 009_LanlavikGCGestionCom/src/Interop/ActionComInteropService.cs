/*
 * Connects commercial-action (GRC) features to a native manager created from a type name and a
 * native DLL. Each outgoing method packs its arguments into a string and sends it under a named
 * command through ExecuteToNativeWorld. The argument is a number, a Guid as text or a serialized
 * container, and any text that comes back is turned into Guids, lists or a BusinessResult. Going
 * the other way, native code raises CallFromNativeWorld with a command name, which either opens
 * the agenda form or deletes a relation through the GRC service. The proxy class holds one shared
 * instance, built by its static initializer.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.Agenda;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ActionComInteropServiceProxy
    {
	    /// <summary>
	    /// The service is built, and its native object loaded, when the proxy type is initialized.
	    /// An exception thrown by that constructor therefore reaches callers of Instance as a type
	    /// initialization failure.
	    /// </summary>
	    private static IActionComInteropService _instance = new ActionComInteropService();

        public static IActionComInteropService Instance
        {
            get { return _instance; }
        }

	    /// <summary>
	    /// The private constructor leaves Instance as the only way to reach the service through
	    /// this class.
	    /// </summary>
	    private ActionComInteropServiceProxy()
        {
        }
    }

	public class ActionComInteropService : InteropServiceBase, IActionComInteropService
	{
		/// <summary>
		/// This is the native class name that the constructor pairs with NativeFormManagers.DllName
		/// to create the interop object.
		/// </summary>
		private const string ClassNameInterop = "TGrcActComInteropManager";
		
		#region Commande

		/// <summary>
		/// These strings are the command keys exchanged with the native manager.
		/// CommandOuvrirAgenda and CommandSupprimerRelation are only compared against incoming
		/// callbacks, while the others are sent, so renaming any of them breaks the pairing with
		/// the native side.
		/// </summary>
		private const string CommandeAjouterRelationGRCATiers = "CommandeAjouterRelationGRCATiers";
		private const string CommandeRetirerAcceptActComSurTiers = "CommandeRetirerAcceptActComSurTiers";
	    private const string CommandSynchroniserActionCom = "CommandSynchroniserActionCom";
	    private const string CommandEstActionComSupprimable = "CommandEstActionComSupprimable";
        private const string CommandSynchroniserEvenementRdv = "CommandSynchroniserEvenementRdv";
	    private const string CommandSynchroniserEvenementTache = "CommandSynchroniserEvenementTache";
        private const string CommandSynchroniserEvenementAutre = "CommandSynchroniserEvenementAutre";
        private const string CommandOuvrirGallerieFichier = "CommandOuvrirGallerieFichier";
        private const string CommandDonnerCheminCompletPieceJointe = "CommandDonnerCheminCompletPieceJointe";
        private const string CommandVisualiserPieceJointe = "CommandVisualiserPieceJointe";
	    private const string CommandSynchroniserCategories = "CommandSynchroniserCategories";
	    private const string CommandOuvrirAgenda = "CommandOuvrirAgenda";
	    private const string CommandSupprimerRelation = "CommandSupprimerRelation";
	    private const string CommandAjouterFichiers = "CommandAjouterFichiers";

		#endregion Commande

		#region Constructeur

		public ActionComInteropService()
		{
			// The constructor creates the native object by type and DLL name and loads it. It then
			// hands the object to the base class as the connector that later commands go through.
			var intObj = new InteropObject { TypeName = ClassNameInterop, DllName = NativeFormManagers.DllName };        
			intObj.Load();
			SetNativeWorldConnector(intObj);
		}

		#endregion Constructeur
		
		#region Implementation interface

	    protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
	    {
	        // Command names are compared without regard to case. An unrecognised command does
	        // nothing and leaves e.Result unchanged.
	        if (string.Equals(e.Command, CommandOuvrirAgenda, StringComparison.OrdinalIgnoreCase))
	        {
	            OuvrirAgenda();
	        }
	        else if (string.Equals(e.Command, CommandSupprimerRelation, StringComparison.OrdinalIgnoreCase))
	        {
	            // e.Arguments must be Guid text, or the Guid constructor throws. On failure only
	            // the first violation's message is written back to e.Result, and on success
	            // e.Result is left untouched.
	            BusinessResult br = ServiceProviderHelper<IGRCService>.Instance.SupprimerRelation(new Guid(e.Arguments));

	            if (!br.IsSuccess)
	            {
	                e.Result = br.Violations[0].Message;
	            }
	        }
	    }

	    public BusinessResult<List<Lanlavik.GC.GestionCom.Tiers.ActionCommerciale>> ChargerListeActionCom()
		{
			// The command is sent with an empty argument. Only Nr and Libelle are copied from each
			// deserialized item, so other fields of the returned ActionCommerciale objects keep
			// their defaults, and the result carries no violations.
			var natif = ExecuteToNativeWorld("ChargerListeActionsCom", string.Empty);
			var result = SerializeHelper.Deserialize<ActionComInteropCollectionContainer>(natif);
			
			var liste = new List<Lanlavik.GC.GestionCom.Tiers.ActionCommerciale>();

			foreach (ActionComInterop actionCom in result.Items)
			{
				liste.Add(new Lanlavik.GC.GestionCom.Tiers.ActionCommerciale { Nr = actionCom.Nr, Libelle = actionCom.Libelle });
			}

			return new BusinessResult<List<Lanlavik.GC.GestionCom.Tiers.ActionCommerciale>> { Value = liste };
		}

		public void AjouterRelationTiers(IEnumerable<string> codesTiers, RelationTiersMail relation, IEnumerable<string> fichiers)
		{
            // The relation, the tiers codes and the file paths travel together as one serialized
            // container, so the native side receives them in a single command.
            var conteneur = new RelationTiersMailContainer();
            conteneur.Relation = relation;
            conteneur.CodesTiers = codesTiers.IEnumerableStringToStringCollectionContainer2();
            conteneur.Fichiers = fichiers.IEnumerableStringToStringCollectionContainer2();
            ExecuteToNativeWorld(CommandeAjouterRelationGRCATiers, SerializeHelper.Serialize(conteneur));
		}

	    public void AjouterRelationTiers(IEnumerable<string> codesTiers, RelationTiersMail relation)
	    {
	        // An empty list is passed instead of null, so the file collection is still built and
	        // serialized, only with no items.
	        AjouterRelationTiers(codesTiers, relation, new List<string>());
	    }

		public void RetirerAcceptActComPourListeCodeTiers(IEnumerable<string> codesTiers)
		{
            var container = codesTiers.IEnumerableStringToStringCollectionContainer2();
            var containerSerialized = SerializeHelper.Serialize(container);
            ExecuteToNativeWorld(CommandeRetirerAcceptActComSurTiers, containerSerialized);
		}

	    public void SynchroniserActionCom(int nrActionCom)
	    {
	        ExecuteToNativeWorld(CommandSynchroniserActionCom, nrActionCom.ToString());
	    }

        public void SynchroniserEvenement(Guid idEvenement, GRCTypeEvenementEnum typeEvenement)
        {
            // RendezVous and Tache each have a dedicated command; Temoignage, Appel and EMail share the
            // generic one. Any other type sends nothing.
            switch (typeEvenement)
            {
                case GRCTypeEvenementEnum.RendezVous:
                    ExecuteToNativeWorld(CommandSynchroniserEvenementRdv, idEvenement.ToString());
                    break;
                case GRCTypeEvenementEnum.Tache:
                    ExecuteToNativeWorld(CommandSynchroniserEvenementTache, idEvenement.ToString());
                    break;
                case GRCTypeEvenementEnum.Temoignage:
                case GRCTypeEvenementEnum.Appel:
                case GRCTypeEvenementEnum.EMail:
                    ExecuteToNativeWorld(CommandSynchroniserEvenementAutre, idEvenement.ToString());
                    break;
            }
        }

	    public BusinessResult EstActionComSupprimable(int nrActionCom)
	    {
            BusinessResult businessResult;

            // The native outcome comes back through the out BusinessResult, and the returned
            // string is ignored.
            ExecuteToNativeWorld(CommandEstActionComSupprimable, nrActionCom.ToString(), out businessResult);

	        return businessResult;
	    }

        /// <summary>
        /// Ouvre la fenetre de la gallerie des fichiers
        /// </summary>
        public Guid OuvrirGallerieFichier()
        {
            // A null or blank answer yields Guid.Empty. Any other text must parse as a Guid, or
            // the Guid constructor throws.
            var result = Guid.Empty;

            var valeur = ExecuteToNativeWorld(CommandOuvrirGallerieFichier, string.Empty);
            if (!string.IsNullOrWhiteSpace(valeur))
            {
                result = new Guid(valeur);
            }

            return result;
        }

        /// <summary>
        /// Demande et retourne le chemin complet du fichier désigné par son ID donné en paramétre.
        /// </summary>
        /// <param name="idPieceJointe">ID de la pièce jointe dont on veut connaître le chemin complet</param>
        /// <returns>Retourne le chemin complet de la pièce jointe en paramètre</returns>
        public string DonnerCheminCompletPieceJointe(Guid idPieceJointe)
        {
            // The native answer is returned exactly as received, with no check or parsing.
            return ExecuteToNativeWorld(CommandDonnerCheminCompletPieceJointe, idPieceJointe.ToString());
        }

        /// <summary>
        /// Affiche le document demandé
        /// </summary>
        /// <param name="idPieceJointe">Id de la pièce à visualiser</param>
        /// <returns>Nom du document visualisé</returns>
        public string VisualiserPieceJointe(Guid idPieceJointe)
        {
            return ExecuteToNativeWorld(CommandVisualiserPieceJointe, idPieceJointe.ToString());
        }

        /// <summary>
        /// Synchronise les catégories GRC
        /// </summary>
        public void SynchroniserCategoriesGRC()
        {
            ExecuteToNativeWorld(CommandSynchroniserCategories, "");
        }


        /// <summary>
        /// This is reached only from the CommandOuvrirAgenda callback, and it shows the agenda
        /// consultation form through its UI proxy.
        /// </summary>
        private static void OuvrirAgenda()
	    {
	        UIFormProxy<ConsultationAgendaFormProxy>.Instance.Show();
	    }

	    public List<Guid> AjouterFichiers(IEnumerable<string> listeCheminFichier)
	    {
            // The file paths are sent as one serialized string collection, and the answer is read
            // as a collection of nullable Guid containers. Null containers and entries whose Guid
            // fails the IsNullOrEmpty test are skipped. For example, three paths answered with
            // [id1, null container, id3] give [id1, id3], so the output can be shorter than the
            // input and positions need not line up.
            var conteneurCmd = listeCheminFichier.IEnumerableStringToStringCollectionContainer2();
            var conteneurCmdSerialise = SerializeHelper.Serialize(conteneurCmd);
            var conteneur = SerializeHelper.Deserialize<GuidNullableCollectionContainer>(ExecuteToNativeWorld(CommandAjouterFichiers, conteneurCmdSerialise));
	        var listeIdFichier = new List<Guid>();

            foreach (GuidNullableContainer guid in conteneur.Items)
	        {
                if (guid != null && !guid.GetGuid.IsNullOrEmpty())
                {
                    listeIdFichier.Add(guid.GetGuid.Value);
                }
	        }

	        return listeIdFichier;
	    }

        #endregion Implementation interface
    }
}
