using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LansatoDownloadContents : NRComponentBase
{
	public delegate void OnDownloadCompleteEvent();
	public event OnDownloadCompleteEvent OnDownloadComplete;

	/// <summary>
	/// interval between progress update
	/// </summary>
	private const float DOWNLOAD_PROGRESS_UPDATE_RATE = 0.25f;

	/// <summary>
	/// Download object
	/// </summary>
	private WWW request;

	/// <summary>
	/// Holds the current download file size 
	/// </summary>
	private float currentFileSize;

	/// <summary>
	/// Holds the accumulated sizes of the previous downloadend files
	/// </summary>
	private float totalProgress = 0;

	public void RaiseDownloadComplete()
	{
		if (OnDownloadComplete != null)
		{
			OnDownloadComplete();
		}
	}

	protected override void Unload()
	{
		if (request != null)
		{
			request.Dispose();
		}

		if (this != null && IsInvoking("SendProgressUpdate"))
		{
			CancelInvoke("SendProgressUpdate");
		}

		if (this != null)
		{
			StopAllCoroutines();
		}

		base.Unload();
	}

	/// <summary>
	/// Coroutine that download a content
	/// </summary>
	/// <param name="files">List of files to download</param>
	/// <param name="localFilesDic">Dictionary of local files that will be updated</param>
	/// <returns>IEnumerator</returns>
	private IEnumerator CODownloadContents(List<LocalFile> files, Dictionary<string, LocalFile> localFilesDic)
	{
		// Progress reports start at once and then repeat every 0.25 seconds until cancelled.
		InvokeRepeating("SendProgressUpdate", 0, DOWNLOAD_PROGRESS_UPDATE_RATE);

		foreach (LocalFile file in files)
		{
			currentFileSize = file.Size;
			if (request != null)
			{
				request.Dispose();
			}
			request = new WWW(file.Url);
			yield return request;

			if (String.IsNullOrEmpty(request.error))
			{
				byte[] fileBytes = request.bytes;
				// Completed file sizes are added here, so a report adds only the unfinished part
				// of the current file.
				totalProgress += currentFileSize; //we no longer need the current download file size

				try
				{
					// Needs a "/" in LocalPath; with none the index is -1 and Remove throws, which
					// ends up in the catch below.
					int index = file.LocalPath.LastIndexOf("/");

					string localPathTrimmed = file.LocalPath.Remove(index);

					if (!FileSystemHelper.CheckIfDirectoryExists(localPathTrimmed))
					{
						FileSystemHelper.CreateDirectoryAtPath(localPathTrimmed);
					}

					string path = file.LocalPath;
					FileSystemHelper.SaveFileOnDisk(fileBytes, path);


					LocalFile localFile = new LocalFile();
					localFile.LocalPath = path;
					localFile.Size = file.Size;
					localFile.LastModified = file.LastModified;
					// Marked dirty so that web-page archives are unpacked later.
					localFile.IsDirty = true;
					localFile.FileType = file.FileType;

					if (localFilesDic.ContainsKey(path)) //update
					{
						localFilesDic[path] = localFile;
					}
					else //insert
					{
						localFilesDic.Add(path, localFile);
					}
				}
				catch (Exception ex)
				{
					DebugHelper.Log("Error writing file to disk: " + ex);
					DownloadedEndWithSuccess(false, localFilesDic);
					// Stops at the first failure; files saved before it are still written to
					// prefs.
					yield break;
				}
			}
			else
			{
				DebugHelper.Log("Error " + request.error + " on file : " + file.Url);
				DownloadedEndWithSuccess(false, localFilesDic);
				yield break;
			}
		}

		//Save the dictionary with the list of new localFiles
		DownloadedEndWithSuccess(true, localFilesDic);
	}

	/// <summary>
	/// This method computes the current progress and fires the OnDownloadProgressUpdateEvent continuously
	/// every X seconds (defined by DOWNLOAD_PROGRESS_UPDATE_RATE)
	/// </summary>
	private void SendProgressUpdate()
	{
		if (request != null)
		{
			float currentProgress = request.progress * currentFileSize; // the progress gives us a % between 0..1

			// Example: with 300 already done and a current file of 200 at 0.5 progress, the report
			// is 400.
			int progress = Mathf.RoundToInt(totalProgress + currentProgress);

			NREventBus.Instance.RaiseDownloadProgressUpdate(progress);
		}
	}

	/// <summary>
	/// When the download ends we also stop the Invoke on the progress and clean this object
	/// </summary>
	/// <param name="result">Flag indicating if the operation was successful or not</param>
	/// <param name="localFilesDic">dictionary of local files with the new inserted or updated files</param>
	private void DownloadedEndWithSuccess(bool result, Dictionary<string, LocalFile> localFilesDic)
	{
		// The dictionary is saved on both success and failure, so any partial progress is kept.
		PlayerPrefsHelper.SetLocalFiles(localFilesDic);
		CancelInvoke();
		StopAllCoroutines();

		if (result)
		{
			RaiseDownloadComplete();
			NREventBus.Instance.RaiseDownloadEnded();
		}
		else
		{
			NREventBus.Instance.RaiseDownloadError();
		}

		// Unload disposes the request, and base Unload destroys the object.
		Unload();
	}

	/// <summary>
	/// Initialize this object
	/// </summary>
	/// <param name="filesToSync">List of LocalFile objects that should be downloaded</param>
	/// <param name="localFilesDic">Dictionary of local files that will be updated</param>
	public void Initialize(List<LocalFile> filesToSync, Dictionary<string, LocalFile> localFilesDic)
	{
		// The start event carries the total size, which is the scale for the progress values.
		NREventBus.Instance.RaiseDownloadStarted(InternetHelper.GetTotalDownloadSize(filesToSync));
		StartCoroutine(CODownloadContents(filesToSync, localFilesDic));
	}
}
