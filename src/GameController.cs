using UnityEngine;

public class GameController : CustomUnitySingleton<GameController>
{
    internal bool engineOn;

    /// <summary>
    /// Engine on, and the player car shows the model chosen in the garage.
    /// </summary>
    public void initialize()
    {
        PlayerCar car = PlayerCar.Instance;
        engineOn = true;
        car.isEngineOn = true;
        for (int i = 0; i < car.models.Length; i++)
        {
            car.models[i].SetActive(i == DataManager.Instance.currentCar);
        }
    }
}
