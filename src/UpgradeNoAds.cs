/*
 * Opens a store page through Application.OpenURL when the upgrade button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeNoAds : MonoBehaviour
{

    public Button upgradeButton;

    void Start()
    {
        upgradeButton.onClick.AddListener(Upgrade);
    }

    void Update()
    {
    }

    private void Upgrade()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.welbevio.fliangle");
    }
}
