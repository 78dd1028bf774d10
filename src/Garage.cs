/*
 * Lets the player browse and buy cars in the garage. The selected index lives in
 * DataManager.currentCar, so it carries across screens. The arrow buttons switch which model in
 * carsArray is shown, and mUpdate refreshes the buttons, price and lock panel after every change.
 * Buying spends diamonds from the saved data, and Play opens the Game screen only for a car that
 * is free to use.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class Garage : CustomUnitySingleton<Garage>
{
    public GameObject menuPanel;
    public GameObject garageObject;

    public GameObject buyButton;
    public Text buyLabel;

    public GameObject playButton;

    public GameObject leftButton;
    public GameObject rightButton;

    public GameObject[] carsArray;

    public GameObject lockedCarPanel;

    public VehicleCameraController camera;

    private GameObject currentCar;

    // Use this for initialization
    void Start()
    {
        // Listeners are added in Start, so each is registered once per component.
        playButton.GetComponent<Button>().onClick.AddListener(clickNext);
        buyButton.GetComponent<Button>().onClick.AddListener(clickBuy);

        leftButton.GetComponent<Button>().onClick.AddListener(clickLeft);
        rightButton.GetComponent<Button>().onClick.AddListener(clickRight);
    }

    void OnEnable()
    {
        UserInterface.Instance.setPanelEnabled();
        UserInterface.Instance.setBasePanel(menuPanel);
        garageObject.SetActive(true);

        // Only the selected car's model is active.
        for (int i = 0; i < carsArray.Length; i++)
        {
            carsArray[i].SetActive(i == carIndex);
        }
        mUpdate();
    }

    void OnDisable()
    {
        if (garageObject != null)
        {
            garageObject.SetActive(false);
        }
    }

    void clickNext()
    {
        if (isCarFree)
        {
            UserInterface.Instance.changeScreen(ScreenName.Game, null, null);
        }
    }

    void clickRight()
    {
        // Moves stay inside the array. The old model is hidden before the model at the new index
        // is shown.
        if (carIndex < carsArray.Length - 1)
        {
            carsArray[carIndex].SetActive(false);

            carsArray[++carIndex].SetActive(true);
            mUpdate();
        }
    }

    void clickLeft()
    {
        if (carIndex > 0)
        {
            carsArray[carIndex].SetActive(false);

            carsArray[--carIndex].SetActive(true);
            mUpdate();
        }
    }

    void mUpdate()
    {
        DataManager.Instance.currentCar = carIndex;
        leftButton.SetActive(carIndex != 0);
        rightButton.SetActive(carIndex != carsArray.Length - 1);

        buyButton.SetActive(isCarBuyable);

        buyLabel.text = "Buy for " + carPrice;

        playButton.SetActive(isCarFree);

        // Cars at or past maxCars show the locked panel and get neither a buy nor a play button.
        lockedCarPanel.SetActive(carIndex >= maxCars);
    }

    void clickBuy()
    {
        // With too few diamonds the store panel opens and nothing is bought.
        if (DataManager.Instance.persistentObject.diamonds >= carPrice)
        {
            DataManager.Instance.persistentObject.diamonds -= carPrice;
            DataManager.Instance.buyNewCar(carIndex);
            mUpdate();
        }
        else
        {
            UserInterface.Instance.goToPanel(UserInterface.Instance.storePanel);
        }
    }

    private bool isCarFree
    {
        get 
        {
            // A car is free if it is the first car, an owned car, or any car off mobile platforms,
            // and only within maxCars.
            return (carIndex == 0 || DataManager.Instance.persistentObject.boughtCars[carIndex] || !GameManager.isMobilePlatform) 
                && carIndex < maxCars;
        } 
    }

    private bool isCarBuyable
    {
        get 
        {
            return carIndex != 0 && !DataManager.Instance.persistentObject.boughtCars[carIndex] && GameManager.isMobilePlatform
                    && carIndex < maxCars;  
        }
    }

    private int carIndex
    {
        get
        {
            return DataManager.Instance.currentCar;
        }
        set 
        {
            DataManager.Instance.currentCar = value;
        }
    }

    private int carPrice
    {
        get 
        {
            return LocalDataManager.Instance.localData.localItemsSettings.carSkinsPrices[carIndex].priceDiamonds;
        }
    }

    public int maxCars
    {
        get
        {
            // Allows 15 cars plus two per update level, capped at the array length; update level 1
            // gives 17.
            return Mathf.Clamp(15 + LocalDataManager.Instance.localData.gameUpdateLevel * 2, 0, carsArray.Length);
        }
    }
}
