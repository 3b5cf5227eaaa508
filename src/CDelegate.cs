/*
 * Creates five Monsters, each subscribing to the static player-death event, then raises it once
 * through Die.
 */
using UnityEngine;

public class CDelegate : MonoBehaviour
{


    void Start()
    {
        GamePlayer player = new GamePlayer();
        Monster[] monsters = new Monster[5];

        for (int i = 0; i < 5; i++)
        {
            monsters[i] = new Monster();
        }

        player.Die();
    }
}
