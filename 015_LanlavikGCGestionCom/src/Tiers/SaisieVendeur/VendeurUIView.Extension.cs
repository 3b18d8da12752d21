/*
 * At type initialization, subscribes once to VendeurUIViewInstance's default-values event and sets
 * field sizes through PersonnePhysiqueViewRules. The handler gives each new entity a vendor
 * flagged as seller, backed by an initialized physical person.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessInterface;
using Lanlavik.GC.GestionCom.UIEntities.Tiers.SaisieVendeur;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    public partial class VendeurUIView
    {
        static VendeurUIView()
        {            
            VendeurUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<VendeurUI, VendeurUIView>>(VendeurUIViewInstance_SetDefaultValues);

            PersonnePhysiqueViewRules.EtablirTailleChamps();
        }

        static void VendeurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<VendeurUI, VendeurUIView> e)
        {
            e.NewEntity.Tiers = new Vendeur();
            // Tiers rules run before the role flag is set, so EstVendeur stays true whatever
            // Initialiser assigns.
            TiersRules.Initialiser(e.NewEntity.Tiers);
            e.NewEntity.Tiers.GestionRolesTiers.EstVendeur = true;
            e.NewEntity.Tiers.PersonnePhysique = new CFGIP.General.Tiers.PersonnePhysique();
            PersonnePhysiqueRules.Initialiser(e.NewEntity.Tiers.PersonnePhysique);
            // The vendor Id is read only after the person is initialized, so both carry one
            // identifier; moving this line earlier would copy the value from before Initialiser.
            e.NewEntity.Tiers.Id = e.NewEntity.Tiers.PersonnePhysique.Id;
        }
    }
}
