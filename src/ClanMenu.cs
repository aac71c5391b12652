/*
 * Drives a clan display: UpdateMembersState either shows only the unlocked family members or, for
 * an enemy clan, starts every member's idle animation after a short delay.
 */
using UnityEngine;

public class ClanMenu : MonoBehaviour {
    public GameObject[] clanMembers;
    public bool isEnemyClan;
    public string idleAnimName;
    public string deathAnimName;

    void Start () {
    }

    public void UpdateMembersState()
    {
        if (isEnemyClan)
        {
            Invoke("AdjustAnimationsForEnemyClan", 0.25f);
        }
        else
        {
            for (int i = 0; i < clanMembers.Length; i++)
            {
                // Slots are 0-based but unlock numbers start at 1, so clanMembers[0] follows
                // member 1.
                clanMembers[i].SetActive(Controller.IsFamilyMemberUnlocked(i + 1));
            }
        }
    }

    void AdjustAnimationsForEnemyClan()
    {
        for (int i = 0; i < clanMembers.Length; i++)
        {
            clanMembers[i].GetComponent<Animation>().CrossFade(idleAnimName);
        }
    }
}
