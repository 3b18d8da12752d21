/*
 * Lets report printing fill unique (single-value) fields from this layer when the base class
 * leaves them unassigned. It has two entry points: one takes a FieldData, and the other takes the
 * native interop arguments together with the info object. Both ask the base class first and only
 * then switch on the field type to the private string or date helpers. The info object is kept in
 * a field that RenseignerInfoBase sets once, while the interop path replaces it on every
 * unique-field request. The billing-company UI service is also exposed, read from the shared
 * CommonDataProvider.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.GC.GestionCom
{
    public class ImpressionGestionComRGBase : ImpressionRGBase
    {
        #region Champ

        /// <summary>
        /// Info object recorded by RenseignerInfoBase or replaced by the interop
        /// AssignedUniqueField overload; null until one of them runs.
        /// </summary>
        private ImpressionGestionComChampUniqueRG InfoBase = null;
        #endregion Champ

        #region Services

        protected EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            // Resolved through InstanceFor on each access, so no service reference is kept by this
            // class.
            get { return this.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService; }
        }

        #endregion Services

        #region Méthode public

        public void RenseignerInfoBase(ImpressionGestionComChampUniqueRG infoBase)
        {
            // Only the first call has any effect: later calls, even with a different object, reach
            // neither this field nor the base. The interop AssignedUniqueField can still overwrite
            // it.
            if (this.InfoBase == null)
            {
                base.RenseignerInfoBase(infoBase);
                this.InfoBase = infoBase;
            }
        }

        #endregion Méthode public

        #region Méthode internal

        #region AssignedUniqueField

        #region AssignedUniqueFieldDate

        /// <summary>
        /// Renseigne la valeur du Nom du Champ unique
        /// </summary>
        /// <param name="nomChamp">Non du Champ unique à renseigner</param>
        /// <param name="date">value à renseigner</param>
        /// <returns>Vrai si le champ unique à été trouvé false sinon</returns>
        private static bool AssignedUniqueFieldDate(string nomChamp, out DateTime? date)
        {
            date = null;
            return false;
        }
        #endregion AssignedUniqueFieldDate

        #region AssignedUniqueFieldString

        /// <summary>
        /// Renseigne la valeur du Nom du Champ unique
        /// </summary>
        /// <param name="nomChamp">Non du Champ unique à renseigner</param>
        /// <param name="texte">value à renseigner</param>
        /// <returns>Vrai si le champ unique à été trouvé false sinon</returns>
        private static bool AssignedUniqueFieldString(string nomChamp, out string texte)
        {
            texte = null;
            return false;
        }
        #endregion AssignedUniqueFieldString

        public override bool AssignedUniqueField(FieldData fieldData)
        {
            // The base class gets the first chance, and this class's own lookups run only when the
            // base did not assign the field.
            bool assigner = base.AssignedUniqueField(fieldData);

            if (!assigner)
            {
                // Field types other than text and date keep the base result, which is false at
                // this point.
                switch (fieldData.Field.FieldType)
                {
                    case FieldType.AlphaNumerique:
                        {
                            string texte;
                            // This path looks the field up by DataColumnName, while the interop
                            // overload uses Field.Name.
                            assigner = AssignedUniqueFieldString(fieldData.Field.DataColumnName, out texte);
                            if (assigner)
                            {
                                fieldData.Value = texte;
                            }
                        }
                        break;

                    case FieldType.Date:
                        {
                            DateTime? date;
                            assigner = AssignedUniqueFieldDate(fieldData.Field.DataColumnName, out date);
                            // A found but null date leaves Value untouched, yet the method still
                            // reports the field as assigned.
                            if (assigner && date != null)
                            {
                                // The cast unwraps the nullable, so Value receives a DateTime
                                // rather than a DateTime?.
                                fieldData.Value = (DateTime)date;
                            }
                        }
                        break;
                }
            }
            return assigner;
        }

        public bool AssignedUniqueField(ImpressionGestionComChampUniqueRG infoBase, Lanlavik.Reporting.Rendering.NativeInterop.NeedFieldDataCommandArgs args)
        {
            bool assigner = false;
            // Non-unique fields return false without touching InfoBase or calling the base.
            if (args.Field.Kind == FieldKind.Unique)
            {
                // Stored before the base call, so the base and the helpers see the same info
                // object as this request.
                this.InfoBase = infoBase;
                assigner = base.AssignedUniqueField(infoBase, args);
                if (!assigner)
                {
                    // The value is edited on a local copy and written back to args only when
                    // assignment succeeds. A failed lookup therefore leaves args.DataValue as the
                    // base left it.
                    DataValue value = args.DataValue;
                    switch (args.Field.DataType)
                    {
                        case Lanlavik.Reporting.NativeInterop.DataType.Alphanumeric:
                            {
                                string texte;
                                assigner = AssignedUniqueFieldString(args.Field.Name, out texte);
                                if (assigner)
                                {
                                    value.AlphanumericData = texte;
                                }
                            }
                            break;

                        case Lanlavik.Reporting.NativeInterop.DataType.DateTime:
                            {
                                DateTime? date;
                                assigner = AssignedUniqueFieldDate(args.Field.Name, out date);
                                if (assigner && date != null)
                                {
                                    value.DateTimeData = (DateTime)date;
                                }
                            }
                            break;
                    }
                    if(assigner)
                    {
                        args.DataValue = value;
                    }
                }
            }
            return assigner;
        }
        #endregion AssignedUniqueField
        #endregion Méthode internal
    }
}
