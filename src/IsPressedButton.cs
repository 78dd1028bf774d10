using UnityEngine;

public class IsPressedButton : MonoBehaviour
{
}
