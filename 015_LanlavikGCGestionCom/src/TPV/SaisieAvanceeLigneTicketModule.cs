/*
 * Lets the user choose the lot and packaging of a ticket line. SaisieDepuisTickets copies the
 * identifiers from the caller's parameter object into the current entity and keeps that object as
 * AvanceeEnRetour. On validation, the chosen LotId and EmballageId are written back into that same
 * object, so the caller reads the result from its own parameter. SaisieDepuisTickets must
 * therefore run before validation.
 */
using Lanlavik.Windows.Input;
using System;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.TPV.SaisieAvanceeLigneTicket;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class SaisieAvanceeLigneTicketModule : UIItemModule<UIEntities.AvanceeLigneTicketUI, AvanceeLigneTicketUIView>
    {
        private Windows.ParamAvanceeLigneTicketUI _avanceeEnRetour;

        static SaisieAvanceeLigneTicketModule()
        {
            // Subscribes once to the shared static view instance; the handler acts on the module of the view.
            AvanceeLigneTicketUIView.AvanceeLigneTicketUIViewInstance.Validating += (sender, e) => ((SaisieAvanceeLigneTicketModule)e.EntityView.Module).AvanceeLigneTicketUIViewInstance_Validating(sender, e);
        }

        public SaisieAvanceeLigneTicketModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            Manager.Add();
        }

        /// <summary>
        /// Copies only the lot and packaging back from CurrentItem. The company, depot, location,
        /// product and stock unit in AvanceeEnRetour stay as passed in.
        /// </summary>
        void AvanceeLigneTicketUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIEntities.AvanceeLigneTicketUI, AvanceeLigneTicketUIView> e)
        {
            this.AvanceeEnRetour.LotId = this.CurrentItem.LotId;
            this.AvanceeEnRetour.EmballageId = this.CurrentItem.EmballageId;
        }

        public Windows.ParamAvanceeLigneTicketUI AvanceeEnRetour 
        {
            get
            {
                return _avanceeEnRetour;
            }
            set
            {
                _avanceeEnRetour = value;
            }
        }

        /// <summary>
        /// Stores the parameter object itself rather than a copy, which is what lets the validation
        /// handler return values to the caller.
        /// </summary>
        public void SaisieDepuisTickets(Windows.ParamAvanceeLigneTicketUI avancee)
        {
            AvanceeEnRetour = avancee;

            this.CurrentEntity.LotId = this.AvanceeEnRetour.LotId;
            this.CurrentEntity.EmballageId = this.AvanceeEnRetour.EmballageId;
            this.CurrentEntity.SocieteId = this.AvanceeEnRetour.SocieteId;
            this.CurrentEntity.DepotId = this.AvanceeEnRetour.DepotId;
            this.CurrentEntity.EmplacementId = this.AvanceeEnRetour.EmplacementId;
            this.CurrentEntity.ProduitId = this.AvanceeEnRetour.ProduitId;
            this.CurrentEntity.UniteStockId = this.AvanceeEnRetour.UniteStockId;
        }
    }
}
