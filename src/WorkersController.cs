/*
 * Records which boss is active and shows that boss's object; bosses[0] belongs to enum value 1, so
 * a value of 0 cannot be activated.
 */
using UnityEngine;

public class WorkersController : MonoBehaviour
{
    public GameObject[] bosses;
    public Constants.EnemyBossType activeBoss;

    public void ActivateBoss(Constants.EnemyBossType boss)
    {
        activeBoss = boss;
        bosses[(int)boss - 1].SetActive(true);
    }
}
