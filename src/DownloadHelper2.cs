using System;
using Zenvitor.CommUtilities;
using System.Net;
using System.IO;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// Http file downloader 2
	/// </summary>
	public class DownloadHelper2
	{
		private XWebClient webClient = new XWebClient();

		/// <summary>
		/// Last error message
		/// </summary>
		public string LastErrorMsg { get; set; }

		/// <summary>
		/// Url to download
		/// </summary>
		public string Url { get; private set; }

		/// <summary>
		/// file path to save
		/// </summary>
		public string SavedPath { get; private set; }

		/// <summary>
		/// Whether downloader is busy or free
		/// </summary>
		public bool Downloading { get; private set; }

		/// <summary>
		/// Downloader constructor
		/// </summary>
		/// <param name="url">url to download</param>
		/// <param name="savedPath">file path to save</param>
		public DownloadHelper2(string url, string savedPath)
		{
			LastErrorMsg = "";
			this.Url = url;
			this.SavedPath = savedPath;
			this.webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
			this.webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
		}

		/// <summary>
		/// Start the downloader
		/// </summary>
		public void StartDownload()
		{
			if (string.IsNullOrEmpty(this.Url))
			{
				Logger.Error("Can't start download, url is empty.");
				return;
			}
			if (string.IsNullOrEmpty(this.SavedPath))
			{
				Logger.Error("Can't start download, saved path is empty.");
				return;
			}

			this.webClient.DownloadFileAsync(new Uri(this.Url), this.SavedPath);
			Downloading = true;
			Logger.InfoFormat("Downloading started, {0}, {1}.", this.SavedPath, this.Url);
		}

		/// <summary>
		/// Cancel downloader if it is downloading
		/// </summary>
		public void CancelDownload()
		{
			if (this.Downloading)
			{
				this.webClient.CancelAsync();
				Logger.Info("Canceled downloading.");
			}
		}

		/// <summary>
		/// Event: download progress changed
		/// </summary>
		public event ProgressEventHandler ProgressChanged = delegate { };
		public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
		public class ProgressEventArgs : EventArgs
		{
			public long Cur { get; set; }
			public long Total { get; set; }
			public ProgressEventArgs(long cur, long total)
			{
				this.Cur = cur;
				this.Total = total;
			}
		}

		/// <summary>
		/// Event: download complete
		/// </summary>
		public event EventHandler DownloadCompleted = delegate { };

		/// <summary>
		/// Event: download failed
		/// </summary>
		public event EventHandler DownloadFailed = delegate { };

		private void webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			Downloading = false;
			if (e.Error == null)
			{
				this.DownloadCompleted(this, EventArgs.Empty);
			}
			else
			{
				this.LastErrorMsg = e.Error.Message;
				this.DownloadFailed(this, EventArgs.Empty);
				this.DeleteSavedFile();
			}
		}

		private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			this.ProgressChanged(this, new ProgressEventArgs(e.BytesReceived, e.TotalBytesToReceive));
		}

		/// <summary>
		/// Delete saved file
		/// </summary>
		private void DeleteSavedFile()
		{
			try
			{
				File.Delete(this.SavedPath);
				Logger.Error("File deleted: " + this.SavedPath);
			}
			catch (Exception ex)
			{
				Logger.ErrorFormat("Error in deleting downloaded file, {0}, {1}.", this.SavedPath, ex.Message);
			}
		}
	}
}
