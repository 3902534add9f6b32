/*
 * Exposes localized strings as properties, each looking up its own term in LocalizationManager.
 */
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		// {0} is the team size.
		public static string code_team_choose => LocalizationManager.GetTranslation("code_team_choose");
		public static string code_team_edit_confirm => LocalizationManager.GetTranslation("code_team_edit_confirm");
	}
}
