using UnityEngine;

/// <summary>
/// Shows only the image at index.
/// </summary>
public class ImageArray : MonoBehaviour
{
    public GameObject[] images;

    public int index
    {
        set
        {
            for (int i = 0; i < images.Length; i++)
            {
                images[i].SetActive(i == value);
            }
        }
    }
}
