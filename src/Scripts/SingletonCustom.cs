/*
 * Base for components meant to exist once per scene. Instance finds the object of type T lazily
 * and caches it, logging an error and returning null when none exists. OnEnable destroys the game
 * object of any second copy and then calls the Resume hook, and disabling or destroying clears the
 * cache so the next access searches again.
 */
using UnityEngine;

/// <summary>
/// ゲームで1つしかインスタンスは生成しないもののシングルトン用クラス.
/// </summary>
/// <typeparam name="T">MonoBehaviour.</typeparam>
public class SingletonCustom<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary> インスタンス. </summary>
    private static T instance;

    /// <summary>
    /// インスタンスを取得する.
    /// </summary>
    public static T Instance
    {
        get
        {
            // 存在しない場合はシーン内から取得する
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null)
                {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// インスタンスを保持.
    /// </summary>
    /// <returns>Trueはインスタンスを保持、Falseはインスタンスを解放.</returns>
    protected bool CheckInstance()
    {
        if (this == Instance)
        {
            return true;
        }

        Destroy(this.gameObject);
        return false;
    }

    //リジュームがないので、再入力
    public void OnEnable()
    {
        this.CheckInstance();
        this.Resume();
    }

    public void OnDisable()
    {
        instance = null;
    }
    public void OnDestroy()
    {
        instance = null;
    }

    public virtual void Resume(){}
}
