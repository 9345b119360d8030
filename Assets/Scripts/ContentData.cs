/*
 * Serializable bundle of markers plus two DataFile entries, file_dat and file_xml.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class ContentData {
	public List<ARMarker> markers;
	public DataFile file_dat;
	public DataFile file_xml;
}
