/*
 * Derives local web-content paths by trimming a path string, either at its last slash or at its
 * last dot with /index.html appended.
 */
using System;
using System.Collections.Generic;

public class WebLocalHelper
{
	public WebLocalHelper()
	{
	}

	public static string GetWebPagesDirectory(string path)
	{
		// A path without a slash gives -1, and Remove then throws.
		int index = path.LastIndexOf("/");
		return path.Remove(index);
	}

	public static string GetWebLocalDirectory(string path)
	{
		int index = path.LastIndexOf(".");
		return path.Remove(index);
	}

	public static string GetWebLocalIndexFile(string path)
	{
		var webLocalDirectory = GetWebLocalDirectory(path);
		return webLocalDirectory + "/index.html";
	}
}
