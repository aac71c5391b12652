/*
 * Plays the player's actions as animation changes on its own Animation component and records each
 * one in playerState. Speed doubles while double run is held, flying moves the player up to
 * flyHeight and back to 0, and healing is capped at maxHealth. Clan commands reach only members
 * whose FamilyMember flag is set, matched to clanMembers by position.
 */
using System.Linq;
using UnityEngine;

public class Player : MonoBehaviour
{
    public GameObject[] clanMembers;
    public string idleAnimName = "Idle";
    public string runAnimName = "Run";
    public string attackAnimName = "Attack";
    public string castAnimName = "Cast";
    public string drinkAnimName = "Drink";
    public string flyAnimName = "Fly";
    public float runSpeed = 5;
    public float speed;
    public float flyHeight = 10;
    public int health = 100;
    public int maxHealth = 100;
    public Constants.PlayerState playerState;

    void Start ()
    {
        // Speed is set from runSpeed here, so a runSpeed changed before Start takes effect.
        speed = runSpeed;
    }

    public void Attack()
    {
        // The static flag is false while a log is carried (UIController.CarryLog), and the attack
        // is then ignored.
        if (Constants.canAttack)
        {
            Play(Constants.PlayerState.kPlayerAttacking, attackAnimName);
        }
    }

    public void StartDoubleRun()
    {
        speed = runSpeed * 2;
        Play(Constants.PlayerState.kPlayerRunning, runAnimName);
    }

    public void EndDoubleRun()
    {
        speed = runSpeed;
        Play(Constants.PlayerState.kPlayerIdle, idleAnimName);
    }

    public void Fly(bool up)
    {
        Vector3 position = transform.localPosition;
        // Only the height changes; x and z are kept.
        position.y = up ? flyHeight : 0;
        transform.localPosition = position;
        Play(up ? Constants.PlayerState.kPlayerJumpingUp : Constants.PlayerState.kPlayerJumpingDown, up ? flyAnimName : idleAnimName);
    }

    public void Drink(bool drinking)
    {
        Play(Constants.PlayerState.kPlayerIdle, drinking ? drinkAnimName : idleAnimName);
    }

    public void Cast()
    {
        Play(Constants.PlayerState.kPlayerAttacking, castAnimName);
    }

    public void Heal(int amount)
    {
        // The sum is capped, so 90 healed by 20 gives 100, not 110.
        health = System.Math.Min(health + amount, maxHealth);
    }

    public bool HasFamily()
    {
        return UnlockedClan().Any();
    }

    public void FollowPlayer(bool follow)
    {
        PlayClan(follow ? runAnimName : idleAnimName);
    }

    public void ClanAttack()
    {
        PlayClan(attackAnimName);
    }

    void PlayClan(string animName)
    {
        foreach (GameObject member in UnlockedClan())
        {
            member.GetComponent<Animation>().CrossFade(animName);
        }
    }

    GameObject[] UnlockedClan()
    {
        // Member at index i is unlocked by FamilyMember(i + 1), so clanMembers[0] answers to
        // FamilyMember1.
        return clanMembers.Where((member, i) => Controller.IsFamilyMemberUnlocked(i + 1)).ToArray();
    }

    void Play(Constants.PlayerState state, string animName)
    {
        playerState = state;
        // The player object must carry an Animation component.
        GetComponent<Animation>().CrossFade(animName);
    }
}
