using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// Http file downloader
	/// </summary>
	public class DownloadHelper
	{
		private bool canceled = false;
		private Stopwatch stopWatch = new Stopwatch();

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
		public DownloadHelper(string url, string savedPath)
		{
			LastErrorMsg = "";
			this.Url = url;
			this.SavedPath = savedPath;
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

			var downloadThread = new Thread(() =>
			{
				try
				{
					this.DownloadProc();
				}
				catch (Exception ex)
				{
					Logger.Error("Error in downloading: " + ex.Message);
					this.Downloading = false;
					this.DownloadFailed(this, EventArgs.Empty);
				}
			});
			downloadThread.Start();
			Logger.InfoFormat("Downloading started, {0}, {1}.", this.SavedPath, this.Url);
		}

		/// <summary>
		/// Cancel downloader if it is downloading
		/// </summary>
		public void CancelDownload()
		{
			if (this.Downloading)
			{
				this.canceled = true;
				Logger.Info("Canceled downloading.");
			}
		}

		private void DownloadProc()
		{
			this.Downloading = true;
			WebRequest req = WebRequest.Create(this.Url);
			req.Timeout = 20000;	// 20s Timeout
			var resp = req.GetResponse();
			var length = resp.ContentLength;
			if (length <= 0)
			{
				//Unknow length
				Logger.Warn("Total bytes is 0.");
				resp.Close();
				this.DownloadFailed(this, EventArgs.Empty);
				this.Downloading = false;
				return;
			}
			//Start download
			long hadRead = 0;
			using (Stream stream = resp.GetResponseStream())
			{
				using (FileStream fileStream = new FileStream(this.SavedPath, FileMode.Create, FileAccess.Write))
				{
					stopWatch.Start();
					byte[] readBuf = new byte[16 * 1024];
					int readSize = stream.Read(readBuf, 0, readBuf.Length);
					while ((!this.canceled) && readSize > 0)
					{
						hadRead += readSize;
						try
						{
							fileStream.Write(readBuf, 0, readSize);
							readSize = stream.Read(readBuf, 0, readBuf.Length);

							//Report progress
							if (stopWatch.ElapsedMilliseconds >= 1000)
							{
								try
								{
									this.ProgressChanged(this, new ProgressEventArgs(hadRead, length));
								}
								catch { }
								stopWatch.Restart();
							}
						}
						catch (Exception ex)
						{
							//Meet exception
							Logger.Error("Error in reading bytes: " + ex.Message);
							break;
						}
					}
					fileStream.Close();
				}
				stream.Close();
			}

			//Check whether all bytes have been readed
			if (this.canceled || hadRead < length)
			{
				Logger.InfoFormat("Caneled: {0}, downloaded: {1}, totoal: {2}", this.canceled.ToString(), hadRead, length);
				try
				{
					File.Delete(this.SavedPath);
					Logger.Info("File deleted.");
				}
				catch (Exception ex)
				{
					Logger.Error("Failed to delete file, " + ex.Message);
				}
				this.DownloadFailed(this, EventArgs.Empty);
				Downloading = false;
				return;
			}
			Downloading = false;
			this.DownloadCompleted(this, EventArgs.Empty);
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
	}
}
