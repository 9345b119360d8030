/*
 * Plain holder for one gallery entry: text fields, an MCId, a scene GameObject, a path and sharing
 * options; it is not marked Serializable.
 */
using UnityEngine;

public class GalleryItem
{
	public string Title { get;set;} 
	public string Description { get;set;}
	public string Information { get;set;}
	public long MCId { get;set;}		
	public GameObject Instance { get;set;}
	public string Path { get; set; }
	public bool Share { get; set; }
	public string ShareText { get; set; }
	public bool ShareImage { get; set; }
	public bool ShareLocation { get; set; }
}
