namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        /// <summary>Le logiciel est celui de la cuverie, ou le dossier a le module ERP (GC et cuverie ensemble).</summary>
        public static bool EstCuveOuERP(bool estLogicielCuve, bool possedeModuleERPActif)
        {
            return estLogicielCuve || possedeModuleERPActif;
        }

        /// <summary>
        /// Les applications dont les saisies se chargent : celles de la GC, et aussi celles de la cuverie
        /// (ReadCuverie) quand le logiciel est celui de la cuverie ou que le dossier a le module ERP.
        /// </summary>
        public static ERPApplicationEnum DonnerERPApplicationSaisieACharger(bool estLogicielCuve, bool possedeModuleERPActif)
        {
            return EstCuveOuERP(estLogicielCuve, possedeModuleERPActif) ? ERPApplicationEnum.GC | ERPApplicationEnum.ReadCuverie : ERPApplicationEnum.GC;
        }
    }
}
