/*
 * Runs the game HUD: buys and uses power-ups and skill upgrades through Controller, then refreshes
 * the points, level, power-up and health labels. It applies and saves the music and sound volumes,
 * shows unlocked boss entries, and toggles log carrying, which flips the shared canAttack flag
 * that Player.Attack checks. Start loads saved volumes into both the sliders and the audio sources
 * before the first label refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// The names are both PlayerPrefs keys and label names, and pair by index with the prices:
    /// index 0 is Invincibility at 300, 3 is Lightening at 500.
    /// </summary>
    public static readonly string[] powerUps = { "Invincibility", "Healing", "Fireball", "Lightening" };
    static readonly int[] powerUpPrices = { 300, 200, 400, 500 };
    public Player player;
    public Text pointsText;
    public Text[] levelTexts;
    public Text[] powerUpTexts;
    public Text healthText;
    public Text messageText;
    public Slider musicSlider;
    public Slider sfxSlider;
    public AudioSource music;
    public AudioSource sfx;
    public GameObject invincibilityEffect;
    public GameObject pickUpButton;
    public GameObject dropDownButton;
    public GameObject[] bossEntries;
    public float invincibilitySeconds = 3;
    public int eatAmount = 20;
    public int rewardPoints = 500;

    void Start ()
    {
        // canAttack is static, so it is reset here in case a scene left it false.
        Constants.canAttack = true;
        // The slider and the source both start from the saved volume, 1 when none is saved.
        music.volume = musicSlider.value = Controller.GetVolume("Music");
        sfx.volume = sfxSlider.value = Controller.GetVolume("SFX");
        UpdateLabels();
    }

    public void UpgradeStength()
    {
        Upgrade("Strength");
    }

    public void UpgradeAttack()
    {
        Upgrade("Attack");
    }

    public void UpgradeMagic()
    {
        Upgrade("Magic");
    }

    public void PurchaseInvicibility()
    {
        Purchase(0);
    }

    public void PurchaseHealing()
    {
        Purchase(1);
    }

    public void PurchaseFireball()
    {
        Purchase(2);
    }

    public void PurchaseLightening()
    {
        Purchase(3);
    }

    public void InvincibilityPressed()
    {
        // A failed use still refreshes the labels; with no charge left nothing is shown.
        if (Controller.UsePowerUp(powerUps[0]))
        {
            invincibilityEffect.SetActive(true);
            // The effect hides after invincibilitySeconds through HideInvincibility.
            Invoke("HideInvincibility", invincibilitySeconds);
        }
        UpdateLabels();
    }

    public void HealingPressed()
    {
        if (Controller.UsePowerUp(powerUps[1]))
        {
            // Healing by maxHealth always fills health, since Heal caps the sum.
            player.Heal(player.maxHealth);
        }
        UpdateLabels();
    }

    public void FireballPressed()
    {
        Cast(2);
    }

    public void LighteningPressed()
    {
        Cast(3);
    }

    public void MusicValueChanged()
    {
        // Only the source changes; the value is saved only by PersistSoundValues.
        music.volume = musicSlider.value;
    }

    public void SFXValueChanged()
    {
        sfx.volume = sfxSlider.value;
    }

    public void PersistSoundValues()
    {
        Controller.SetVolume("Music", musicSlider.value);
        Controller.SetVolume("SFX", sfxSlider.value);
    }

    public void UpdateGameUI()
    {
        // Closes the open menu and returns the game to the started state before refreshing.
        GameController.SharedController().HideMenu();
        UpdateLabels();
    }

    public void EatButtonPressed()
    {
        player.Heal(eatAmount);
        UpdateLabels();
    }

    public void DrinkButtonPressed()
    {
        player.Drink(true);
    }

    public void DrinkButtonReleased()
    {
        player.Drink(false);
    }

    public void PickUpPressed()
    {
        CarryLog(Constants.LogOwner.kOwnerPlayer);
    }

    public void DropDownPressed()
    {
        CarryLog(Constants.LogOwner.kOwnerNone);
    }

    public void UpdateBossesUI()
    {
        for (int i = 0; i < bossEntries.Length; i++)
        {
            // Entry i shows whether boss value i + 1 is unlocked.
            bossEntries[i].SetActive(Controller.IsBossUnlocked((Constants.EnemyBossType)(i + 1)));
        }
    }

    public void ShowRewardedVideo()
    {
        AdManager.ShowRewardedVideo(RewardedVideoWatched);
    }

    void RewardedVideoWatched()
    {
        // Called back by the ad once it is watched; adds rewardPoints, 500 by default.
        Controller.AddAdventurePoints(rewardPoints);
        UpdateLabels();
    }

    void HideInvincibility()
    {
        invincibilityEffect.SetActive(false);
    }

    void Cast(int powerUp)
    {
        if (Controller.UsePowerUp(powerUps[powerUp]))
        {
            player.Cast();
        }
        UpdateLabels();
    }

    void CarryLog(Constants.LogOwner owner)
    {
        // Taking the log blocks attacks and shows only the drop button; dropping it restores both.
        Constants.canAttack = owner == Constants.LogOwner.kOwnerNone;
        pickUpButton.SetActive(Constants.canAttack);
        dropDownButton.SetActive(!Constants.canAttack);
    }

    void Upgrade(string skill)
    {
        Controller.Upgrade(skill, messageText);
        UpdateLabels();
    }

    void Purchase(int powerUp)
    {
        Controller.Buy(powerUps[powerUp], powerUpPrices[powerUp], messageText);
        UpdateLabels();
    }

    void UpdateLabels()
    {
        pointsText.text = Controller.GetAdventurePoints().ToString();
        Controller.ShowCounts(levelTexts, Controller.skills);
        Controller.ShowCounts(powerUpTexts, powerUps);
        // Health is read from the player, so this needs player set.
        healthText.text = player.health.ToString();
    }
}
