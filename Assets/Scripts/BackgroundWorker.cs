/// <summary>
/// Background worker; GalleryTextureComponent only declares a field of it.
/// </summary>
public class BackgroundWorker
{
}
