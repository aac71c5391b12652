/*
 * Forwards main-menu button events to the assigned Menu, one call per button, with no checks of
 * its own; only ShowMoreGames bypasses Menu and goes straight to AdManager.
 */
using UnityEngine;

public class MenuClickHandler : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before any button fires, since every handler except ShowMoreGames
    /// dereferences it.
    /// </summary>
    public Menu menu;

	void Start () {

    }

    public void StartGame()
    {
        menu.StartGame();
    }

    public void ShowUpgradesMenu()
    {
        menu.ShowUpgradesMenu();
    }

    public void HideUpgradesMenu()
    {
        menu.HideUpgradesMenu();
    }

    public void ShowAdventurePointsFromMainMenu()
    {
        // The flag records where the adventure points menu was opened from: true from the main
        // menu, and false from the upgrades menu through ShowAdventurePointsFromUpgradesMenu.
        menu.ShowAdventurePointsMenu(true);
    }

    public void HideAdventurePoints()
    {
        menu.HideAdventurePointsMenu();
    }

    public void ShowAdventurePointsFromUpgradesMenu()
    {
        menu.ShowAdventurePointsMenu(false);
    }

    public void UpgradeStrength()
    {
        menu.UpgradeStength();
    }

    public void UpgradeMagic()
    {
        menu.UpgradeMagic();
    }

    public void UpgradeAttack()
    {
        menu.UpgradeAttack();
    }

    public void ShowMyClan()
    {
        menu.ShowMyClan();
    }

    public void HideMyClan()
    {
        menu.HideMyClan();
    }

    public void ShowEnemyClan()
    {
        menu.ShowEnemyClan();
    }

    public void HideEnemyClan()
    {
        menu.HideEnemyClan();
    }

    public void ShowSettings()
    {
        menu.ShowSettings();
    }

    public void HideSettings()
    {
        menu.HideSettings();
    }

    public void ShowBosses()
    {
        menu.ShowBosses();
    }

    public void HideBosses()
    {
        menu.HideBosses();
    }

    public void ShowSuperBosses()
    {
        menu.ShowSuperBosses();
    }

    public void HideSuperBosses()
    {
        menu.HideSuperBosses();
    }

    public void ShowMoreGames()
    {
        AdManager.ShowMoreApps();
    }

    public void GoToRate()
    {
        menu.GoToRate();
    }
}
