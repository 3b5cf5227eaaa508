/*
 * Spawns loot whenever a monster dies, for as long as this component is enabled. Each death rolls
 * a drop count between the two limits, and each drop is a uniformly chosen prefab from _items. The
 * death handler only calls EjectItem2D, which places items at a random spot. The other two eject
 * methods push a Rigidbody with an impulse instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dradetix_Loot : MonoBehaviour
{

    public GameObject[] _items;
    public int _minItemToSpawn;
    public int _maxItemToSpawn;
    public float shellTorqueRandom;
    public float shellBaseForce = 10.0f;
    public float shellFExtraForce = 10.0f;
    public Vector2 shellTorque = new Vector2(0.0f, 0.0f);

    void OnEnable()
    {
        EventManager.OnMonsterDie += OnMonsterDie;
    }
    void OnDisable()
    {
        EventManager.OnMonsterDie -= OnMonsterDie;
    }

    void OnMonsterDie(GameObject go)
    {
        // The int overload of Random.Range excludes its maximum, so the +1 makes _maxItemToSpawn
        // reachable: with limits 1 and 3 a death drops 1, 2 or 3 items.
        int loot = Random.Range(_minItemToSpawn, _maxItemToSpawn + 1);

        for (int i = 0; i < loot; i++)
        {
            int random = Random.Range(0, _items.Length);
            EjectItem2D(_items[random], go.transform);
        }
    }

    void EjectItem3D(GameObject objectToSpawn, Transform t0)
    {
        if (objectToSpawn && t0)
        {
            GameObject go = Instantiate(objectToSpawn, t0.position, t0.rotation);
            if (go)
            {
                // Launch power is the base plus a random extra: with both at 10 the impulse ranges
                // from 10 to 20.
                float power = shellBaseForce;

                // force
                power += Random.Range(0.0f, shellFExtraForce);

                Vector2 unit = Random.insideUnitCircle;

                Vector3 force = new Vector3(unit.x, 1.0f, unit.y);
                go.GetComponent<Rigidbody>().AddRelativeForce(force * power, ForceMode.Impulse);
                // Each torque axis is shellTorque plus a random offset of up to
                // ±shellTorqueRandom, and Z stays 0.
                force = new Vector3(
                    shellTorque.x + Random.Range(-shellTorqueRandom, shellTorqueRandom),
                    shellTorque.y + Random.Range(-shellTorqueRandom, shellTorqueRandom),
                    0.0f
                    );
                go.GetComponent<Rigidbody>().AddRelativeTorque(force, ForceMode.Impulse);
            }
        }
    }

    void EjectItem2D2(GameObject objectToSpawn, Transform t0)
    {
        if (objectToSpawn && t0)
        {
            GameObject go = Instantiate(objectToSpawn, t0.position, t0.rotation);
            if (go)
            {
                // The sideways impulse on X is a random float from -3 to 3, with no vertical push.
                float rotZ = Random.Range(-3.0f, 3.0f);

                Vector3 force = new Vector3(rotZ, 0.0f, 0.0f);
                go.GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);

            }
        }
    }
    void EjectItem2D(GameObject objectToSpawn, Transform t0)
    {
        if (objectToSpawn && t0)
        {
            // The spawn position ignores t0's position: x is one of the integers -2 to 2, y a
            // float from -3 to -2, and only the rotation comes from t0.
            int itemX = Random.Range(-2, 3);
            float itemY = Random.Range(-3.0f, -2.0f);
            Vector3 pos = new Vector3(itemX, itemY, 0);
            GameObject go = Instantiate(objectToSpawn, pos, t0.rotation);


        }
    }
}
