namespace Lanlavik.GC.GestionCom.Interop 
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Runtime.InteropServices.Serialization;
    using Lanlavik.Rights;
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.Windows;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Droits;

    /// <summary>Cette classe contient l'ensemble des méthodes pour gérer les fonctionnalités relatives aux inventaires</summary>
    public class InventaireInteropUIManager : InteropServiceBase
    {
        /// <summary>Constantes InventaireInteropUIManager</summary>
        private const string ClassNameInterop = "TInventaireInteropUIManager";

        /// <summary>Constante OuvrirInventaire</summary>
        private const string CommandOuvrirInventaire = "OuvrirInventaire";

        /// <summary>Invoke a CallBack Entry Method from Win32 to open form on Win64/Net application</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">callback event args containing informations and return values</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Vérifier si la methode appellé est celle de la fonctionnalité en question
            if (e.Command.Equals(CommandOuvrirInventaire))
            {
                //Ici on récupére l'e.argument contenant l'ensemble des GUIDs des éléments selectionnées cote Win32.
                List<Guid> idsProduits = new List<Guid>();

                // Starts from an empty container so that null arguments give an empty product list
                // rather than a failure in the loop.
                GuidCollectionContainer guids = new GuidCollectionContainer();
                if (e.Arguments != null)
                {
                    // Deserializes into the existing container through ref; it is skipped when the
                    // native side sent nothing.
                    SoapFormater.DeserializeString<GuidCollectionContainer>(e.Arguments, ref guids);
                }

                foreach (GuidContainer idProduit in guids.Items)
                {
                    idsProduits.Add(idProduit.GuidId);
                }

                // Only unrestricted rights on inventory movements open the form; any lesser right,
                // even read-write, gets the warning.
                if (FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.Stocks.MvtStockInventaire) != RightType.RWDPUnrestricted)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                }
                else
                {
                    // The form receives the selected product ids, possibly an empty list.
                    UIFormProxy<SaisieInventaireFormProxy>.Instance.OuvrirAvecSelectionProduits(idsProduits);
                }

                // A non-empty result is always returned, whether the form opened or rights were
                // refused.
                e.Result = " ";
            }
        }
    }
}
