namespace VersionCtrl
{
	//表示一个资源
	public class AssetItem
	{
		//资源路径
		public string path;
		//文件md5值
		public string md5;
		//文件大小
		public int size;
		//分组
		public string group;

		/// <summary>
		/// Tracks this asset's download state alongside its path and md5.
		/// </summary>
		public DownloadState downloadState;
	}
}
