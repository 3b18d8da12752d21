/*
 * Lists the fiscal labels of the Champagne declarations as a data contract. With [DataContract] on
 * the enum, DataContractSerializer carries only the members marked [EnumMember], by name, and
 * every member here is marked. The 48 members take the values 0 to 47 in declaration order.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne
{
    /// <summary>
    /// Without [XmlType] or an explicit contract namespace, the data-contract namespace comes from
    /// the CLR namespace, so moving this enum to another namespace changes its contract.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LibelleFiscalEnum
    {
        /// <summary>
        /// Value 0, so a field of this type left unassigned reads as this member.
        /// </summary>
        [EnumMember]
        BOISSONS_FERMENTEES_AUTRES,
        [EnumMember]
        BOISSONS_FERMENTEES_AUTRES_PREMIX,
        [EnumMember]
        CIDRES_INF_8_5,
        [EnumMember]
        POIRES_INF_8_5,
        [EnumMember]
        HYDROMELS_INF_8_5,
        [EnumMember]
        HYDROMELS_INF_8_5_PREMIX,
        [EnumMember]
        HYDROMELS_INF_8_5_PREMIX_DOM,
        [EnumMember]
        PETILLANTS_INF_8_5,
        [EnumMember]
        PETILLANTS_INF_8_5_PREMIX,
        [EnumMember]
        PETILLANTS_INF_8_5_PREMIX_DOM,
        [EnumMember]
        VDN_VDL_AOP_SUP_18,
        [EnumMember]
        VDN_VDL_AOP_INF_18,
        [EnumMember]
        AUTRES_PI_SUP_18,
        [EnumMember]
        AUTRES_PI_INF_18,
        [EnumMember]
        AUTRES_PI_INF_18_PREMIX,
        [EnumMember]
        BIERE_INF_2_8,
        [EnumMember]
        BIERE_INF_2_8_PREMIX,
        [EnumMember]
        BIERE_SUP_18_BRASSERIE_TAUX_NORMAL,
        [EnumMember]
        BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL,
        [EnumMember]
        BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX,
        [EnumMember]
        BIERE_PETITE_BRASSERIE_SUP_18,
        [EnumMember]
        BIERE_PETITE_BRASSERIE_SUP_2_8,
        [EnumMember]
        BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX,
        [EnumMember]
        RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL,
        [EnumMember]
        RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL,
        [EnumMember]
        RHUM_TIERS_ET_AUTRES,
        [EnumMember]
        ALCOOL_AUTRE_SUP_18,
        [EnumMember]
        ALCOOL_AUTRE_INF_18,
        [EnumMember]
        ALCOOL_AUTRE_INF_18_PREMIX,
        [EnumMember]
        MATIERES_PREMIERES_SPIRITUEUX,
        [EnumMember]
        MATIERES_PREMIERES_ALCOOLS,
        /// <summary>
        /// Value 31, counted from 0 at the first member. Inserting a member above it shifts this
        /// value and every later one, wherever the number rather than the name is stored.
        /// </summary>
        [EnumMember]
        VT_ETRANGERS,
        [EnumMember]
        VM_ETRANGERS,
        [EnumMember]
        VINBO_VINTR,
        [EnumMember]
        VINBO_VINMO,
        [EnumMember]
        ALCOOL_RATA_INF_18,
        [EnumMember]
        ALCOOL_RATA_SUP_18,
        [EnumMember]
        ALCOOL_MARC_CHAMPAGNE,
        [EnumMember]
        ALCOOL_FINE_CHAMPAGNE,
        [EnumMember]
        VT_SANS_IG_CEPAGE_PREMIX_DOM,
        [EnumMember]
        VT_SANS_IG_AUTRES_PREMIX_DOM,
        [EnumMember]
        VM_SANS_IG_CEPAGE_PREMIX_DOM,
        [EnumMember]
        VM_SANS_IG_AUTRES_PREMIX_DOM,
        [EnumMember]
        VT_ETRANGERS_PREMIX_DOM,
        [EnumMember]
        VM_ETRANGERS_PREMIX_DOM,
        /// <summary>
        /// The three HORS_CSS members come last, at 45 to 47, so a member added after them keeps
        /// every existing value.
        /// </summary>
        [EnumMember]
        AUTRES_PI_SUP_18_HORS_CSS,
        [EnumMember]
        ALCOOL_AUTRE_SUP_18_HORS_CSS,
        [EnumMember]
        AUTRES_ALCOOLS_SUP_18_HORS_CSS
    }
}
