/*
 * Holds one pending download: the AlbumTrack it belongs to, the file name to save under and the
 * URL to fetch, all set together by the constructor and freely settable afterwards.
 */
namespace DralaRo
{
	internal class AlbumTrackDownload
	{
		private AlbumTrack album;

		private string filename;

		private string fileUrl;

		public AlbumTrack Album
		{
			get
			{
				return this.album;
			}
			set
			{
				this.album = value;
			}
		}

		public string Filename
		{
			get
			{
				return this.filename;
			}
			set
			{
				this.filename = value;
			}
		}

		public string FileUrl
		{
			get
			{
				return this.fileUrl;
			}
			set
			{
				this.fileUrl = value;
			}
		}

		public AlbumTrackDownload(AlbumTrack album, string filename, string url)
		{
			this.Album = album;
			this.Filename = filename;
			this.FileUrl = url;
		}
	}
}
