/*
 * Static helpers that keep all saved progress in PlayerPrefs: adventure points, skill levels,
 * power-up counts, boss and family-member flags, the message counter and sound volumes. Callers
 * read counts through GetCount and change them through Buy, Upgrade, UsePowerUp and
 * AddAdventurePoints, which all go through the private Add. Add refuses any change that would take
 * a count below zero, so a failed purchase or use leaves every key as it was.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Controller
{
    public static readonly string[] skills = { "Strength", "Attack", "Magic" };

    public static bool IsFamilyMemberUnlocked(int number)
    {
        // A member counts as unlocked only when its key holds exactly 1; a missing key reads as 0.
        return PlayerPrefs.GetInt("FamilyMember" + number) == 1;
    }

    public static float GetiOSVersion()
    {
        // Takes the first number with at most one decimal part, so "iPhone OS 8.1" gives 8.1 and
        // "14.2.1" gives 14.2; with no digits in the string the parse fails.
        return float.Parse(Regex.Match(SystemInfo.operatingSystem, @"\d+(\.\d+)?").Value, CultureInfo.InvariantCulture);
    }

    public static void UpdateRestartCount()
    {
        Add("RestartCount", 1);
    }

    public static void ResetAllBosses()
    {
        // Every value of the enum is cleared, the first one included, so the saved file also gains
        // a key for it set to 0.
        foreach (Constants.EnemyBossType boss in System.Enum.GetValues(typeof(Constants.EnemyBossType)))
        {
            PlayerPrefs.SetInt(boss.ToString(), 0);
        }
    }

    public static void SetUnlockBoss(Constants.EnemyBossType boss)
    {
        PlayerPrefs.SetInt(boss.ToString(), 1);
    }

    public static bool IsBossUnlocked(Constants.EnemyBossType boss)
    {
        return PlayerPrefs.GetInt(boss.ToString()) == 1;
    }

    public static void SetMessageType(KTMessageType type, bool shown)
    {
        PlayerPrefs.SetInt(type.ToString(), shown ? 1 : 0);
    }

    public static void UpdateMessageCountNumber(int number)
    {
        PlayerPrefs.SetInt("MessageCountNumber", number);
    }

    public static int GetMessageCountNumber()
    {
        return PlayerPrefs.GetInt("MessageCountNumber");
    }

    public static int GetAdventurePoints()
    {
        return GetCount("AdventurePoints");
    }

    public static void AddAdventurePoints(int points)
    {
        Add("AdventurePoints", points);
    }

    public static int GetCount(string name)
    {
        return PlayerPrefs.GetInt(name);
    }

    public static void ShowCounts(Text[] texts, string[] names)
    {
        // Texts and names are paired by index, so names must be at least as long as texts.
        for (int i = 0; i < texts.Length; i++)
        {
            texts[i].text = GetCount(names[i]).ToString();
        }
    }

    public static void Upgrade(string skill, Text messageText)
    {
        // The price grows with the level: level 0 costs 1000 and level 1 costs 2000, so 2500
        // points buy one level and leave 1500, too few for the next.
        Buy(skill, 1000 * (GetCount(skill) + 1), messageText);
    }

    public static void Buy(string name, int price, Text messageText)
    {
        // Points are taken first; when they fall short nothing is written and the item count stays
        // as it was.
        if (!Add("AdventurePoints", -price))
        {
            messageText.text = "Not enough adventure points";
        }
        else
        {
            Add(name, 1);
        }
    }

    public static bool UsePowerUp(string powerUp)
    {
        // Fails when the count is 0, leaving it at 0.
        return Add(powerUp, -1);
    }

    public static float GetVolume(string sound)
    {
        // A volume never saved reads as full, 1.
        return PlayerPrefs.GetFloat(sound + "Volume", 1);
    }

    public static void SetVolume(string sound, float volume)
    {
        PlayerPrefs.SetFloat(sound + "Volume", volume);
    }

    static bool Add(string name, int amount)
    {
        int count = GetCount(name) + amount;
        // A result below zero, such as 1500 - 2000, writes nothing and reports failure.
        if (count < 0)
        {
            return false;
        }
        PlayerPrefs.SetInt(name, count);
        return true;
    }
}
