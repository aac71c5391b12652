/*
 * Drives the main menu scene: shows and hides its panels, buys skill upgrades through Controller
 * and refreshes the points and level labels afterwards. The adventure points panel remembers
 * whether it was opened from the main menu or from the upgrades panel, and on closing reopens
 * upgrades only in the second case. Clan panels are shown through ShowClan, which activates the
 * panel and then refreshes its members.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject upgradesMenu;
    public GameObject adventurePointsMenu;
    public GameObject settingsMenu;
    public GameObject bossesMenu;
    public GameObject superBossesMenu;
    public ClanMenu myClan;
    public ClanMenu enemyClan;
    public Text pointsText;
    public Text[] levelTexts;
    public Text messageText;
    /// <summary>
    /// Set by each ShowAdventurePointsMenu call and read when the panel closes.
    /// </summary>
    bool isFromMainMenu;

    public void StartGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void ShowUpgradesMenu()
    {
        upgradesMenu.SetActive(true);
        UpdateLabels();
    }

    public void HideUpgradesMenu()
    {
        upgradesMenu.SetActive(false);
    }

    public void ShowAdventurePointsMenu(bool fromMainMenu)
    {
        isFromMainMenu = fromMainMenu;
        // The upgrades panel is hidden so that only the points panel is open.
        upgradesMenu.SetActive(false);
        adventurePointsMenu.SetActive(true);
    }

    public void HideAdventurePointsMenu()
    {
        adventurePointsMenu.SetActive(false);
        if (!isFromMainMenu)
        {
            // Reopening goes through ShowUpgradesMenu so the labels show points just bought.
            ShowUpgradesMenu();
        }
    }

    public void UpgradeStength()
    {
        Upgrade("Strength");
    }

    public void UpgradeMagic()
    {
        Upgrade("Magic");
    }

    public void UpgradeAttack()
    {
        Upgrade("Attack");
    }

    public void ShowMyClan()
    {
        ShowClan(myClan);
    }

    public void HideMyClan()
    {
        myClan.gameObject.SetActive(false);
    }

    public void ShowEnemyClan()
    {
        ShowClan(enemyClan);
    }

    public void HideEnemyClan()
    {
        enemyClan.gameObject.SetActive(false);
    }

    public void ShowSettings()
    {
        settingsMenu.SetActive(true);
    }

    public void HideSettings()
    {
        settingsMenu.SetActive(false);
    }

    public void ShowBosses()
    {
        bossesMenu.SetActive(true);
    }

    public void HideBosses()
    {
        bossesMenu.SetActive(false);
    }

    public void ShowSuperBosses()
    {
        superBossesMenu.SetActive(true);
    }

    public void HideSuperBosses()
    {
        superBossesMenu.SetActive(false);
    }

    public void GoToRate()
    {
        Application.OpenURL(GameplayClickHandler.GetRateURL());
    }

    void ShowClan(ClanMenu clan)
    {
        // The panel is activated first, then its members are updated.
        clan.gameObject.SetActive(true);
        clan.UpdateMembersState();
    }

    void Upgrade(string skill)
    {
        Controller.Upgrade(skill, messageText);
        // Labels refresh whether or not the upgrade was affordable.
        UpdateLabels();
    }

    void UpdateLabels()
    {
        pointsText.text = Controller.GetAdventurePoints().ToString();
        Controller.ShowCounts(levelTexts, Controller.skills);
    }
}
