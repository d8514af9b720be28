/*
 * Keeps one music object alive across scene loads; any later copy destroys itself during Awake.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public static Music instance;

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
            return;
        }
    }
}
