/*
 * Exposes a ClientChorusPro entity for editing through three registered properties: a client id, a
 * nullable flag for sending to Chorus Pro, and a buyer reference whose maximum length is capped.
 * Their handlers are attached once, in the static constructor. When the flag is turned off, the
 * reference is cleared. The reference is mandatory only while the flag is true and is not
 * accessible otherwise. Validating the whole instance hands the entity being updated to
 * ChorusProRules and reports the outcome on the view.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.UIEntities;
using FrameworkValidationData = Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	public class ClientChorusProView : EntityViewBase<ClientChorusPro>
	{
		public static readonly EntityInstanceProperty<ClientChorusPro, ClientChorusProView> ClientChorusProViewInstance = new EntityInstanceProperty<ClientChorusPro, ClientChorusProView>();

		public static readonly EntityValueProperty<ClientChorusPro, ClientChorusProView, Guid> ClientIdProperty = new EntityValueProperty<ClientChorusPro, ClientChorusProView, Guid>("ClientId");

		public static readonly EntityValueProperty<ClientChorusPro, ClientChorusProView, bool?> EstEnvoiChorusProProperty = new EntityValueProperty<ClientChorusPro, ClientChorusProView, bool?>("EstEnvoiChorusPro");

		public static readonly EntityValueProperty<ClientChorusPro, ClientChorusProView, string> ReferenceAcheteurProperty = new EntityValueProperty<ClientChorusPro, ClientChorusProView, string>("ReferenceAcheteur");

		static ClientChorusProView()
		{
			// The handlers hang on static descriptors, so the static constructor wires them once
			// and they then serve every view instance.
			ClientChorusProViewInstance.Validating += ClientChorusProViewInstance_Validating;
			EstEnvoiChorusProProperty.Changed += EstEnvoiChorusProProperty_Changed;
			((ValuePropertyDescriptor<ClientChorusPro, ClientChorusProView, string>)ReferenceAcheteurProperty).MaxLength = CommonCst.TailleDonnees.REFERENCE_ACHETEUR;
		}

		private static void ClientChorusProViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ClientChorusPro, ClientChorusProView> e)
		{
			// The rules receive UpdatingEntity, the state being edited, and CheckBusinessResult
			// reports their outcome on this view.
			e.EntityView.CheckBusinessResult(ChorusProRules.ValiderClientChorusPro(e.EntityView.UpdatingEntity));
		}

		/// <summary>
		/// Lors du changement de flag, si flag false alors on efface la référence acheteur
		/// </summary>
		private static void EstEnvoiChorusProProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ClientChorusPro, ClientChorusProView, bool?> e)
		{
			// Only an explicit false clears the reference: going from true to false sets it to
			// null, while a change to null leaves it untouched.
			if (e.CurrentValue.HasValue)
			{
				if (!e.CurrentValue.Value)
				{
					e.EntityView.ReferenceAcheteur = null;
				} 
			}
		}


        /// <summary>
        /// Controle la saisie du champ Reférence Acheteur
        /// </summary>
        [FrameworkValidationData.DependOn("EstEnvoiChorusPro")]
        public RightType ReferenceAcheteurRightType
        {
            get
            {
                // Both null and false end up at NotAccessible; only true makes the reference
                // Mandatory. DependOn ties this right to EstEnvoiChorusPro.
                if (EstEnvoiChorusPro.HasValue)
                {
                    if (EstEnvoiChorusPro.Value)
                    {
                        return RightType.Mandatory;
                    }
                }
                return RightType.NotAccessible;
            }
        }

		public Guid ClientId
		{
			// Each accessor goes through its registered descriptor, which is where the Changed
			// handler, validation and length limit are attached.
			get { return this.GetValue<Guid>(ClientIdProperty); }
			set { this.SetValue<Guid>(ClientIdProperty, value); }
		}

		public bool? EstEnvoiChorusPro
		{
			get { return this.GetValue<bool?>(EstEnvoiChorusProProperty); }
			set { this.SetValue<bool?>(EstEnvoiChorusProProperty, value); }
		}

		public string ReferenceAcheteur
		{
			get { return this.GetValue<string>(ReferenceAcheteurProperty); }
			set { this.SetValue<string>(ReferenceAcheteurProperty, value); }
		}
	}
}
