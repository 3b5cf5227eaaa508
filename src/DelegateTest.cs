/*
 * Sets up static events whose raisers skip the call when nothing has subscribed. GamePlayer.Die
 * raises the player-death event, and each Monster added itself to it when constructed. Start
 * builds five monsters and then calls Die, the same sequence CDelegate runs.
 */
using UnityEngine;

public class DelegateTest01 : MonoBehaviour
{
    public delegate void OnNotify(string msg);

    public static event OnNotify onNotify;
    public static void putNotify(string msg)
    {
        if (onNotify != null)
        {
            onNotify(msg);
        }
    }

    public static event OnBallHitPaddle onBallHitPaddle;
    public static void ballHitPaddle(string p, string b)
    {
        if (onBallHitPaddle != null)
        {
            onBallHitPaddle(p, b);
        }
    }

    public delegate void OnBallHitPaddle(string p, string b);




    void DelegateMethod(string msg)
    {
    }

    void DelegateMethod1(string msg)
    {
    }

    void DelegateMethod2(string msg)
    {
    }

    void DelegateMethod3(string msg)
    {
    }



    void Job(OnNotify handler)
    {
        // The handler runs synchronously with the fixed message before Job returns.
        handler("Job done");


    }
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

public class GamePlayer
{
    public delegate void PlayerDieHandler();

    public static event PlayerDieHandler OnPlayerDie;

    public void Die()
    {

        // Each Monster removes itself inside this raise, but a multicast delegate's invocation
        // list is fixed when the call starts, so all five handlers still run this time.
        OnPlayerDie();
    }
}

public class Monster
{
    /// <summary>
    /// Static and shared by all callers, and only ever increased: CDelegate and DelegateTest01 both
    /// starting leaves it at 10.
    /// </summary>
    public static int monsterNum = 0;
    public Monster()
    {
        monsterNum++;
        // Subscribes to a static event until the player's death reaches it, so no Monster stays
        // referenced after that.
        GamePlayer.OnPlayerDie += OnPlayerDie;
    }

    private void OnPlayerDie()
    {
        GamePlayer.OnPlayerDie -= OnPlayerDie;
    }


}
