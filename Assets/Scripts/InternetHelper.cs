/*
 * Network utilities: a reachability check from Unity, a blocking download with a 10-second request
 * timeout that returns null on any error, base-URL trimming and size totals for file lists.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text; // uses Encoding
using System.Threading;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.Exceptions;

public class InternetHelper
{

	private class FentaRenWebClient : WebClient
	{
		/// <summary>
		/// Milliseconds, applied to every request the client creates.
		/// </summary>
		private const int TIMEOUT = 10000;
		
		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest w = base.GetWebRequest(address);
			w.Timeout = TIMEOUT;
			return w;
		}
	}

	public InternetHelper ()
	{
	}

	public static bool IsInternetAvailable()
	{
		NetworkReachability r = Application.internetReachability;

		bool internetAvailable = false;

		// NotReachable is the only other value, so any connection type counts.
		if(r == NetworkReachability.ReachableViaCarrierDataNetwork ||r == NetworkReachability.ReachableViaLocalAreaNetwork )
		{
			DebugHelper.Log("Internet is Available");
			
			internetAvailable = true;
		}

		return internetAvailable;
	}

	public static string DownloadString (string url)
	{	
		DebugHelper.Log ("DownloadString: " + url);
		FentaRenWebClient client = new FentaRenWebClient ();
		string text = null;

		try {
			byte[] textData = client.DownloadData (url);
	
			text = Encoding.UTF8.GetString (textData);

			DebugHelper.Log("String Downloaded: " + text);
		} catch (Exception ex) {
		
			DebugHelper.Log ("Error " + ex.Message);
			
		}
			
		return text;
	}

	public static string GetBaseURL(string completeURL){
		
		int startIndex = completeURL.IndexOf("/", completeURL.IndexOf("://") + 3);
		
		completeURL = completeURL.Substring(0, startIndex + 1);
		
		return completeURL;
	}

	public static int GetTotalDownloadSize(List<LocalFile> filesToSync)
	{
		int total = 0;

		for (int i = 0; i < filesToSync.Count; i++) {
			total += filesToSync[i].Size;
		}

		return total;
	}

	public static int GetTotalDownloadSize(List<DataFile> filesToSync)
	{
		int total = 0;
		
		for (int i = 0; i < filesToSync.Count; i++) {
			total += filesToSync[i].size;
		}
		
		return total;
	}
}
