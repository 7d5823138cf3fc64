/*
 * Declares an empty Unity component with no fields or methods.
 */
using MultiplayInterface;
using UnityEngine;
using UnityEngine.UI;

public class ConnectButton : MonoBehaviour
{

}
