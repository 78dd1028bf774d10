using System.Collections.Generic;
using UnityEngine;

public class UIDynamicTable : MonoBehaviour
{
    public List<GameObject> elementsList = new List<GameObject>();
}
