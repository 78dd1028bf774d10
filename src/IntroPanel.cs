using UnityEngine;

public class IntroPanel : MonoBehaviour 
{
    
}
