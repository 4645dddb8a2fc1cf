using UnityEngine;

namespace Stores
{
    /// <summary>
    /// Stars won become experience ("Exp") and as many upgrade points ("UpgradeCount").
    /// </summary>
    public class ExpControl : MonoBehaviour
    {
        public static ExpControl Instance;

        void Awake()
        {
            if (Instance == null)
                Instance = this;
        }

        public void AddExp(int count)
        {
            PlayerPrefsHelper.SetInt("Exp", PlayerPrefsHelper.GetInt("Exp", 0) + count);
            PlayerPrefs.SetInt("UpgradeCount", PlayerPrefs.GetInt("UpgradeCount", 0) + count);
        }
    }
}
