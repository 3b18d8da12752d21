/*
 * Describes one capsule update entry for data binding. The static constructor registers CapsuleId
 * and ConditionnementId as entity value properties, and their accessors read and write through
 * GetValue and SetValue. LibelleTraitement turns the current CapsuleId into a user-facing message.
 * It fetches the capsule through the module's CapsuleUIService and picks a format from the
 * capsule's EstBib flag. ObtenirResource resolves every text under one shared resource key prefix.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Assistance.SaisieMiseAJourBibBtCapsule
{
    public class MiseAJourBibBtCapsuleUIView : EntityViewBase<MiseAJourBibBtCapsuleUI>
    {
        public static readonly EntityInstanceProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView> MiseAJourBibBtCapsuleUIViewInstance;

        public static readonly EntityValueProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView, Guid> CapsuleIdProperty;

        public static readonly EntityValueProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView, Guid?> ConditionnementIdProperty;

        static MiseAJourBibBtCapsuleUIView()
        {
            MiseAJourBibBtCapsuleUIViewInstance = new EntityInstanceProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView>();
            CapsuleIdProperty = new EntityValueProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView, Guid>("CapsuleId");
            ConditionnementIdProperty = new EntityValueProperty<MiseAJourBibBtCapsuleUI, MiseAJourBibBtCapsuleUIView, Guid?>("ConditionnementId");
        }

        /// <summary>
        /// Tied to CapsuleId so the label follows the selected capsule. An empty or null id, a
        /// failed fetch or a null capsule all fall through to MsgPasTraitement. Otherwise a capsule
        /// with EstBib true gets MsgTransfertBibBtFmt, any other gets MsgTransfertBtBibFmt, and the
        /// capsule code fills the format.
        /// </summary>
        [DependOn("CapsuleId")]
        public string LibelleTraitement
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(this.CapsuleId) == false)
                {
                    BusinessResult<Capsule> resultDonneeCapsule = this.Module.InstanceFor<CapsuleUIService>().DonnerElement(this.CapsuleId);
                    // Both the result check and a non-null value are required before any capsule
                    // field is read.
                    if (this.CheckBusinessResult(resultDonneeCapsule) == true && resultDonneeCapsule.Value != null)
                    {
                        if (resultDonneeCapsule.Value.EstBib == true)
                        {
                            return string.Format(CultureInfo.CurrentCulture, ObtenirResource("MsgTransfertBibBtFmt"), resultDonneeCapsule.Value.Code);
                        }
                        else
                        {
                            return string.Format(CultureInfo.CurrentCulture, ObtenirResource("MsgTransfertBtBibFmt"), resultDonneeCapsule.Value.Code);
                        }
                    }
                }
                return ObtenirResource("MsgPasTraitement");
            }
        }

        
        /// <summary>
        /// Prefixes the id with the form's resource section, so "MsgPasTraitement" is looked up as
        /// GestionCom.Assistance.SaisieMiseAJourBibBtCapsuleForm.MsgPasTraitement.
        /// </summary>
        public static string ObtenirResource(string ressourceId)
        {
            return ApplicationResources.Instance.GetString("GestionCom.Assistance.SaisieMiseAJourBibBtCapsuleForm." + ressourceId);
        }

        public Guid CapsuleId
        {
            get { return this.GetValue(CapsuleIdProperty); }
            set { this.SetValue(CapsuleIdProperty, value); }
        }

        public Guid? ConditionnementId
        {
            get { return this.GetValue(ConditionnementIdProperty); }
            set { this.SetValue(ConditionnementIdProperty, value); }
        }
    }
}
