using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Diamond packs for sale; a paid purchase adds its diamonds.
/// </summary>
public class StorePanel : MonoBehaviour
{
    public ItemButtonStore[] items;
    public int[] diamonds;

    void Awake()
    {
        for (int i = 0; i < items.Length; i++)
        {
            int item = i;
            items[i].setButton(diamonds[i].ToString(), BillingManager.Instance.localPrice(productId(i)), i);
            items[i].GetComponent<Button>().onClick.AddListener(() => { clickBuy(item); });
        }
    }

    string productId(int item)
    {
        return "diamonds_" + diamonds[item];
    }

    void clickBuy(int item)
    {
        BillingManager.Instance.purchase(productId(item), () =>
        {
            DataManager.Instance.persistentObject.diamonds += diamonds[item];
            DataManager.Instance.onPurchase();
        });
    }
}
