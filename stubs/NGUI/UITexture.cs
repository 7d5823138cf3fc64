// Stand-in for NGUI (the UI package): just what the scripts use.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}
