using UnityEngine;

/// <summary>
/// This class will be executed everytime the app launches. It will be 
/// used to cleanup stored information in the Player Prefs after an update. 
/// Mainly used on development stage.
/// </summary>
public class NRVersionChecker : MonoBehaviour
{
	private const string CURRENT_VERSION_KEY = "version";
	private const int CURRENT_VERSION = 1;

	private int version;

	public void Initialize() 
	{
		if (PlayerPrefs.HasKey(CURRENT_VERSION_KEY))
		{
			version = PlayerPrefs.GetInt(CURRENT_VERSION_KEY);
		}
		DebugHelper.Log("Version checker");

		// Runs one migration step per pass until the stored version reaches the current one,
		// saving after each step.
		while (version < CURRENT_VERSION)
		{
			switch (version)
			{
				// With no stored key the version is 0, so a first install also clears persistent
				// data and all prefs.
				case 0://update from version 0 to 1
					UpdateFromVersion0ToVersion1();
					version = 1;
					break;
				case 1:
					DebugHelper.Log("App has the current version");
					break;
				default:
					// A stored version not handled by the switch throws instead of looping
					// forever.
					throw new System.Exception("Update to version " + CURRENT_VERSION + " not implemented");
			}

			PlayerPrefs.SetInt(CURRENT_VERSION_KEY, version);
			PlayerPrefs.Save();
		}
		// The checker removes itself after one run.
		Destroy(this);
	}


	private void UpdateFromVersion0ToVersion1()
	{
		DebugHelper.Log("Update runs");
		FileSystemHelper.CleanUpDirectoryRecursively(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
	}
}
