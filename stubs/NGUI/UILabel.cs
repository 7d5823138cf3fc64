// Stand-in for NGUI (the UI package): just what the scripts use.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}
