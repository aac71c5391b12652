/*
 * Runs the example program end to end: each case seeds a PlayerPrefs file, feeds input lines that
 * name buttons, and checks that the expected text appears in the printed output followed by the
 * saved prefs. MenuJob starts a fresh dotnet process per case in its own temporary folder, so
 * saved prefs and static state do not carry between those cases. GameJob prefixes StartGame so its
 * lines run in the game scene. The last test instead calls Program.Main and Press inside the test
 * process to read static state directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// With AdventurePoints=2500 the first strength upgrade costs 1000 and leaves 1500 at level 1; the
/// second costs 2000, fails, and Strength=1 is saved. Four eats from 50 give 70, 90, 100 and 100,
/// and the last prints nothing because Text prints only on a change. With Invincibility=1 the
/// second use fails, as the count would fall below zero.
/// </summary>
public class JobTests
{
    // "..." in the screen and saved file stands for any text.
    [Theory]
    [InlineData("StartGame", "Scene Game loaded")]
    [InlineData("ShowUpgradesMenu,UpgradeStrength,UpgradeStrength", "PointsText: 2500\n...PointsText: 1500\nStrength: 1\nMessageText: Not enough...Strength=1", "AdventurePoints=2500")]
    [InlineData("ShowUpgradesMenu,ShowAdventurePointsFromUpgradesMenu,HideAdventurePoints,ShowAdventurePointsFromMainMenu,HideAdventurePoints,ShowBosses",
        "PointsMenu hidden\nUpgradesMenu shown\nUpgradesMenu hidden\nAdventurePointsMenu shown\nAdventurePointsMenu hidden\nBosses")]
    [InlineData("ShowMyClan,HideMyClan", "MyClan shown\nMyClanMember2 shown\nMyClan hidden", "FamilyMember2=1")]
    [InlineData("ShowEnemyClan,HideEnemyClan", "EnemyClan shown\nEnemyClan hidden\nEnemyClanMember1 plays Idle")]
    [InlineData("ShowSettings,HideSettings,ShowBosses,HideBosses,ShowSuperBosses,HideSuperBosses",
        "SettingsMenu shown\nSettingsMenu hidden\nBossesMenu shown\nBossesMenu hidden\nSuperBossesMenu shown\nSuperBossesMenu hidden")]
    [InlineData("ShowMoreGames,StartGame,ShowMoreGames", "more apps page\n...interstitial (True)")]
    public void MenuJob(string lines, string screen, string saved = "", string args = "")
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // Spaces become line breaks, so "kBossBee=1 kBosses=1" seeds two keys; no saved value can
        // hold a space.
        File.WriteAllText(folder + "/PlayerPrefs.txt", saved.Replace(' ', '\n'));
        // The comma-separated args follow the assembly path, so "IPhonePlayer,iPhone OS 8.1"
        // passes the platform and the OS string, while empty args pass only the path.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", (typeof(Program).Assembly.Location + "," + args).Split(',', StringSplitOptions.RemoveEmptyEntries));
        start.WorkingDirectory = folder;
        start.RedirectStandardInput = start.RedirectStandardOutput = true;
        Process host = Process.Start(start);
        // Commas become line breaks, one press per line; a press with a target keeps its space, as
        // in "ResetBosses ResetBossesButton".
        host.StandardInput.Write(lines.Replace(',', '\n'));
        // Closing input ends Main's read loop, after which it saves the prefs.
        host.StandardInput.Close();
        // ReadToEnd returns once the process exits; Invoke's timer threads are foreground threads,
        // so a delayed call such as hiding InvincibilityEffect after three seconds prints before
        // that. The saved file is appended after the output.
        string shown = host.StandardOutput.ReadToEnd() + File.ReadAllText(folder + "/PlayerPrefs.txt");
        // Escaping makes the expectation literal, then each escaped "..." becomes ".*"; Singleline
        // lets it span lines, and Matches only needs the text somewhere in the output.
        Assert.Matches(new Regex(Regex.Escape(screen).Replace(@"\.\.\.", ".*"), RegexOptions.Singleline), shown);
    }

    [Theory]
    [InlineData("AttackClicked,PauseClicked,AttackClicked,ResumeClicked,UpgradesClicked,AttackClicked,MenuClosePressed",
        "Attack\nPauseMenu shown\nPauseMenu hidden\nUpgradesMenu shown\nUpgradesMenu hidden")]
    [InlineData("RestartClicked,HomeClicked", "50\nScene Game...50\nScene Menu...RestartCount=1")]
    [InlineData("AdventuresPlayClicked", "50\nAdventuresPanel hidden")]
    [InlineData("MenuPressed,AttackClicked,MenuClosePressed,EditPressed,AttackClicked,EditBackPressed,AttackClicked", "GameMenu hidden\nEditScreen shown\nEditScreen hidden\nPlayer")]
    [InlineData("CameraClicked,CameraClicked", "to (0, 12, 0)\nMainCamera moves to (0, 2, -6)")]
    [InlineData("CallClicked", "No family")]
    [InlineData("GroupAttackPressed", "No enemy", "FamilyMember1=1")]
    [InlineData("ResetBosses ResetBossesButton,CallClicked", "ClanMember1 plays Attack\nMessageText: Your clan attacks", "FamilyMember1=1")]
    [InlineData("FlyPressed,FlyReleased", "to (0, 10, 0)\nPlayer plays Fly\nPlayer moves to (0, 0, 0)")]
    [InlineData("FollowUnfollowPressed FollowButton,FollowUnfollowPressed FollowButton", "UnFollow\nClanMember3 plays Idle\nFollowButton shows Follow\nClanMember3 plays Run", "FamilyMember3=1")]
    [InlineData("ResetBosses ResetBossesButton", "Button hidden\nSpiderEntry shown\nSpider shown\nInstructionsText: Bosses...shown\nkBossBee=0\nkBosses=0\nkBossNone=0\nkBossSpider=1...MessageCountNumber=11",
        "kBossBee=1 kBosses=1")]
    [InlineData("UpgradeAttack,UpgradeMagic", "PointsText: 0\nAttack: 1\nMessageText: Not enough", "AdventurePoints=1000")]
    [InlineData("InvincibilityMenuPressed,HealingMenuPressed", "PointsText: 0\nInvincibility: 1\nMessageText: Not enough", "AdventurePoints=300")]
    [InlineData("InvincibilityPressed,InvincibilityPressed,EatPressed", "Effect shown\nInvincibility: 0\nHealthText: 70\nInvincibilityEffect hidden", "Invincibility=1")]
    [InlineData("PauseClicked,HealingPressed,ResumeClicked,HealingPressed,LighteningPressed,FireballPressed", "hidden\nHealing: 0\nHealthText: 100\nPlayer plays Cast\nFireball: 0", "Healing=1 Fireball=1")]
    [InlineData("MusicSlider 0.25,MusicValueChanged,SFXSlider 0.5,SFXValueChanged,PersistSoundValues,RestartClicked", "Music volume 0.25\n...Follow\nMusic volume 0.25\nSFX volume 0.5")]
    [InlineData("EatPressed,EatPressed,EatPressed,EatPressed,DrinkButtonPressed,DrinkButtonReleased", "70\nHealthText: 90\nHealthText: 100\nPlayer plays Drink\nPlayer plays Idle")]
    [InlineData("PickUpPressed,AttackClicked,DropDownPressed,AttackClicked", "PickUpButton hidden\nDropDownButton shown\nPickUpButton shown\nDropDownButton hidden\nPlayer")]
    [InlineData("ShowRewardedVideo", "watched\nPointsText: 500...AdventurePoints=500")]
    [InlineData("GoToRate,HomeClicked,GoToRate", "URL: market://details?id=com.example.wasp.simulator\nScene Menu loaded\nOpens URL: market:", "", "Android")]
    [InlineData("GoToRate,HomeClicked,GoToRate", "URL: itms-apps://itunes.apple.com/app/id...Menu loaded\nOpens URL: itms-apps://itunes.apple.com/app/", "", "IPhonePlayer,iPhone OS 8.1")]
    [InlineData("GoToRate,HomeClicked,GoToRate", "URL: itms-apps:...WebObjects...Menu loaded\nOpens URL: itms-apps:...WebObjects", "", "IPhonePlayer,iPhone OS 6.1")]
    [InlineData("SharePressed,LikeUsPressed,GoToRate,HomeClicked,GoToRate", "50\nOpens URL: https://www.facebook.com/examplestudio/\nOpens URL: \nScene Menu loaded\nOpens URL: \n")]
    [InlineData("SharePressed", "Android share sheet: Come check out ... https://play.google.com/store/apps/", "", "Android")]
    [InlineData("SharePressed", "iOS share sheet: Come check out ... https://itunes.apple.com/app/", "", "IPhonePlayer")]
    [InlineData("RemoveAdsPressed,PurchaseInApp1,PurchaseInApp2,RestorePurchasesPressed", "removeads not purchased\n...30000 not...99000 not purchased\nApp store: nothing restored", "", "IPhonePlayer")]
    [InlineData("RemoveAdsPressed,PurchaseInApp1,PurchaseInApp2,RestorePurchasesPressed,HomeClicked", "50\nScene Menu", "", "Android")]
    public void GameJob(string lines, string screen, string saved = "", string args = "")
    {
        // Every game case starts with StartGame so its lines reach the game scene's handler.
        MenuJob("StartGame," + lines, screen, saved, args);
    }

    [Fact]
    public void PauseStopsTimeAndDoubleRunLastsWhileHeld()
    {
        // Main reads these two lines, then returns with the game scene's static state still in
        // place.
        Console.SetIn(new StringReader("StartGame\nPauseClicked"));
        // Main also reads and writes PlayerPrefs.txt in the test's current directory.
        Program.Main(new string[0]);
        // In the shown code only PauseGame(true) sets the scale to 0.
        Assert.Equal(0, Time.timeScale);
        Program.Press("ResumeClicked");
        Program.Press("DoubleRunPressed");
        Assert.Equal(1, Time.timeScale);
        // runSpeed 5 doubled gives 10 while held; release restores 5.
        Assert.Equal(10, GameController.SharedController().player.speed);
        Program.Press("DoubleRunReleased");
        Assert.Equal(5, GameController.SharedController().player.speed);
    }
}
