/*
 * Component with Japanese and English strings set in the inspector; Start is empty.
 */
using UnityEngine;

public class Language:MonoBehaviour
{
    private TextMesh text_mesh;
    public string Japanese = string.Empty;
    public string English = string.Empty;


    // Use this for initialization
    private void Start()
    {
    }
}
