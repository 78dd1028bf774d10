/*
 * A store item button that sets its currency and local price labels and picks its icon by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonStore : BaseUIButtonScript {

    public Text currencyLabel;
    public Text localPriceLabel;

    public ImageArray icon;

    public void setButton(string currency, string localPrice, int iconIndex)
    {
        // Null or empty text leaves the current label untouched.
        if (!string.IsNullOrEmpty(currency))
        {
            currencyLabel.text = currency;
        }

        if (!string.IsNullOrEmpty(localPrice))
        {
            localPriceLabel.text = localPrice;
        }

        icon.index = iconIndex;
    }
}
