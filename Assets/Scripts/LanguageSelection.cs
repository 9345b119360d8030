using UnityEngine;

/// <summary>
/// This script allows it to be possible to switch out labels at run-time.
/// It's a simple way to have multi-language support for your game's UI.
/// It can be used in combination with UIPopupList or UIButtonSwitchLanguage.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	/// <summary>
	/// Fills the popup with the known languages and selects the current one. When none are known,
	/// the existing items stay.
	/// </summary>
	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
		EventDelegate.Add(mList.onChange, OnChange);
	}

	/// <summary>
	/// Language selection has changed.
	/// </summary>

	void OnChange () { Localization.language = UIPopupList.current.value; }
}
