using UnityEngine;

/// <summary>
/// Attaching this script to a popup list will allow you to switch between the different available languages.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Awake ()
	{
		mList = GetComponent<UIPopupList>();
		// Filled in Awake, so the items exist before any Start runs.
		Refresh();
	}

	void Start ()
	{
		EventDelegate.Add(mList.onChange, delegate() 
		{ 
			// current is the popup list raising the change.
			Localization.language = UIPopupList.current.value; 
		} );
	}

	/// <summary>
	/// Re-populate the list.
	/// </summary>

	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			// Selects the active language in the list.
			mList.value = Localization.language;
		}
	}
}
