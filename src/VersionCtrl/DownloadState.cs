/*
 * Four download states; a new field of this type starts as None, the zero value.
 */
namespace VersionCtrl
{
	//资源的下载状态
	public enum DownloadState
	{
		None,
		Downloading,
		Done,
		Failed
	}
}
