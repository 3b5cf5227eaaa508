/*
 * Moves a pooled object toward _target and returns it to the pool after lifeTime seconds, or on
 * touching a "Monster"-tagged collider. A hit also applies damage when _isTrigger is set. _target
 * must be assigned before the object is activated, because OnEnable aims at it.
 */
using UnityEngine;
using EVVONEX;

public class G2_Bullet01 : MonoBehaviour
{

    public string poolItemName = "Bullet01_Right";
    public float moveSpeed = 3f;
    public float lifeTime = 0.25f;

    private float _elapsedTime;
    private bool _isInitialized;
    public int _damage;
    public bool _isCirtical;
    public bool _isTrigger;
    public BulletType _type;
    G2_Planet _enermy;
    public Vector3 _target = new Vector3(0.0f, 0.0f, 0.0f);

    void OnEnable()
    {

        if (!_isInitialized)
        {
            _isInitialized = true;
        }
        float dX = _target.x - transform.position.x;
        float dY = _target.y - transform.position.y;

        // A target straight above gives 90 - 90 and one straight below gives -90 + 90, so both
        // leave a Z rotation of 0.
        float rotateDegree = Mathf.Atan2(dY, dX) * Mathf.Rad2Deg;

        if (dY > 0)
        {
            transform.rotation = Quaternion.Euler(0, 0, rotateDegree - 90f);
        }
        else
        {
            transform.rotation = Quaternion.Euler(0, 0, rotateDegree + 90);
        }
        // The first G2_Planet found receives the damage, so one must exist whenever _isTrigger is
        // set.
        _enermy = FindObjectOfType<G2_Planet>();
        _elapsedTime = 0;
    }


    void Update()
    {
        // Each frame the object closes moveSpeed * deltaTime of the remaining gap: at speed 3 and
        // 0.02 s per frame that is 6 percent, so it slows as it nears the target.
        transform.position += ((_target - transform.position) * moveSpeed * Time.deltaTime);

        if (GetTimer() > lifeTime)
        {
            SetTimer();
            Singleton<ObjectPool>.Instance.PushToPool(poolItemName, gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Monster")
        {
            Singleton<ObjectPool>.Instance.PushToPool(poolItemName, gameObject);
            if (_isTrigger)
            {
                _enermy.OnDemage(_damage, _isCirtical, _type);
            }

        }

    }



    float GetTimer()
    {
        // Adds this frame's deltaTime and returns the new total, so it must run once per frame;
        // Update calls it exactly once.
        return _elapsedTime += Time.deltaTime;
    }

    void SetTimer()
    {
        _elapsedTime = 0;
    }
}
