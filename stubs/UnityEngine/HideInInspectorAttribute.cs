// A plain stand-in for the Unity engine (not Unity itself): just what the scripts use.
using System;

namespace UnityEngine
{
    public class HideInInspectorAttribute : Attribute
    {
    }
}
