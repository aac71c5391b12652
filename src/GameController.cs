/*
 * Runs the game scene's shared state: the references to the player, the UI and the workers, which
 * panel is open, and a state value that gates interaction. Start stores the instance in a static
 * field so other scripts reach it through SharedController. Showing a menu moves the state to
 * waiting and hiding it returns to started; pausing also stops time through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public Player player;
    public UIController uiController;
    public WorkersController workersController;
    public GameObject pauseMenu;
    public GameObject adventuresPanel;
    public GameObject upgradesMenu;
    public GameObject gameMenu;
    public GameObject editScreen;
    public GameObject instructionsPanel;
    public Text instructionsText;
    public string[] instructionMessages;
    public Constants.GameState gameState;
    public Constants.GameType gameType;
    static GameController sharedController;
    /// <summary>
    /// Read by the integer value of the help state in AskForHelp, so this order must line up with
    /// that enum.
    /// </summary>
    static readonly string[] helpMessages = { "No family member to call", "No enemy to attack", "Your clan attacks" };
    /// <summary>
    /// Only the last menu shown is kept; HideMenu closes just this one.
    /// </summary>
    GameObject openMenu;

    void Start ()
    {
        // SharedController returns null until this runs.
        sharedController = this;
        gameState = Constants.GameState.kGameStateStarted;
    }

    public static GameController SharedController()
    {
        return sharedController;
    }

    public bool CanInteract
    {
        // Paused and waiting both block interaction.
        get { return gameState == Constants.GameState.kGameStateStarted; }
    }

    public bool HasGameStarted
    {
        get { return gameState != Constants.GameState.kGameStateNotStarted; }
    }

    public void PauseGame(bool pause)
    {
        // Resuming sets the started state even if a menu was open before the pause.
        gameState = pause ? Constants.GameState.kGameStatePaused : Constants.GameState.kGameStateStarted;
        Time.timeScale = pause ? 0 : 1;
        pauseMenu.SetActive(pause);
    }

    public void HomePressed()
    {
        // Time.timeScale is static and survives the scene load, so it is reset first; otherwise a
        // game left from the pause menu would load frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    public void RestartPressed()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Game");
    }

    public void AdventuresPlayClicked()
    {
        adventuresPanel.SetActive(false);
        gameType = Constants.GameType.kGameTypeAdventures;
    }

    public void UpgradesPressed()
    {
        ShowMenu(upgradesMenu);
    }

    public void MenuPressed()
    {
        ShowMenu(gameMenu);
    }

    public void ShowEditScreen()
    {
        ShowMenu(editScreen);
    }

    public void HideEditScreen()
    {
        HideMenu();
    }

    public void HideMenu()
    {
        if (openMenu)
        {
            openMenu.SetActive(false);
        }
        gameState = Constants.GameState.kGameStateStarted;
    }

    void ShowMenu(GameObject menu)
    {
        openMenu = menu;
        menu.SetActive(true);
        gameState = Constants.GameState.kGameStateWaiting;
    }

    public void AskForHelp()
    {
        Constants.HelpState helpState = Constants.HelpState.kHelpOn;
        // Checks run in order: no unlocked family member first, then no active boss, and only then
        // does the clan attack.
        if (!player.HasFamily())
        {
            helpState = Constants.HelpState.kHelpNoFamily;
        }
        else if (workersController.activeBoss == Constants.EnemyBossType.kBossNone)
        {
            helpState = Constants.HelpState.kHelpNoEnemy;
        }
        else
        {
            player.ClanAttack();
        }
        // A message is shown for each of the three outcomes.
        uiController.messageText.text = helpMessages[(int)helpState];
    }

    public void StartFly()
    {
        player.Fly(true);
    }

    public void EndFly()
    {
        player.Fly(false);
    }

    public void ShowInstructions()
    {
        // The saved message count picks the entry, so it must stay below the array length; in the
        // game scene a count of 11 picks the last of 12 messages.
        instructionsText.text = instructionMessages[Controller.GetMessageCountNumber()];
        instructionsPanel.SetActive(true);
    }
}
