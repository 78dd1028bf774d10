using UnityEngine;

public class PlayerCar : CustomUnitySingleton<PlayerCar>
{
    public GameObject engineParticles;
    /// <summary>
    /// One model for each garage car, by index.
    /// </summary>
    public GameObject[] models;

    internal bool isEngineOn;

    public void engineParticlesOff()
    {
        engineParticles.SetActive(false);
    }

    public void animRewind()
    {
        GetComponent<Animation>().Rewind();
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only traffic cars count, and only while the level runs.
        if (collision.gameObject.GetComponent<TrafficCarCollider>() != null && GameHud.Instance.currentState == GameHud.ParkingState.Game)
        {
            GameHud.Instance.onPlayerCollision();
        }
    }
}
