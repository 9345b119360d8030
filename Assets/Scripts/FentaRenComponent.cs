using UnityEngine;

public class FentaRenComponent : MonoBehaviour
{
	public static ARMode currentARMode;

	public FentaRenComponent()
	{
	}

	public static bool IN_DEBUG_MODE = false;

	/// <summary>
	/// Unity event when the script is being initialized
	/// </summary>
	private void Awake()
	{

		// Keeps this root object alive across the scene load started in Start.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Start this component
	/// </summary>
	private void Start()
	{
		NRScenesManager.Instance.LoadMainScene();
	}


}
