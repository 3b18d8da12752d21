using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Container sizes. These members are not explicitly numbered, so each one's integer value is
    /// its position, starting at 0 for CL_10. Inserting a member shifts the values of every member
    /// after it.
    /// </summary>
    [Serializable]
    public enum CentilisationEnum
    {
        CL_10,      //C10
        CL_12_5,    //C125
        CL_18_7,    //C187
        CL_20,      //C20
        CL_25,      //C25
        CL_35,      //C35
        CL_37_5,    //C375
        CL_50,      //C50
        CL_62,    //C62
        CL_70,      //C70
        CL_75,      //C75
        CL_100,     //C100
        CL_150,     //C150
        CL_175,     //C175
        CL_200,     //C200
        BIB_225,    //C225
        BIB_300,    //C300
        BIB_400,    //C400
        BIB_500,    //C500
        BIB_800,    //C800
        BIB_1000,   //C1000
        /// <summary>
        /// AUTRE covers sizes that are not listed, and it must stay the last member.
        /// </summary>
        AUTRE       //Autre
    }
}
