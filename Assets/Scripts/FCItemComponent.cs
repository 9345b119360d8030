/*
 * A gallery item whose main label shows the title and description on two lines, while the
 * thumbnail label shows the title alone.
 */
using UnityEngine;

public class FCItemComponent : GalleryItemComponent
{
		public FCItemComponent ()
		{
		}

		#region implemented abstract members of GalleryItemComponent

		public override void Initialize (GalleryItem item)
		{
				base.Initialize (item);

				if (labelTitle != null) {
						// Replaces the title set by base.Initialize, even when Title is empty.
						labelTitle.text = item.Title + "\n" + item.Description;
				}

				if (labelTitleThumbnail != null) {
						labelTitleThumbnail.text = item.Title;
				}
		}

		#endregion
}
