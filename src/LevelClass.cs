using UnityEngine;

/// <summary>
/// One level: checkpoints to drive through, the last one the parking spot.
/// </summary>
public class LevelClass : MonoBehaviour
{
    public GameObject mapObject;
    /// <summary>
    /// Three-star, two-star and fail limits, in seconds.
    /// </summary>
    public float[] timeLevel;
    public GameObject[] spots;
    public float spotRadius = 2;
    public float parkingTime = 2;

    internal int currentSpotIndex;
    internal bool isParking;
    private float parkedTime;

    public GameObject currentSpot
    {
        get { return spots[currentSpotIndex]; }
    }

    public void initialize()
    {
        currentSpotIndex = 0;
        isParking = false;
        parkedTime = 0;
        PlayerCar.Instance.transform.position = transform.position;
    }

    public void mUpdate()
    {
        bool onSpot = Vector3.Distance(PlayerCar.Instance.transform.position, currentSpot.transform.position) <= spotRadius;

        if (currentSpotIndex < spots.Length - 1)
        {
            if (onSpot)
            {
                currentSpotIndex++;
            }
            return;
        }

        isParking = onSpot;
        parkedTime = isParking ? parkedTime + Time.deltaTime : 0;
        if (parkedTime >= parkingTime)
        {
            GameHud.Instance.winGame();
        }
    }
}
