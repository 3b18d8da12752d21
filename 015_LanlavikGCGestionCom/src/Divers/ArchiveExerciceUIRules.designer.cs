namespace Lanlavik.GC.GestionCom.Divers {
	internal static class ArchiveExerciceUIRules {
		internal static ArchiveExerciceListeUI CreerArchiveExerciceUI(ArchiveExerciceListe entite) {
			return new ArchiveExerciceListeUI() {
				Entite = entite
			};
		}
	}
}
