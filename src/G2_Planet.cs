using EVVONEX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The monster on the current planet: takes the bullets' damage, and when its HP runs out raises
/// the death events, counts the kill and spawns the next monster, or after the boss the next planet.
/// </summary>
public class G2_Planet : MonoBehaviour
{
    // Gold from a monster is (_a / 10) * order + _b, order counting monsters from the first planet.
    public float _a = 10f;
    public float _b = 10f;

    public SpriteRenderer _monster;
    public Text _hpText;

    public Color32 _normalColor = new Color32(255, 255, 255, 255);
    public Color32 _criticalColor = new Color32(255, 80, 0, 255);

    void Start()
    {
        // A loaded game goes on with the saved monster and HP.
        ShowMonster();
    }

    public void OnDemage(int damage, bool isCritical, BulletType type)
    {
        PlayerData data = BF_DataManager.Instance.playerData;
        data._MonsterHP -= damage;

        GameObject text = Singleton<ObjectPool>.Instance.PopFromPool("flyingText");
        flyingText fly = text.GetComponent<flyingText>();
        fly._msg = damage.ToString();
        fly._color = isCritical ? _criticalColor : _normalColor;
        text.transform.position = transform.position + new Vector3(0, 1f, 0);
        text.SetActive(true);

        if (data._MonsterHP <= 0)
        {
            Die();
        }
        else
        {
            ShowHP();
        }
    }

    void Die()
    {
        PlayerData data = BF_DataManager.Instance.playerData;

        // The tenth monster of a planet is its boss; mission slot 2 counts every monster, slot 3 the bosses.
        data._isBoss = data._monsterID == 9;
        data._missionInfo[2].currentValue++;
        if (data._isBoss)
        {
            data._missionInfo[3].currentValue++;
            EventManager.SetBossDie(gameObject);

            int next = BF_Table.Instance.GetTblPlanet(data._planetID).nextID;
            if (next != 0)
            {
                data._planetID = next;
            }
            data._monsterID = 0;
            EventManager.SetFadeColor(new Color32(0, 0, 0, 255), 0.5f, FadeType.OutIn);
        }
        else
        {
            EventManager.SetMonsterDie(gameObject);
            data._monsterID++;
        }

        Spawn();
    }

    /// <summary>
    /// HP comes from the planet's table row, less the DecMonsterHPRate effect.
    /// </summary>
    void Spawn()
    {
        PlayerData data = BF_DataManager.Instance.playerData;
        var monster = BF_Table.Instance.GetTblPlanet(data._planetID).Monster[data._monsterID];

        data._MonsterHP = monster.HP * (1 - data._EffectInfo[10].value);
        ShowMonster();

        EventManager.SetMonsterOn();
    }

    void ShowMonster()
    {
        PlayerData data = BF_DataManager.Instance.playerData;
        var monster = BF_Table.Instance.GetTblPlanet(data._planetID).Monster[data._monsterID];

        data._isBoss = data._monsterID == 9;
        _monster.sprite = Dradetix_Resource.GetSprite(BF_Table.Instance.GetTblResource(monster.ResourceID).resource);
        ShowHP();
    }

    void ShowHP()
    {
        _hpText.text = MyUtils.DoubleToString(BF_DataManager.Instance.playerData._MonsterHP);
    }
}
