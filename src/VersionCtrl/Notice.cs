/*
 * Holds a notice's text as a single public string field.
 */
namespace VersionCtrl{
	public class Notice{
		public string text;
	}
}
