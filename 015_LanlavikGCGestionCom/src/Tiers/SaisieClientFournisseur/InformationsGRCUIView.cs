using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.ServiceModel;

using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public class InformationsGRCUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI>
    {
        public ViewCommand OuvrirSaisieFoiresEtSalonsCommand
        {
            get { return GetValue(OuvrirSaisieFoiresEtSalonsCommandProperty); }
        }

        private static void OuvrirSaisieFoiresEtSalonsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InformationsGRCUIView> e)
        {
            Debug.Assert(e.EntityView.Entity != null);

            //met la liste existante dans une variable
            List<FoireSalonUI> listeActuelle = e.EntityView.Entity.ListeFoiresSalonsUI;

            //ouvre la fenetre de paramétrage général des foires et salons
            new Lanlavik.GC.GestionCom.Parametre.ParamGenTiersFoiresProxy().ShowDialog();

            //charger la liste actuelle sauvegardée
            BusinessResult<IEnumerable<FoireSalon>> result = ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerListeFoiresSalons();

            if (e.EntityView.CheckBusinessResult(result))
            {
                //met a jour la liste dans l'entité
                IEnumerable<FoireSalonUI> listeModifie = ClientFournisseurUIRules.ModifierListeFoireSalonUI(result.Value, listeActuelle);
                e.EntityView.Entity.ListeFoiresSalonsUI.Clear();
                e.EntityView.Entity.ListeFoiresSalonsUI.AddRange(listeModifie);
                
                e.EntityView.Refresh();
            }
        }
        
        

		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI>.ViewCommandProperty<InformationsGRCUIView> OuvrirSaisieFoiresEtSalonsCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI>.ViewCommandProperty<InformationsGRCUIView>("OuvrirSaisieFoiresEtSalonsCommand", new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InformationsGRCUIView>>(OuvrirSaisieFoiresEtSalonsCommandProperty_Execute), new Lanlavik.Windows.Input.IExtendedInputGesture[0]);
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView> InformationsGRCUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView, Lanlavik.GC.GestionCom.Tiers.FoireSalonUI, FoireSalonUIView> ListeFoiresSalonsUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView, Lanlavik.GC.GestionCom.Tiers.FoireSalonUI, FoireSalonUIView>("ListeFoiresSalonsUI");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView, Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView> InformationsGRCProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsGRCUI, InformationsGRCUIView, Lanlavik.GC.GestionCom.Tiers.InformationsGRC, InformationsGRCView>("InformationsGRC");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<FoireSalonUIView> ListeFoiresSalonsUI
		{
			get
			{
				return GetValue(ListeFoiresSalonsUIProperty);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public InformationsGRCView InformationsGRC
		{
			get
			{
				return GetValue(InformationsGRCProperty);
			}
		}
    }
}
