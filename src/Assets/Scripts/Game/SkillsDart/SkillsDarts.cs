/*
 * Drives one auto-thrown dart. It plays a throw sound on Awake and spins around its local up axis.
 * On trigger contact it destroys Bomb-tagged objects; for live Goods it plays a slash sound,
 * pushes the goods along its forward direction and slices them.
 */
using UnityEngine;

/// <summary>
/// 自动飞镖
/// </summary>
public class SkillsDarts : MonoBehaviour
{
    protected AudioSource _audioSource;
    SoundManager _soundManager;
    AudioClip throwAudio;
    AudioClip slashAudio;

    public float force = 1500;

    void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
        // SoundManager must be registered before any dart exists, because Awake reads it
        // immediately.
        _soundManager = Manager.Get<SoundManager>();
        throwAudio = _soundManager.GetAudioSound("throw");
        slashAudio = _soundManager.GetAudioSound("slash");
        _soundManager.PlayAudioSound(_audioSource, throwAudio);
    }

    void Update()
    {
        transform.Rotate(Vector3.up, 1000f * Time.deltaTime);
    }


    //飞镖前进方向
    public Vector3 GetDirection()
    {
        return transform.forward;
    }

    private void showHitEffect()
    {
        var fx = Resources.Load("Prefabs/FX/fx_dartshit") as GameObject;
        var go = GameObject.Instantiate(fx);
        go.transform.position = transform.position;
    }

    //装备碰撞
    private void OnTriggerEnter(Collider other)
    {
        //物体还没有落下地的时候，如果劈到了放置的物品！！
        if (other.gameObject.tag == "Bomb")
        {
            showHitEffect();
            // The object is removed from GoodsManager first and destroyed 0.02 s later; the return
            // skips the Goods branch.
            Manager.Get<GoodsManager>().RemoveGoodsChild(other.gameObject, string.Empty);
            Destroy(other.gameObject, 0.02f);
            return;
        }

        //如果碰到了单个golds的东西，那么单个飞走
        if (other.gameObject.tag == "Goods")
        {
            showHitEffect();
            Vector3 fwd = GetDirection();
            Goods goods = other.gameObject.GetComponent<Goods>();
            // Goods that are no longer alive only get the hit effect.
            if (goods.isAlive)
            {
                _soundManager.PlayAudioSound(_audioSource, slashAudio);
                goods.RigForce(force, fwd);
                MeshCut cut = gameObject.GetComponent<MeshCut>();
                // MeshCut is taken from this dart, so the prefab must carry that component.
                cut.Cut(other.gameObject, gameObject.transform.position, force, fwd);
            }
        }
    }
}
