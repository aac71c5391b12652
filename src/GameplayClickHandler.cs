/*
 * Receives UI button events during gameplay and forwards each one to the shared GameController,
 * its player or its uiController, so the handler keeps no game state beyond two sprites. Attack,
 * pause and the four power buttons run only when the controller reports both CanInteract and
 * HasGameStarted, while resume uses the opposite interaction check. Rating and sharing pick their
 * behaviour from Application.platform and fall back to an empty link or no action elsewhere.
 * Purchases go through KTInApp only on iOS.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayClickHandler : MonoBehaviour {
    /// <summary>
    /// Both sprites double as the follow toggle's state: FollowUnfollowPressed compares the
    /// button's current sprite with followSprite to decide which way to switch.
    /// </summary>
    public Sprite followSprite;
    public Sprite unFollowSprite;
	void Start () {
	}

    /// <summary>
    /// Being static, it can be called without a handler instance; it returns an empty string on any
    /// platform other than Android or iOS, for example in the editor, and GoToRate passes that on
    /// to Application.OpenURL.
    /// </summary>
    public static string GetRateURL()
    {
        string url = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            url = "market://details?id=com.example.wasp.simulator";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // iOS versions from 7.0 up get the shorter app-page link, and earlier versions get the
            // review-page form.
            if (Controller.GetiOSVersion() >= 7.0f)
            {
                url = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
            }
            else
            {
                url = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID";
            }
        }

        return url;
    }

    /// <summary>
    /// Returns a web page link that is used only as the tail of the share text; it is empty on
    /// platforms other than Android and iOS.
    /// </summary>
    string GetShareURL()
    {
        string url = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            url = "https://play.google.com/store/apps/details?id=com.example.wasp.simulator";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = "https://itunes.apple.com/app/idYOUR_APP_ID";
        }

        return url;

    }

    public void AttackClicked()
    {
        // Both flags must hold. The same guard is repeated for pause and the four power buttons,
        // so those presses are ignored before the game starts or while interaction is off.
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().player.Attack();
        }
    }

    public void PauseClicked()
    {
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().PauseGame(true);
        }
    }

    public void HomeClicked()
    {
        GameController.SharedController().HomePressed();
    }

    public void RestartClicked()
    {
        GameController.SharedController().RestartPressed();
        // The restart counter is bumped after the restart request is handed to GameController,
        // with no guard, so every press counts.
        Controller.UpdateRestartCount();
    }

    public void ResumeClicked()
    {
        // The guard is inverted compared with the other buttons: resume runs only while
        // CanInteract is false and the game has started, so pressing it during normal play does
        // nothing.
        if(!GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().PauseGame(false);
        }
    }


    public void AdventuresPlayClicked()
    {
        GameController.SharedController().AdventuresPlayClicked();
    }

    public void UpgradesClicked()
    {
        GameController.SharedController().UpgradesPressed();
    }

    public void CameraClicked()
    {
        // Expects the main camera to carry a KTCamera; without a camera tagged main, or without
        // that component on it, this call throws.
        Camera.main.GetComponent<KTCamera>().SwitchCamera();
    }

    public void CallClicked()
    {
        GameController.SharedController().AskForHelp();
    }

    public void ShowMoreGames()
    {
        // Shows an interstitial with the flag set to true, unlike the main menu's more-games
        // button, which calls AdManager.ShowMoreApps.
        AdManager.ShowInterstial(true);
    }

    public void GoToRate()
    {
        Application.OpenURL(GetRateURL());
    }

    public void RemoveAdsPressed()
    {
        // Runs only on iPhone and only when KTInApp.SharedController() returns a live object;
        // otherwise the press is silently ignored. PurchaseInApp1, PurchaseInApp2 and
        // RestorePurchasesPressed use the same check.
        if (Application.platform == RuntimePlatform.IPhonePlayer && KTInApp.SharedController())
        {
            KTInApp.SharedController().Purchase("com.evolved.wasp.simulator.removeads", null);
        }
    }

    public void ShowRewardedVideo()
    {
        GameController.SharedController().uiController.ShowRewardedVideo();
    }

    public void UpgradeStrength()
    {
        GameController.SharedController().uiController.UpgradeStength();
    }

    public void UpgradeAttack()
    {
        GameController.SharedController().uiController.UpgradeAttack();
    }

    public void UpgradeMagic()
    {
        GameController.SharedController().uiController.UpgradeMagic();
    }
    public void InvincibilityMenuPressed()
    {
        GameController.SharedController().uiController.PurchaseInvicibility();
    }

    public void HealingMenuPressed()
    {
        GameController.SharedController().uiController.PurchaseHealing();
    }

    public void FireballMenuPressed()
    {
        GameController.SharedController().uiController.PurchaseFireball();
    }

    public void LighteningMenuPressed()
    {
        GameController.SharedController().uiController.PurchaseLightening();
    }

    public void MusicValueChanged()
    {
        GameController.SharedController().uiController.MusicValueChanged();
    }

    public void SFXValueChanged()
    {
        GameController.SharedController().uiController.SFXValueChanged();
    }

    public void MenuPressed()
    {
        GameController.SharedController().MenuPressed();
    }

    public void PersistSoundValues()
    {
        GameController.SharedController().uiController.PersistSoundValues();
    }

    public void InvincibilityPressed()
    {
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().uiController.InvincibilityPressed();
        }
    }

    public void HealingPressed()
    {
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().uiController.HealingPressed();
        }
    }

    public void FireballPressed()
    {
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().uiController.FireballPressed();
        }
    }

    public void LighteningPressed()
    {
        if (GameController.SharedController().CanInteract && GameController.SharedController().HasGameStarted)
        {
            GameController.SharedController().uiController.LighteningPressed();
        }
    }

    public void MenuClosePressed()
    {
        // Closing a menu only asks uiController to refresh the game UI; this handler does not
        // itself unpause anything.
        GameController.SharedController().uiController.UpdateGameUI();
    }

    public void DoubleRunPressed()
    {
        // Press and release work as a pair: holding starts the double run and releasing ends it,
        // and neither step is gated on game state. The drink and fly buttons follow the same press
        // and release pattern.
        GameController.SharedController().player.StartDoubleRun();
    }

    public void DoubleRunReleased()
    {
        GameController.SharedController().player.EndDoubleRun();
    }

    public void DrinkButtonPressed()
    {
        GameController.SharedController().uiController.DrinkButtonPressed();
    }

    public void DrinkButtonReleased()
    {
        GameController.SharedController().uiController.DrinkButtonReleased();
    }

    public void LikeUsPressed()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }

    public void SharePressed()
    {
        string text = "Come check out Wasp Simulator. Complete the tasks, Defeat Bosses and Super Bosses. Spiders, Ants, Scorpions. Huge Open World. Free Free Free!! ";
        string url = GetShareURL();

        // The link is appended straight after the trailing space in the text. Android shares
        // through ShareBunch and iOS through ShareController, while other platforms share nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            ShareBunch.GetInstance().ShareText(text + url);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ShareController.SharedController().ShowView(text + url);
        }
    }

    public void PurchaseInApp1()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && KTInApp.SharedController())
        {
            KTInApp.SharedController().Purchase("com.evolved.wasp.simulator.adventurepoints30000", null);
        }
    }

    public void PurchaseInApp2()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && KTInApp.SharedController())
        {
            KTInApp.SharedController().Purchase("com.evolved.wasp.simulator.adventurepoints99000", null);
        }
    }

    public void RestorePurchasesPressed()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && KTInApp.SharedController())
        {
            KTInApp.SharedController().RestorePurchases();
        }
    }

    public void EditPressed()
    {
        GameController.SharedController().ShowEditScreen();
    }

    public void EditBackPressed()
    {
        GameController.SharedController().HideEditScreen();
    }

    public void EatPressed()
    {
        GameController.SharedController().uiController.EatButtonPressed();
    }

    public void FlyPressed()
    {
        GameController.SharedController().StartFly();
    }

    public void FlyReleased()
    {
        GameController.SharedController().EndFly();
    }

    public void ResetBosses(GameObject button)
    {
        Controller.ResetAllBosses();
        // The pressed button is hidden right after the bosses are reset, before the unlock steps
        // run.
        button.SetActive(false);
        //do all business that was done on unlock
        // After the reset, the same steps as the first boss unlock run again, in order: the boss
        // message flag is cleared, the message count is updated, the spider boss is unlocked, the
        // bosses UI is refreshed and the spider boss is activated.
        Controller.SetMessageType(KTMessageType.kBosses, false);
        Controller.UpdateMessageCountNumber(11);
        Controller.SetUnlockBoss(Constants.EnemyBossType.kBossSpider);
        GameController.SharedController().uiController.UpdateBossesUI();
        GameController.SharedController().workersController.ActivateBoss(Constants.EnemyBossType.kBossSpider);
        GameController.SharedController().ShowInstructions();
    }

    public void PickUpPressed()
    {
        GameController.SharedController().uiController.PickUpPressed();
    }

    public void DropDownPressed()
    {
        GameController.SharedController().uiController.DropDownPressed();
    }

    public void GroupAttackPressed()
    {
        // Makes the same call as CallClicked, so both buttons ask for help in the same way.
        GameController.SharedController().AskForHelp();
    }

    public void FollowUnfollowPressed(Image buttonImage)
    {
        bool shouldFollow = true;
        // Example: if the button shows followSprite, it switches to unFollowSprite and passes
        // false; with any other sprite, unFollowSprite included, it switches to followSprite and
        // passes true. The sprite swap happens before FollowPlayer is called.
        if (buttonImage.sprite == followSprite)
        {
            buttonImage.sprite = unFollowSprite;
            shouldFollow = false;
        }
        else
        {
            buttonImage.sprite = followSprite;
        }
        GameController.SharedController().player.FollowPlayer(shouldFollow);
    }

}
